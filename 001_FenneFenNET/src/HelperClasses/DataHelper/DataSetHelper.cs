using System;
using System.Data;

namespace FenneFen.NET.HelperClasses.DataHelper
{
	/// <summary>
	/// Builds distinct-value tables from a DataTable; when constructed with a DataSet, each result
	/// table is also added to it.
	/// </summary>
	public class DataSetHelper
	{
		#region Member Functions
		public DataSet ds;
		public DataSetHelper(ref DataSet DataSet)
		{
			ds = DataSet;
		}

		public DataSetHelper()
		{
			ds = null;
		}

		/// <summary>
		/// Equality used by SelectDistinct: two DBNull values count as equal, DBNull never equals a
		/// non-null value.
		/// </summary>
		private bool ColumnEqual(Object A, Object B)
		{

			// Compares two values to see if they are equal. Also compares DBNULL.Value.

			// Note: If your DataTable contains object fields, you must extend this

			// function to handle them in a meaningful way if you intend to group on them.

			if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value

				return true;

			if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value

				return false;
			return (A.Equals(B)); // value type standard comparison

		}
		//Function for returning distinct records as DataTable
		public DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName)
		{

			DataTable dt = new DataTable(TableName);

			dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);

			object LastValue = null;

			// Rows are sorted by the field, so equal values are adjacent and comparing with the
			// previous value is enough to drop duplicates.
			foreach (DataRow dr in SourceTable.Select("", FieldName))
				if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
				{
					LastValue = dr[FieldName];
					dt.Rows.Add(new object[]{LastValue});
				}

			// Adding to the DataSet throws if a table with the same name is already in it.
			if (ds != null)
				ds.Tables.Add(dt);

			return dt;

		}
		#endregion
	}
}
