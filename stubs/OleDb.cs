// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement.
// It holds only the members cDBConnection calls and hands the work on to SQLite through
// Mono.Data.Sqlite, answering as Jet does for these callers: #yyyy-MM-dd# date literals,
// "?" parameters bound by position, integers as Int32, Yes/No columns as Boolean and date
// columns as DateTime.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private readonly string m_sFile;
		private SqliteConnection m_oConnection;

		public OleDbConnection(string connectionString)
		{
			// only the Data Source part counts; Jet paths use backslashes as folder separators
			Match m = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
			m_sFile = m.Groups[1].Value.Trim().Replace('\\', Path.DirectorySeparatorChar);
		}

		public ConnectionState State
		{
			get { return m_oConnection == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public void Open()
		{
			if (m_oConnection != null)
				throw new InvalidOperationException("Die Verbindung ist bereits geöffnet.");
			if (!File.Exists(m_sFile))
				throw new FileNotFoundException("Die Datenbank wurde nicht gefunden: " + m_sFile, m_sFile);
			SqliteConnection oConnection = new SqliteConnection("Data Source=" + m_sFile);
			oConnection.Open();
			m_oConnection = oConnection;
		}

		public void Close()
		{
			if (m_oConnection != null)
				m_oConnection.Dispose();
			m_oConnection = null;
		}

		internal SqliteCommand CreateCommand(string sql, List<object> values)
		{
			if (m_oConnection == null)
				throw new InvalidOperationException("Die Verbindung ist nicht geöffnet.");
			SqliteCommand oCommand = m_oConnection.CreateCommand();
			// Access date literals become SQLite text literals in the stored yyyy-MM-dd form
			oCommand.CommandText = Regex.Replace(sql, @"#(\d{4}-\d{2}-\d{2})#", "'$1'");
			foreach (object value in values)
				oCommand.Parameters.Add(new SqliteParameter { Value = value });
			return oCommand;
		}
	}

	public class OleDbParameterCollection
	{
		internal readonly List<object> m_lValues = new List<object>();

		/// <summary>
		/// Jet ignores the name; parameters bind by position to the "?" marks.
		/// </summary>
		public void AddWithValue(string parameterName, object value)
		{
			m_lValues.Add(value);
		}

		public void Clear()
		{
			m_lValues.Clear();
		}
	}

	public class OleDbCommand
	{
		private readonly OleDbParameterCollection m_oParameters = new OleDbParameterCollection();

		public OleDbConnection Connection { get; set; }

		public string CommandText { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return m_oParameters; }
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand oCommand = Connection.CreateCommand(CommandText, m_oParameters.m_lValues))
				return oCommand.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand oCommand = Connection.CreateCommand(CommandText, m_oParameters.m_lValues))
			using (SqliteDataReader oReader = oCommand.ExecuteReader())
			{
				if (!oReader.Read())
					return null;
				return OleDbDataAdapter.ReadValue(oReader, 0, OleDbDataAdapter.ColumnType(oReader, 0));
			}
		}
	}

	public class OleDbDataAdapter
	{
		private readonly OleDbCommand m_oCommand;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			m_oCommand = selectCommand;
		}

		/// <summary>
		/// Opens and closes the connection only when it was closed before.
		/// </summary>
		public int Fill(DataTable dataTable)
		{
			OleDbConnection oConnection = m_oCommand.Connection;
			bool bOpened = oConnection.State == ConnectionState.Closed;
			if (bOpened)
				oConnection.Open();
			try
			{
				using (SqliteCommand oCommand = oConnection.CreateCommand(m_oCommand.CommandText, m_oCommand.Parameters.m_lValues))
				using (SqliteDataReader oReader = oCommand.ExecuteReader())
				{
					Type[] arTypes = new Type[oReader.FieldCount];
					for (int i = 0; i < oReader.FieldCount; i++)
					{
						arTypes[i] = ColumnType(oReader, i);
						dataTable.Columns.Add(oReader.GetName(i), arTypes[i]);
					}
					int iRows = 0;
					while (oReader.Read())
					{
						object[] arValues = new object[oReader.FieldCount];
						for (int i = 0; i < oReader.FieldCount; i++)
							arValues[i] = ReadValue(oReader, i, arTypes[i]);
						dataTable.Rows.Add(arValues);
						iRows++;
					}
					return iRows;
				}
			}
			finally
			{
				if (bOpened)
					oConnection.Close();
			}
		}

		/// <summary>
		/// The Jet type of a column, from its declared type, or for a computed column
		/// (such as COUNT) from its value.
		/// </summary>
		internal static Type ColumnType(SqliteDataReader oReader, int i)
		{
			string sDeclared = (oReader.GetDataTypeName(i) ?? "").ToUpperInvariant();
			if (sDeclared.Contains("BOOL"))
				return typeof(bool);
			if (sDeclared.Contains("DATE"))
				return typeof(DateTime);
			if (sDeclared.Contains("INT"))
				return typeof(int);
			if (sDeclared.Contains("DOUBLE") || sDeclared.Contains("REAL"))
				return typeof(double);
			if (sDeclared.Contains("TEXT") || sDeclared.Contains("CHAR"))
				return typeof(string);
			Type oType = oReader.GetFieldType(i);
			return oType == typeof(long) ? typeof(int) : oType;
		}

		internal static object ReadValue(SqliteDataReader oReader, int i, Type oType)
		{
			if (oReader.IsDBNull(i))
				return DBNull.Value;
			object oValue = oReader.GetValue(i);
			if (oType == typeof(DateTime) && oValue is string)
				return DateTime.Parse((string)oValue, CultureInfo.InvariantCulture);
			return Convert.ChangeType(oValue, oType, CultureInfo.InvariantCulture);
		}
	}
}
