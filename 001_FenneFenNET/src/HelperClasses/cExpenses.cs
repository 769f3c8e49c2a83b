/*
 * Builds an expense report for a date range and opens it as soon as the object is created. The
 * constructor loads a template, cuts out the block between [TEMPLATE] and [/TEMPLATE], and calls
 * CalcSpesen. CalcSpesen condenses each day's database entries into one row, picks the allowance
 * from the country's condition list, and appends one filled copy of the block per paid day.
 * WriteExpensesFile then writes the filled template to the report folder, and OpenExpensesFile
 * opens it. Errors are written to Trace rather than thrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Za.Evaluator;

namespace FenneFen.NET.HelperClasses
{
	public class cExpenses
	{
		/// <summary>
		/// Set by CalcSpesen to the requested bounds, not to the first and last days actually
		/// found, and used for [TIMESPAN].
		/// </summary>
		DateTime m_dtFirstEntry;
		DateTime m_dtLastEntry;

		string m_sExpensesTpl		= string.Empty;

		/// <summary>
		/// Running total, filled by CalcSpesen and read by WriteExpensesFile, so the calculation
		/// must come first.
		/// </summary>
		double m_dExpenses			= 0.0;

		/// <summary>
		/// Breakfast deduction from the matching country table: a plain amount, or a percentage
		/// when it contains "%".
		/// </summary>
		string m_sExpensesBreakfast	= string.Empty;

		public cExpenses(DateTime dtFrom, DateTime dtTo)
		{
			try
			{
				TextReader tr		= new StreamReader(Global.GlobalCfg.ExpensesTemplate);
				m_sExpensesTpl		= tr.ReadToEnd();
				tr.Close();

				// All line breaks and tabs are removed, so the entry block and the written file
				// are built from a single line of text.
				m_sExpensesTpl		= m_sExpensesTpl.Replace("\r", "");
				m_sExpensesTpl		= m_sExpensesTpl.Replace("\t", "");
				m_sExpensesTpl		= m_sExpensesTpl.Replace("\n", "");

				// Must come after the stripping above, because the block is taken from the
				// stripped text.
				string sEntryTpl	= GetEntryTpl();
				string sEntries		= this.CalcSpesen(dtFrom, dtTo, sEntryTpl);

				string sPath = this.WriteExpensesFile(sEntries);
				this.OpenExpensesFile(sPath);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler bei Spesenberechnung: " + ex.Message);
			}
		}

		private string WriteExpensesFile(string sEntries)
		{
			try
			{
				int iPos1		= m_sExpensesTpl.IndexOf("[TEMPLATE]");
				int iPos2		= m_sExpensesTpl.IndexOf("[/TEMPLATE]");

				// Keeps the text before [TEMPLATE], inserts the entries, then skips the 11
				// characters of [/TEMPLATE]. A missing marker makes Substring throw, which is
				// caught, and an empty path is returned.
				string sOut		= m_sExpensesTpl.Substring(0, iPos1);
				sOut			+= sEntries;

				sOut			+= m_sExpensesTpl.Substring(iPos2 + 11);

				sOut			= sOut.Replace("[SUM]", m_dExpenses.ToString());
				// Format is "dd.MM.yyyy - dd.MM.yyyy"; it is also used in the file name.
				string sTimeSpan= 
					m_dtFirstEntry.ToString("dd.MM.yyyy - ") + m_dtLastEntry.ToString("dd.MM.yyyy");
				sOut			= sOut.Replace("[TIMESPAN]", sTimeSpan);

				// first save file -> put timespan into filename
				string sFilename	= Path.Combine(Global.GlobalCfg.ExpensesReportPath, 
					Path.GetFileNameWithoutExtension(Global.GlobalCfg.ExpensesTemplate));
				// With spaces removed, a template named spesen.html gives
				// spesen_dd.MM.yyyy-dd.MM.yyyy.html in ExpensesReportPath.
				sFilename			= sFilename + "_" + sTimeSpan.Replace(" ", "") + 
					Path.GetExtension(Global.GlobalCfg.ExpensesTemplate);
				
				// false overwrites an existing report for the same range.
				TextWriter tw		= new StreamWriter(sFilename, false, Encoding.UTF8);
				tw.WriteLine(sOut);
				tw.Close();

				return sFilename;
					
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler bei Spesenberechnung: " + ex.Message);
				return string.Empty;
			}
		}

		private string GetEntryTpl()
		{
			int iPos1		= m_sExpensesTpl.IndexOf("[TEMPLATE]");
			// 10 is the length of [TEMPLATE], so the search starts just after the opening marker.
			string sEntryTpl= m_sExpensesTpl.Remove(0, iPos1 + 10);
			
			int iPos2		= sEntryTpl.IndexOf("[/TEMPLATE]");
			sEntryTpl		= sEntryTpl.Substring(0, iPos2);

			return sEntryTpl;
		}

		/// <summary>
		/// Takes the first table whose first row matches the country. Its formula becomes an
		/// alternating condition/amount array, for example "h GROESSER 8;12" becomes ["h &gt;
		/// 8","12"]. Returns null when no table matches.
		/// </summary>
		private string[] GenerateArExpenses(string sCountry)
		{
			DataSet dsExpenses	= Global.GlobalCfg.Expenses;
			string[] arExpReturn= null;

			foreach (DataTable dTable in dsExpenses.Tables)
			{ 
				if (dTable.Rows[0][cConstants.DataBase.Country].ToString() == sCountry)
				{
					string sFormula		= dTable.Rows[0][cConstants.DataBase.Formula].ToString().Replace("KLEINER", "<").Replace("GROESSER", ">");
					arExpReturn			= sFormula.Split(';');
					m_sExpensesBreakfast= dTable.Rows[0][cConstants.DataBase.Breakfast].ToString();
					break;
				}
			}

			return arExpReturn;
		}

		private string CalcSpesen(DateTime dtFrom, DateTime dtTo, string sEntryTpl)
		{
			try
			{
				// Thrown into this method's own catch, so the error text is returned in place of
				// the entries and ends up in the written file.
				if (dtTo < dtFrom)
					throw new ArgumentException("Datum bis ist kleiner als Datum von!!", "dtFrom/dtTo");

				DateTime dtAct			= dtFrom;
				bool bBreak				= false;

				string sEntries			= string.Empty;

				m_dtFirstEntry			= dtFrom;
				m_dtLastEntry			= dtTo;

				// Runs at least once and compares days as dd-MM-yyyy strings, so the times held in
				// dtFrom and dtTo do not matter.
				do
				{
					DataTable tblReturn	= this.GetExpenseHoursForOneDay(dtAct);
					if (tblReturn == null)
					{
						// do nothing
					}
					else
					{
						double dhours	= Convert.ToDouble(tblReturn.Rows[0][cConstants.DataBase.AbsenceHours]);

							bool bBreak2= false;
						int iCounter	= 0;
						// Conditions are tried pair by pair. The first one that is true gives the
						// amount, and the loop stops when no complete pair remains.
						string[] arExp	= this.GenerateArExpenses(tblReturn.Rows[0]
						[cConstants.DataBase.Country].ToString());
						// A country without an expense table gives that day no allowance.
						if (arExp != null)
						do
						{
							string sCondition	= arExp[iCounter];
							double dSpesen	= Convert.ToDouble(arExp[iCounter + 1]);
							Hashtable variables = new Hashtable();
							variables.Add("h", dhours);
			
							// The evaluator reads the static Variables, so h must be set before
							// each Evaluate.
							Evaluator.Variables = variables;

							try
							{
								bBreak2			= Convert.ToBoolean(Evaluator.Evaluate(sCondition).ToString());
								if(bBreak2)
								{
									// Only hotel code 1 triggers the breakfast deduction.
									if (Convert.ToInt32(tblReturn.Rows[0][cConstants.DataBase.Hotel]) == 1)
									{
										// A plain amount has its "." turned into "," before
										// culture-dependent parsing. A percentage is rounded to
										// cents: an amount of 24 with "20%" becomes 24 − 4.8 =
										// 19.2.
										if (this.m_sExpensesBreakfast.IndexOf("%") < 0)
											dSpesen -= Convert.ToDouble(this.m_sExpensesBreakfast.Replace(".", ","));
										else
											dSpesen -= 
												Math.Round((dSpesen * (Convert.ToDouble(this.m_sExpensesBreakfast.Replace("%", "")) / 100)), 2);
									}
									// A zero amount adds neither money nor a report line.
									if (dSpesen != 0)
									{
										m_dExpenses		+= dSpesen;
										string sEntry	= sEntryTpl.Replace("[DATE]", Convert.ToDateTime(tblReturn.Rows[0][cConstants.DataBase.Date]).ToString("ddd, dd.MM."));
										sEntry			= sEntry.Replace("[PROJECTNAME]", tblReturn.Rows[0][cConstants.DataBase.ProjectName].ToString());
										sEntry			= sEntry.Replace("[TIMEFROM]", tblReturn.Rows[0][cConstants.DataBase.WorkBegin].ToString());
										sEntry			= sEntry.Replace("[TIMETO]", tblReturn.Rows[0][cConstants.DataBase.WorkEnd].ToString());

										sEntry			= sEntry.Replace("[ABSENCEFROM]", tblReturn.Rows[0][cConstants.DataBase.AbsenceBegin].ToString());
										sEntry			= sEntry.Replace("[ABSENCETO]", tblReturn.Rows[0][cConstants.DataBase.AbsenceEnd].ToString());
										sEntry			= sEntry.Replace("[ABSENCEHOURS]", tblReturn.Rows[0][cConstants.DataBase.AbsenceHours].ToString());
			
										// Any other hotel code leaves [HOTEL] and [BREAKFAST]
										// unreplaced.
										switch (Convert.ToInt32(tblReturn.Rows[0][cConstants.DataBase.Hotel]))
										{
											case (int)cConstants.HotelPayment.payNo:
												sEntry	= sEntry.Replace("[HOTEL]", "Nein");
												sEntry	= sEntry.Replace("[BREAKFAST]", "Nein");
												break;
											case (int)cConstants.HotelPayment.payHotelBreakfast:
												sEntry	= sEntry.Replace("[HOTEL]", "Ja, mF");
												sEntry	= sEntry.Replace("[BREAKFAST]", "Ja");
												break;
											case (int)cConstants.HotelPayment.payHotel:
												sEntry	= sEntry.Replace("[HOTEL]", "Ja, oF");
												sEntry	= sEntry.Replace("[BREAKFAST]", "Nein");
												break;
										}

										sEntry			= sEntry.Replace("[MONEY]", dSpesen.ToString());
					
										sEntries		+= sEntry;
									}
								}
							}
							catch (CalcException ex)
							{
								Trace.WriteLine("Fehler in GleichungsKlasse: " + ex.Message);
							}
							catch (Exception ex)
							{
								Trace.WriteLine("Fehler: " + ex.Message);
							}
			
							iCounter			+= 2;
						}while (!bBreak2 && (iCounter + 1 < arExp.Length));
					}
					if (dtAct.ToString("dd-MM-yyyy") == dtTo.ToString("dd-MM-yyyy"))
						bBreak				= true;
					else
						dtAct				= dtAct.AddDays(1);
				}while (bBreak == false);

				return sEntries;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler bei Spesenberechnung: " + ex.Message);
				return ("Fehler bei Spesenberechnung: " + ex.Message);
			}
		}

		/// <summary>
		/// Merges all entries of one day into a one-row table for CalcSpesen, or returns null when
		/// there are no entries or an error occurs.
		/// </summary>
		private DataTable GetExpenseHoursForOneDay(DateTime dtDay)
		{
			try
			{
				DataTable tblTmp, tblReturn;
				TimeSpan tsSum	= new TimeSpan();
				TimeSpan tsTmpReal= new TimeSpan();
				bool bHotel		= false;
				bool bBreakfast	= false;
				
				DateTime dtMaxTimeTo		= DateTime.MinValue;
				DateTime dtMinTimeFrom	= DateTime.MaxValue;

				DateTime dtProjectEnd	= DateTime.MinValue;
				string sProjectName		= string.Empty;
				int iHotel				= 0;
				string sCountry			= string.Empty;

				// create returnvalue table
				tblReturn				= new DataTable();
				tblReturn.Columns.Add(cConstants.DataBase.Date);
				tblReturn.Columns.Add(cConstants.DataBase.ProjectName);
				tblReturn.Columns.Add(cConstants.DataBase.WorkBegin);
				tblReturn.Columns.Add(cConstants.DataBase.WorkEnd);
				tblReturn.Columns.Add(cConstants.DataBase.AbsenceBegin);
				tblReturn.Columns.Add(cConstants.DataBase.AbsenceEnd);
				tblReturn.Columns.Add(cConstants.DataBase.Hotel);
				tblReturn.Columns.Add(cConstants.DataBase.WorkDuration);
				tblReturn.Columns.Add(cConstants.DataBase.AbsenceHours);
				tblReturn.Columns.Add(cConstants.DataBase.Country);

				tblTmp		= mainModule.m_oDB.ExtractAbsenceHours(dtDay, dtDay);

				// check if returned Record is number of records is 0
				// if true -> return null
				if (tblTmp.Rows.Count == 0)
					return null;
        
				foreach (DataRow dRow in tblTmp.Rows)
				{
					// get workbegin and workend of the entry
					DateTime dtBegin= Convert.ToDateTime(dRow[cConstants.DataBase.WorkBegin]);
					// A work end of "00:00" is moved one day ahead so that it sorts after the
					// day's other end times.
					DateTime dtEnd	= (dRow[cConstants.DataBase.WorkEnd].ToString() != "00:00") ? 
						Convert.ToDateTime(dRow[cConstants.DataBase.WorkEnd]) : Convert.ToDateTime(dRow[cConstants.DataBase.WorkEnd]).AddDays(1);

					dtMaxTimeTo= (dtEnd > dtMaxTimeTo) ? dtEnd : dtMaxTimeTo;
					dtMinTimeFrom = (dtBegin < dtMinTimeFrom) ? dtBegin : dtMinTimeFrom;

					// Absence starts as the sum of entry durations, so gaps between entries do not
					// count.
					tsSum			= tsSum.Add(dtEnd.Subtract(dtBegin));

					iHotel			= Convert.ToInt32(dRow[cConstants.DataBase.Hotel]);
					// A hotel on any entry marks the whole day, and breakfast on any entry gives
					// the day's hotel code below.
					bHotel			= (iHotel > 0) ? true : bHotel;
					bBreakfast		= (iHotel == (int)cConstants.HotelPayment.payHotelBreakfast) ? true : bBreakfast;

					// Date, project name and country come from the last row read.
					dtProjectEnd	= Convert.ToDateTime(dRow[cConstants.DataBase.Date]);

					sProjectName	= dRow[cConstants.DataBase.ProjectName].ToString();
					sCountry		= dRow[cConstants.DataBase.Country].ToString();
				}

				// With a hotel stay, the rest of the day after the latest end counts as absence.
				// For example, an end of 18:00 adds 6 hours, an end of 00:00 none.
				if (bHotel)
				{
					TimeSpan ts2	= new TimeSpan(1, 0, 0, 0, 0);
					TimeSpan ts3	= dtMaxTimeTo - dtMinTimeFrom.Date;
					ts2				= ts2.Subtract(ts3);
					tsSum			= tsSum.Add(ts2);
				}

				// check for hotel on the previous day
				bool dayHotel		= mainModule.m_oDB.DayHasHotel(dtDay.Subtract(TimeSpan.FromDays(1)));
				if (dayHotel)
				{
					TimeSpan ts3	= new TimeSpan(dtMinTimeFrom.Hour, dtMinTimeFrom.Minute, 0);
					tsSum			= tsSum.Add(ts3);
				}

				// An end of 00:00 lies on the next day, so it counts as 24:00.
				tsTmpReal			= dtMaxTimeTo - dtMinTimeFrom.Date;
				// The work duration spans earliest begin to latest end, gaps included: entries
				// 08:00–12:00 and 13:00–18:00 give 10 here. With a hotel and no hotel the day
				// before, the absence is 4 + 5 + 6 = 15.
				tsTmpReal			= tsTmpReal.Subtract(new TimeSpan(dtMinTimeFrom.Hour, dtMinTimeFrom.Minute, 0));

				// Values follow the column order above. Absence begin and end show 00:00 when a
				// hotel stay covers that side. Breakfast outranks a hotel alone in the code.
				tblReturn.Rows.Add(
					dtProjectEnd, 
					sProjectName, 
					dtMinTimeFrom.ToString("HH:mm"), 
					dtMaxTimeTo.ToString("HH:mm"), 
					(dayHotel) ? "00:00" : dtMinTimeFrom.ToString("HH:mm"),
					(bHotel) ? "00:00" : dtMaxTimeTo.ToString("HH:mm"),
					bBreakfast ? (int)cConstants.HotelPayment.payHotelBreakfast : bHotel ? (int)cConstants.HotelPayment.payHotel : (int)cConstants.HotelPayment.payNo, 
					Math.Round(tsTmpReal.TotalHours, 2), 
					Math.Round(tsSum.TotalHours, 2), 
					sCountry);
				return tblReturn;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler bei Spesenberechnung: " + ex.Message);
				return null;
			}
		}
				
		private void OpenExpensesFile(string sPath)
		{
			Process p		= new Process();
			try
			{
				p.StartInfo.FileName = sPath;
				// Shell execution opens the report with the program registered for its extension;
				// Close and Dispose release only this Process object.
				p.StartInfo.UseShellExecute = true;
				p.StartInfo.CreateNoWindow = true;
				p.Start();
				p.Close();
				p.Dispose();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Fehler bei Aufruf der SpesenSeite: " + ex.Message);
			}
		}
	}
}
