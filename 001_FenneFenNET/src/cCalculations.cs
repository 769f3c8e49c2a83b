/*
 * Time-tracking calculations sit on top of the shared database object in mainModule: vacation
 * balances, vacation booking and net work hours per day, week, year and project. Most totals
 * follow one path: fetch entry rows for a date range, turn each row's begin, end and break into a
 * net duration, add the durations up and round to two decimals. An end time of "00:00" counts as
 * midnight of the next day. GetRemainingOvertimeOfYear stores its result per year, and
 * GetOvertimePerYear adds the previous year's stored value, so years chain into each other. Most
 * public methods catch every exception, trace it and return 0, MinValue or null instead.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Diagnostics;

using FenneFen.NET.DataTypes;
using FenneFen.NET.Global;
using FenneFen.NET;
using FenneFen.NET.HelperClasses.DataHelper;

namespace FenneFen.NET
{
	public abstract class cCalculations
	{
		/// <summary>
		/// private ctor for utility class
		/// </summary>
		private cCalculations()
		{
			// The verbose line below is written only when the switch is configured at Verbose
			// level.
			m_ts = new TraceSwitch("TraceCalculations","cCalculations Traceswitch");
			System.Diagnostics.Trace.WriteLineIf(m_ts.TraceVerbose,"Initialisiere Anwendung...");
		}

		///<summary>Method returns Vacation assigned to a Employee of a given year reduced by already used vacation</summary>
		public static double GetRestOfVacation(DateTime dtYear)
		{
			// The result is the entitlement for employee m_iLastUsedEmployeeID minus the vacation
			// already taken; nothing stops it going negative.
			double dblValue = 0;

			dblValue = mainModule.m_oDB.GetVacationOfYear(dtYear, mainModule.m_iLastUsedEmployeeID);
			dblValue -= mainModule.m_oDB.GetTakenVacation(dtYear);

			return dblValue;
		}

		/// <summary>
		/// Inserts one vacation entry per eligible day from start to end inclusive and returns the
		/// result of the last insert only, or false if no day qualified.
		/// </summary>
		public static bool ReportVacation(DateTime dtVacStart, DateTime dtVacEnd, int iHalfOrFullDay)
		{
			bool bSuccess = false, bHalfDay=false; 
			TimeSpan oTs = dtVacEnd.Subtract(dtVacStart);
			FenneFenEntry oEntry = null;
			DateTime dtwork;
			DataTable dt = mainModule.m_oDB.GetHolidays();
			string sHolidays="";

			// Builds one comma-separated string of column 1 of every holiday row; days are later
			// matched against it by substring search.
			foreach( DataRow dr in dt.Rows)
				sHolidays += dr[1]+",";

			// Days + 1 makes both ends inclusive: Monday to Friday gives Days = 4 and five
			// iterations. If the end lies before the start, Days is negative and nothing is
			// inserted.
			for (int i = 0; i<oTs.Days+1;i++)
			{  
				dtwork = dtVacStart + TimeSpan.FromDays(i);
				if(dtwork.DayOfWeek == DayOfWeek.Saturday && !Global.GlobalCfg.IncSaturdayAsVacation) continue;
				if(dtwork.DayOfWeek==DayOfWeek.Sunday && !Global.GlobalCfg.IncSundayAsVacation) continue;
				// Skips the day if its "dd.MM." text (day and month with trailing dots, no year)
				// occurs anywhere in the holiday string.
				if(sHolidays.IndexOf(dtwork.ToString("dd.MM."))>= 0) continue;

				oEntry			= new FenneFenEntry();
				oEntry.FulfilmentPlaceID = 1;
				oEntry.Expenses	= false;
				// Begin and end are both set to the day start hour with no break, so the entry
				// itself carries zero worked time.
				oEntry.WorkBegin = Global.GlobalCfg.DayStartHour;
				oEntry.WorkEnd = Global.GlobalCfg.DayStartHour;
				oEntry.Break = "00:00";
				oEntry.HotelID = 0;
				oEntry.Date = dtwork;
				oEntry.VacationID = iHalfOrFullDay;
				// Codes 2 and 3 are half days. Any value other than 1 to 3 leaves Description
				// unset but is still inserted.
				switch(oEntry.VacationID)
				{
					case 1: oEntry.Description = "Ganzer Tag Urlaub"; break;
					case 2: oEntry.Description = "Halber Tag Urlaub (Vormittag)";bHalfDay = true; break;
					case 3: oEntry.Description = "Halber Tag Urlaub (Nachmittag)";bHalfDay = true; break;
				}
				oEntry.Notes = "";
				oEntry.ProjectID	= Global.GlobalCfg.ProjectIDforVacation;
				oEntry.WorkTypeID	= Global.GlobalCfg.WorkTypeIDforVacation;
				oEntry.EmployeeID	= Global.GlobalCfg.LastUsedEmployeeID;

				bSuccess = mainModule.m_oDB.InsertEntry(oEntry);
				// A half-day booking stops after the first eligible day, so only one entry is
				// written even for a longer range.
				if(bHalfDay) break;
			}

			return bSuccess;
		}

		public static int GetWorkHours(string sTime)
		{
			try
			{
				// Requires the colon at index 2. "8:30" fails this check, and a string shorter
				// than three characters makes IndexOf throw. Both cases, and null, end in the
				// catch and return 0.
				if(!(sTime.IndexOf(":",2,1)==2)) throw new ArgumentException("Eingabeformat entspricht nicht der Konvention hh:mm!");
				// Hours are the first two characters: "08:30" gives 8.
				return Convert.ToInt32(sTime.Substring(0,2));
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorkHours()! Msg: "+ex.Message);
				return 0;
			}
		}

		public static int GetWorkMinutes(string sTime)
		{
			try
			{
				if(!(sTime.IndexOf(":",2,1)==2)) throw new ArgumentException("Eingabeformat entspricht nicht der Konvention hh:mm!");
				// Minutes are characters 3 and 4: "08:30" gives 30.
				return Convert.ToInt32(sTime.Substring(3,2));
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorkMinutes()! Msg: "+ex.Message);
				return 0;
			}
		}
		public static DateTime GetWorktimeAsDateTime(string sTime)
		{
			try
			{
				// Only the time of day is meaningful; the date part is fixed. Malformed input
				// yields midnight, because the helpers return 0 rather than throwing.
				return new DateTime(2005,1,1,GetWorkHours(sTime),GetWorkMinutes(sTime),0);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorktimeAsDateTime()! Msg: "+ex.Message);
				return DateTime.MinValue;
			}
		}

		public static double GetOvertimePerYear(DateTime dtYear)
		{
			try
			{		
				DataTable table = new DataTable();
				DateTime dtWorkBegin, dtWorkEnd, dtStartDate, dtEndDate;
				TimeSpan tsSum = new TimeSpan();

				// The range covers the whole calendar year of dtYear, whatever its day and month.
				dtStartDate = Convert.ToDateTime(dtYear.ToString("yyyy")+"-01-01");
				dtEndDate	= Convert.ToDateTime(dtYear.ToString("yyyy")+"-12-31");
				table = mainModule.m_oDB.ExtractOvertime(dtStartDate, dtEndDate);

				foreach(DataRow row in table.Rows)
				{
					dtWorkBegin = Convert.ToDateTime(row[cConstants.DataBase.WorkBegin]);
						// Convert.ToDateTime on a time-only string gives that time on the current
						// day. "00:00" is pushed one day ahead so a shift ending at midnight stays
						// positive: 22:00 to 00:00 is 2 hours.
						dtWorkEnd = (row[cConstants.DataBase.WorkEnd].ToString()!="00:00") ? 
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]) :
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]).AddDays(1);
				
					tsSum = tsSum.Add(dtWorkEnd.Subtract(dtWorkBegin));
					// Each row contributes end minus begin minus break: 08:00 to 17:00 with break
					// 00:45 adds 8.25 hours.
					tsSum = tsSum.Subtract(new TimeSpan(GetWorkHours(row[cConstants.DataBase.Break].ToString()), GetWorkMinutes(row[cConstants.DataBase.Break].ToString()), 0));
				}
				// Adds the stored value for the previous year, which GetRemainingOvertimeOfYear
				// writes; a year cannot carry over more than was stored for the year before it.
				double dblOvertimeHours = tsSum.TotalHours + mainModule.m_oDB.GetOvertimeOfYear(Convert.ToInt32(dtYear.ToString("yyyy"))-1);
					
				return Math.Round(dblOvertimeHours,2);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetOvertimePerYear()! Msg: "+ex.Message);
				return 0;
			}
		}

		public static double GetTakenOvertimePerYear(DateTime dtYear)
		{
			try
			{		
				DataTable table = new DataTable();
				DateTime dtStartDate, dtEndDate;
				double dblOvertimeHours = 0;

				dtStartDate = Convert.ToDateTime(dtYear.ToString("yyyy")+"-01-01");
				dtEndDate	= Convert.ToDateTime(dtYear.ToString("yyyy")+"-12-31");
				table = mainModule.m_oDB.ExtractTakenOvertime(dtStartDate, dtEndDate);

				foreach(DataRow row in table.Rows)
					dblOvertimeHours += Convert.ToDouble(row[cConstants.DataBase.OvertimeHours]);
						
				return Math.Round(dblOvertimeHours,2);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetTakenOvertimePerYear()! Msg: "+ex.Message);
				return 0;
			}
		}

		public static double GetWorkHoursPerWeek(DateTime dtWeek)
		{
			try
			{
				DataTable table = new DataTable();
				DateTime dtWorkBegin, dtWorkEnd, dtStartDate, dtEndDate;
				TimeSpan tsSum = new TimeSpan();

				// Maps the weekday to Monday = 1 through Sunday = 7. For a Wednesday, iWeekDay is
				// 3, so two days are subtracted to reach Monday, and the end is the following
				// Sunday.
				int iWeekDay = (dtWeek.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dtWeek.DayOfWeek);
				// The time of day of dtWeek is kept in both range bounds.
				dtStartDate = dtWeek.Subtract(new TimeSpan(iWeekDay-1,0,0,0));
				dtEndDate	= dtStartDate.AddDays(6);
				table = mainModule.m_oDB.ExtractWorkHours(dtStartDate, dtEndDate);

				foreach(DataRow row in table.Rows)
				{
					dtWorkBegin = Convert.ToDateTime(row[cConstants.DataBase.WorkBegin]);
					dtWorkEnd = (row[cConstants.DataBase.WorkEnd].ToString()!="00:00") ? 
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]) :
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]).AddDays(1);

					tsSum = tsSum.Add(dtWorkEnd.Subtract(dtWorkBegin));
					tsSum = tsSum.Subtract(new TimeSpan(GetWorkHours(row[cConstants.DataBase.Break].ToString()), GetWorkMinutes(row[cConstants.DataBase.Break].ToString()), 0));
				}
				double dblWorkHoursPerWeek = tsSum.TotalHours;
					
				return Math.Round(dblWorkHoursPerWeek,2);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorkHoursPerWeek()! Msg: "+ex.Message);
				return 0;
			}
		}

		public static double GetWorkHoursPerDay(DateTime dtWeek)
		{
			try
			{
				DataTable table = new DataTable();
				DateTime dtWorkBegin, dtWorkEnd;
				TimeSpan tsSum = new TimeSpan();

				// Uses the same date as start and end, so only that single day's entries are
				// summed.
				table = mainModule.m_oDB.ExtractWorkHours(dtWeek, dtWeek);

				foreach(DataRow row in table.Rows)
				{
					dtWorkBegin = Convert.ToDateTime(row[cConstants.DataBase.WorkBegin]);
					dtWorkEnd = (row[cConstants.DataBase.WorkEnd].ToString()!="00:00") ? 
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]) :
						Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]).AddDays(1);

					tsSum = tsSum.Add(dtWorkEnd.Subtract(dtWorkBegin));
					tsSum = tsSum.Subtract(new TimeSpan(GetWorkHours(row[cConstants.DataBase.Break].ToString()), GetWorkMinutes(row[cConstants.DataBase.Break].ToString()), 0));
				}
				double dblWorkHoursPerDay = tsSum.TotalHours;
					
				return Math.Round(dblWorkHoursPerDay,2);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorkHoursPerDay()! Msg: "+ex.Message);
				return 0;
			}
		}

		public static double GetRemainingOvertimeOfYear(DateTime dtYear)
		{
			try
			{
				double dblOvertime = 0;
				double dblTakenOvertime = 0;
				// The year total already contains the previous year's carried value, so the stored
				// result is cumulative.
				dblOvertime = GetOvertimePerYear(dtYear);
				dblTakenOvertime = GetTakenOvertimePerYear(dtYear);
				
				// Rounding happens here, before the value is stored, so the saved and returned
				// numbers are identical.
				double dblRemainingOvertime = Math.Round(dblOvertime - dblTakenOvertime,2);

				// Stores the result under the year it was computed for; the return value of the
				// insert is ignored.
				bool bTemp = mainModule.m_oDB.InsertOvertimePerYear(Convert.ToInt32(dtYear.ToString("yyyy")), dblRemainingOvertime);

				return dblRemainingOvertime;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetRemainingOvertimeOfYear()! Msg: "+ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Unlike the methods above, this one has no catch, so an unparsable begin or end time
		/// throws to the caller. A malformed break counts as zero break. Example: "09:00", "17:30",
		/// "00:30" gives 8.
		/// </summary>
		public static double CalcWorkHours(string WorkBegin, string WorkEnd, string Break)
		{
			TimeSpan tsPeriod = new TimeSpan();

			DateTime dtWorkBegin = Convert.ToDateTime(WorkBegin);
			DateTime dtWorkEnd = (WorkEnd!="00:00") ? 
				Convert.ToDateTime(WorkEnd) :
				Convert.ToDateTime(WorkEnd).AddDays(1);
				
			tsPeriod = tsPeriod.Add(dtWorkEnd.Subtract(dtWorkBegin));
			tsPeriod = tsPeriod.Subtract(new TimeSpan(GetWorkHours(Break), GetWorkMinutes(Break), 0));
			
			return Math.Round(tsPeriod.TotalHours,2);
		}

		public static bool IsValidTime(ComboBox cmbTime, bool bShowMessage)
		{
			string sTime = cmbTime.Text.ToString();
			bool bReturn = IsValidTime(sTime, bShowMessage);
			if(!bReturn)
				cmbTime.Focus();
			return bReturn;
		}
		public static bool IsValidTime(string sTime, bool bShowMessage)
		{
			// The pattern is anchored, so "x12:30y" fails and only a whole hh:mm passes.
			Regex timeRegEx = new Regex(@"^((([0-1][0-9])|([2][0-3]))[:][0-5][0-9])$");
			// Hours 00 to 23 and minutes 00 to 59 with two digits each are accepted; "7:30" and
			// "24:00" are rejected.
			bool bReturn = timeRegEx.IsMatch(sTime,0);
			if(!bReturn && bShowMessage)
				MessageBox.Show("Eingabe entspricht nicht dem Format (hh:mm) !", "Ungültige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Error );
			return bReturn;
		}

		/// <summary>
		/// Calculates the Sum of work hours for each project in the given year.
		/// Returns DataTable including the two columns: Projectname and WorkHours (localized)
		/// </summary>
		/// <returns>DataTable</returns>
		public static DataTable GetWorkHoursPerProjectAndYear(DateTime dtYear)
		{
			try
			{		
				DataTable table;
				DateTime dtStartDate = Convert.ToDateTime(dtYear.ToString("yyyy")+"-01-01"), 
					dtEndDate = Convert.ToDateTime(dtYear.ToString("yyyy")+"-12-31");

				table = mainModule.m_oDB.GetRangeOfEntriesWithProjectTimes(dtStartDate, dtEndDate);

				// create a DataTable holding the work hours per project
				DataTable dtProjectTimes = new DataTable("ProjectTimeTempTable");
				dtProjectTimes.Columns.Add(cConstants.DataBase.ProjectName, typeof(string));
				dtProjectTimes.Columns.Add(cConstants.ColsLocalized.WorkHours,	typeof(double));

				DataTableHelper h = new DataTableHelper();
				// Yields one row per distinct project name; each drives a separate filtered pass
				// over the full entry table.
				DataRow[] dr = h.SelectDistinct(table, cConstants.DataBase.ProjectName);

				DateTime dtWorkBegin, dtWorkEnd;
							
				double dblSum = 0;

				foreach(DataRow drProject in dr)
				{
					string sProjectName = drProject[cConstants.DataBase.ProjectName].ToString();
					TimeSpan tsSum = new TimeSpan();

					Trace.WriteLine("GetWorkHoursPerProjectAndPerYear: Project: "+sProjectName);
					// Single quotes are doubled for the filter expression, so the name A'B becomes
					// ProjectName='A''B' instead of breaking the syntax.
					DataRow[] rows = table.Select(cConstants.DataBase.ProjectName+"='"+sProjectName.Replace("'","''")+"'");

					foreach(DataRow row in rows)
					{
						dtWorkBegin = Convert.ToDateTime(row[cConstants.DataBase.WorkBegin]);
						dtWorkEnd = (row[cConstants.DataBase.WorkEnd].ToString()!="00:00") ? 
							Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]) :
							Convert.ToDateTime(row[cConstants.DataBase.WorkEnd]).AddDays(1);

						tsSum = tsSum.Add(dtWorkEnd.Subtract(dtWorkBegin));
						tsSum = tsSum.Subtract(new TimeSpan(GetWorkHours(row[cConstants.DataBase.Break].ToString()), GetWorkMinutes(row[cConstants.DataBase.Break].ToString()), 0));
					}

					dtProjectTimes.Rows.Add(new object[]{sProjectName,Math.Round(tsSum.TotalHours,2)});
					Trace.WriteLine("Projekt: "+sProjectName+" - Stunden: "+Math.Round(tsSum.TotalHours,2));
					// dblSum adds the already rounded per-project values and is used only for the
					// trace line below, not returned.
					dblSum += Math.Round(tsSum.TotalHours,2);
				}

				Trace.WriteLine("Projekte gesamt: "+dr.Length+" - Stunden gesamt: "+dblSum);
					
				return dtProjectTimes;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in GetWorkHoursPerWeek()! Msg: "+ex.Message);
				// The caller receives null rather than an empty table on any failure.
				return null;
			}
		}

		/// <summary>
		/// Trace switch "TraceCalculations"; it is assigned only in the private constructor.
		/// </summary>
		private static TraceSwitch m_ts = null;
	}
}
