/*
 * Turns a table of work entries into plain text grouped by day, for use as the body of an e-mail.
 */
using System;
using System.Data;

namespace FenneFen.NET
{
	public sealed class cExport
	{
		private cExport()
		{
		}
		/// <summary>
		/// Rows are expected in date order: a day header is written whenever the formatted date
		/// differs from the previous row's, so rows of the same day that are not adjacent get a
		/// second header.
		/// </summary>
		public static string BuildExportString(DataTable dtEntries)
		{
			string strEMail_Content = string.Empty;
			string strLastDate = string.Empty;

			// Gehe die Tabelle in einer Routine durch und schreibe daraus das gewünschte EMail
			foreach (DataRow dr in dtEntries.Rows)
			{
				if (strLastDate != Convert.ToDateTime(dr[cConstants.ColsLocalized.Date]).ToString("dddd, dd.MM.yyyy, "))
				{
					strEMail_Content += "\r\n\r\n";
					strLastDate = Convert.ToDateTime(dr[cConstants.ColsLocalized.Date]).ToString("dddd, dd.MM.yyyy, ");
					strEMail_Content += strLastDate + "Arbeitsstunden: " + cCalculations.GetWorkHoursPerDay(Convert.ToDateTime(dr[cConstants.ColsLocalized.Date])) + "\r\n";
				}

				strEMail_Content +=  dr[cConstants.ColsLocalized.WorkTypeName].ToString() + " von " + dr[cConstants.ColsLocalized.WorkBegin].ToString() + " Uhr  bis " + dr[cConstants.ColsLocalized.WorkEnd] + " Uhr";
				
				// A break of "00:00" just ends the line with a colon, while "00:30" adds ", 00:30h
				// Pause:".
				strEMail_Content += (dr[cConstants.ColsLocalized.Break].ToString().Trim() != "00:00")?", " + dr[cConstants.ColsLocalized.Break].ToString()+"h Pause:\r\n":":\r\n";
						
				strEMail_Content += "\t Projekt: " + dr[cConstants.ColsLocalized.ProjectName].ToString() + "\r\n";

				strEMail_Content += "\t Eintrag: " + dr[cConstants.ColsLocalized.Description].ToString() + "\r\n";
			}
			return strEMail_Content;
		}
	}
}
