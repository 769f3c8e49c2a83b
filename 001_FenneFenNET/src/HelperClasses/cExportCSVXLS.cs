using System;
using System.Data;
using System.IO;
using System.Text;

namespace FenneFen.NET.HelperClasses
{
	/// <summary>
	/// Schreibt eine DataTable als CSV (";"-getrennt, wie das deutsche Excel es liest) oder als
	/// tabulatorgetrennten Text, den Excel öffnet.
	/// </summary>
	public class cExportCSVXLS
	{
		public enum ExportFormat
		{
			CSV,
			Excel
		}

		/// <summary>
		/// Art der Anwendung; bei "Win" geht die Ausgabe in eine Datei.
		/// </summary>
		private string m_sApplicationType = string.Empty;

		public cExportCSVXLS(string sApplicationType)
		{
			m_sApplicationType = sApplicationType;
		}

		/// <summary>
		/// Writes a header line of the column names, then one line per row, to sFileName.
		/// UTF-8 with BOM, so Excel shows the umlauts.
		/// </summary>
		public void ExportDetails(DataTable dtTable, ExportFormat eFormat, string sFileName)
		{
			string sSeparator = (eFormat == ExportFormat.CSV) ? ";" : "\t";

			using (StreamWriter sw = new StreamWriter(sFileName, false, new UTF8Encoding(true)))
			{
				string[] arrValues = new string[dtTable.Columns.Count];

				for (int i = 0; i < dtTable.Columns.Count; i++)
					arrValues[i] = this.Quote(dtTable.Columns[i].ColumnName, sSeparator);
				sw.Write(String.Join(sSeparator, arrValues) + "\r\n");

				foreach (DataRow dr in dtTable.Rows)
				{
					for (int i = 0; i < dtTable.Columns.Count; i++)
						arrValues[i] = this.Quote(Convert.ToString(dr[i]), sSeparator);
					sw.Write(String.Join(sSeparator, arrValues) + "\r\n");
				}
			}
		}

		/// <summary>
		/// Wraps a value in quotes (inner quotes doubled) when it holds the separator, a quote or
		/// a line break.
		/// </summary>
		private string Quote(string sValue, string sSeparator)
		{
			if (sValue.IndexOf(sSeparator) >= 0 || sValue.IndexOf('"') >= 0
				|| sValue.IndexOf('\r') >= 0 || sValue.IndexOf('\n') >= 0)
			{
				return "\"" + sValue.Replace("\"", "\"\"") + "\"";
			}
			return sValue;
		}
	}
}
