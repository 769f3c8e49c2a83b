using System;
using System.Data;

namespace FenneFen.NET.HelperClasses.DataHelper
{
	/// <summary>
	/// Same distinct-value logic as DataSetHelper, but results are never attached to any container.
	/// </summary>
	public class DataTableHelper
	{
		#region Member Functions
		public DataTable dt;
		public DataTableHelper(ref DataTable DataTable)
		{
			dt = DataTable;
		}

		public DataTableHelper()
		{
			dt = null;
		}

		/// <summary>
		/// DBNull matches only DBNull; other values use Equals, so boxed numbers of different types
		/// never compare equal.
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

			// Sorting by the field groups equal values together; one row is kept per run, for
			// example 3,1,3,1 gives 1,3.
			foreach (DataRow dr in SourceTable.Select("", FieldName))
				if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
				{
					LastValue = dr[FieldName];
					dt.Rows.Add(new object[]{LastValue});
				}

			return dt;

		}
		/// <summary>
		/// Unnamed variant that returns the distinct values as rows of a throwaway table instead of
		/// the table itself.
		/// </summary>
		public DataRow[] SelectDistinct(DataTable SourceTable, string FieldName)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);


			object LastValue = null;

			foreach (DataRow dr in SourceTable.Select("", FieldName))
				if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
				{
					LastValue = dr[FieldName];
					dt.Rows.Add(new object[]{LastValue});
				}

			// Select() with no filter returns every row of the distinct table in insertion order.
			return dt.Select();
		}
		#endregion
	}
}
