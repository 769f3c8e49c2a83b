/*
 * xUnit tests check the time and expense arithmetic. They add rows to the SQL tables through
 * StoreTest's AddEntry and Exec, call cCalculations or cExpenses, and compare hours, booked days,
 * per-project sums and written report amounts with values worked by hand from those rows. The
 * dates are fixed, so the expected numbers hold for one calendar: in March 2026 the 9th is a
 * Monday and the 15th a Sunday.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FenneFen.NET.Global;
using Xunit;

namespace FenneFen.NET.Tests
{
	public class CalculationTests : StoreTest
	{
		[Theory]
		[InlineData("08:00", "17:00", "00:45", 8.25)]
		[InlineData("22:00", "00:00", "00:30", 1.5)]
		[InlineData("08:00", "15:20", "00:00", 7.33)]
		public void CalcWorkHours_SubtractsBreakCountsMidnightEndAndRounds(string sBegin, string sEnd, string sBreak, double dExpected)
		{
			// Hours are end minus begin minus break, rounded to two places, and an end of 00:00
			// counts as midnight. So 22:00 to 00:00 gives 2 h, less 0.5 is 1.5, and 7 h 20 min
			// becomes 7.33.
			Assert.Equal(dExpected, cCalculations.CalcWorkHours(sBegin, sEnd, sBreak));
		}

		[Theory]
		[InlineData("09:45", 9, 45)]
		[InlineData("8:30", 0, 0)]
		[InlineData(null, 0, 0)]
		public void GetWorkHoursAndMinutes_ReadHhMmAndGiveZeroForBadInput(string sTime, int iHours, int iMinutes)
		{
			// Only the two-digit HH:mm form is read, so "8:30" and null both give 0 hours, 0
			// minutes and midnight as time of day.
			Assert.Equal(iHours, cCalculations.GetWorkHours(sTime));
			Assert.Equal(iMinutes, cCalculations.GetWorkMinutes(sTime));
			Assert.Equal(new TimeSpan(iHours, iMinutes, 0), cCalculations.GetWorktimeAsDateTime(sTime).TimeOfDay);
		}

		[Theory]
		[InlineData("2026-03-09", 4)]
		[InlineData("2026-03-10", 0)]
		[InlineData("2026-03-11", 14.25)]
		[InlineData("2026-03-15", 2)]
		public void GetWorkHoursPerDayAndWeek_SumDayAndMondayToSundayWithoutVacation(string sDay, double dDayHours)
		{
			// The week runs 9 to 15 March, so the entries on the 8th and the 16th lie just outside
			// it and must not count.
			AddEntry(new DateTime(2026, 3, 8), "08:00", "10:00", "00:00");
			AddEntry(new DateTime(2026, 3, 9), "08:00", "12:00", "00:00");
			AddEntry(new DateTime(2026, 3, 10), "08:00", "16:00", "00:00", iVacation: 1);
			AddEntry(new DateTime(2026, 3, 11), "08:00", "17:00", "00:45");
			// This second entry of the 11th ends at midnight: 8.25 + 6 gives that day's 14.25.
			AddEntry(new DateTime(2026, 3, 11), "18:00", "00:00", "00:00");
			AddEntry(new DateTime(2026, 3, 15), "10:00", "12:00", "00:00");
			AddEntry(new DateTime(2026, 3, 16), "08:00", "10:00", "00:00");

			DateTime dt = DateTime.Parse(sDay);
			Assert.Equal(dDayHours, cCalculations.GetWorkHoursPerDay(dt));
			// Whichever day of the week is passed, the sum is 4 + 0 (vacation) + 14.25 + 2 =
			// 20.25.
			Assert.Equal(20.25, cCalculations.GetWorkHoursPerWeek(dt));
		}

		/// <summary>
		/// The 13th is a Friday, so without the weekend flags only the 13th, 16th and 17th are
		/// booked. For the half-day codes 2 and 3 the expected lists hold just the first bookable
		/// day. A range whose start lies after its end books nothing.
		/// </summary>
		[Theory]
		[InlineData("2026-03-13", "2026-03-17", 1, false, false, "2026-03-13,2026-03-16,2026-03-17")]
		[InlineData("2026-03-13", "2026-03-17", 1, true, false, "2026-03-13,2026-03-14,2026-03-16,2026-03-17")]
		[InlineData("2026-03-13", "2026-03-17", 1, true, true, "2026-03-13,2026-03-14,2026-03-15,2026-03-16,2026-03-17")]
		[InlineData("2026-12-23", "2026-12-25", 1, false, false, "2026-12-23,2026-12-25")]
		[InlineData("2026-03-14", "2026-03-17", 2, false, false, "2026-03-16")]
		[InlineData("2026-12-24", "2026-12-28", 3, false, false, "2026-12-25")]
		[InlineData("2026-03-17", "2026-03-13", 1, false, false, "")]
		public void ReportVacation_BooksBookableDaysOfTheRange(string sFrom, string sTo, int iCode, bool bSaturday, bool bSunday, string sExpectedDays)
		{
			// The holiday is stored as day and month only, and '24.12.' takes 24 December 2026 out
			// of the booked days.
			Exec("INSERT INTO Holidays (HolidayDate, HolidayDesc) VALUES ('24.12.', 'Heiligabend')");
			Exec("INSERT INTO Projects (ProjectID, ProjectName, ProjectVisible) VALUES (7, 'Frei', 1)");
			Exec("INSERT INTO WorkTypes (WorkTypeID, WorkTypeName, WorkTypeVisible) VALUES (7, 'Abwesend', 1)");
			GlobalCfg.ProjectIDforVacation = 7;
			GlobalCfg.WorkTypeIDforVacation = 7;
			GlobalCfg.DayStartHour = "07:30";
			GlobalCfg.IncSaturdayAsVacation = bSaturday;
			GlobalCfg.IncSundayAsVacation = bSunday;

			bool bResult = cCalculations.ReportVacation(DateTime.Parse(sFrom), DateTime.Parse(sTo), iCode);

			Assert.Equal(sExpectedDays != "", bResult);
			// group_concat over the sorted date prefixes gives the booked days as one comma list.
			// With no rows it gives null, which Convert.ToString yields as the empty string.
			Assert.Equal(sExpectedDays, Convert.ToString(Scalar("SELECT group_concat(d) FROM (SELECT substr(EntryDate, 1, 10) AS d FROM Entries ORDER BY EntryDate)")));
			string sDescription = new[] { "", "Ganzer Tag Urlaub", "Halber Tag Urlaub (Vormittag)", "Halber Tag Urlaub (Nachmittag)" }[iCode];
			// Counting rows that differ in any field must give 0, so every booked entry carries
			// the code, its description, 07:30 at both ends, and project and work type 7.
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Entries WHERE Vacation<>" + iCode + " OR Description<>'" + sDescription +
				"' OR WorkBegin<>'07:30' OR WorkEnd<>'07:30' OR ProjectID<>7 OR WorkTypeID<>7"));
		}

		[Fact]
		public void GetWorkHoursPerProjectAndYear_GivesOneRowPerProjectOfTheYear()
		{
			Exec("INSERT INTO Projects (ProjectID, ProjectName, ProjectVisible) VALUES (2, 'Kunde A', 1)");
			// The doubled quote stores the name O'Neil, so the per-project result has to hold a
			// name with an apostrophe.
			Exec("INSERT INTO Projects (ProjectID, ProjectName, ProjectVisible) VALUES (3, 'O''Neil', 1)");
			AddEntry(new DateTime(2026, 3, 9), "08:00", "12:00", "00:00", iProject: 2);
			AddEntry(new DateTime(2026, 3, 10), "13:00", "17:30", "00:30", iProject: 2);
			AddEntry(new DateTime(2026, 3, 11), "08:00", "10:15", "00:00", iProject: 3);
			AddEntry(new DateTime(2025, 3, 11), "08:00", "11:00", "00:00", iProject: 2);

			DataTable dt = cCalculations.GetWorkHoursPerProjectAndYear(new DateTime(2026, 3, 11));

			Assert.Equal(2, dt.Rows.Count);
			// Column 1 holds the hours: 4 + (4.5 − 0.5) = 8 for Kunde A, with the 2025 entry left
			// out of the year.
			Assert.Equal(8.0, Convert.ToDouble(dt.Select("ProjectName='Kunde A'").Single()[1]));
			Assert.Equal(2.25, Convert.ToDouble(dt.Select("ProjectName='O''Neil'").Single()[1]));
		}
	}

	public class ExpensesTests : StoreTest
	{
		/// <summary>Writes the report for the range and returns its [MONEY] cells and its [SUM].</summary>
		private Tuple<string[], string> Report(DateTime dtFrom, DateTime dtTo)
		{
			new HelperClasses.cExpenses(dtFrom, dtTo);
			// The file name is built from both dates in dd.MM.yyyy form and has to match the name
			// cExpenses writes for the range.
			string sText = File.ReadAllText(Path.Combine(m_sFolder, "Spesenabrechnung_" + dtFrom.ToString("dd.MM.yyyy") + "-" + dtTo.ToString("dd.MM.yyyy") + ".tpl"));
			// Each money cell is a td of class zahl ending in " EUR". The group keeps the number
			// as written, in the current culture's format.
			string[] arMoney = Regex.Matches(sText, "<td class=\"zahl\">([^<]*) EUR</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			return Tuple.Create(arMoney, Regex.Match(sText, "Summe: (.*?) EUR").Groups[1].Value);
		}

		/// <summary>
		/// In Germany, 7.5 h of absence pays nothing, 8 h pays 6, 14 h pays 12 and a whole day from
		/// 00:00 to 00:00 pays 24. Hotel code 1 takes 20 % off the amount: 12 becomes 9.6, and the
		/// French 26 becomes 20.8.
		/// </summary>
		[Theory]
		[InlineData("08:00", "15:30", 0, "Deutschland", 0)]
		[InlineData("08:00", "16:00", 0, "Deutschland", 6)]
		[InlineData("07:00", "21:00", 0, "Deutschland", 12)]
		[InlineData("00:00", "00:00", 0, "Deutschland", 24)]
		[InlineData("08:00", "18:00", 2, "Deutschland", 12)]
		[InlineData("08:00", "18:00", 1, "Deutschland", 9.6)]
		[InlineData("16:00", "00:00", 2, "Deutschland", 6)]
		[InlineData("08:00", "18:00", 0, "Frankreich", 13)]
		[InlineData("08:00", "18:00", 1, "Frankreich", 20.8)]
		public void OneDay_AllowanceByAbsenceHoursHotelBreakfastAndCountry(string sBegin, string sEnd, int iHotel, string sCountry, double dExpected)
		{
			int iID = AddEntry(new DateTime(2026, 3, 11), sBegin, sEnd, "00:00", bExpenses: true, iHotel: iHotel);
			Exec("UPDATE Entries SET Country='" + sCountry + "' WHERE EntryID=" + iID);

			var oReport = Report(new DateTime(2026, 3, 11), new DateTime(2026, 3, 11));

			// A zero allowance writes no money cell at all, yet the sum still reads 0. Amounts are
			// compared as dExpected.ToString(), so the decimal separator follows the current
			// culture.
			Assert.Equal(dExpected == 0 ? new string[0] : new[] { dExpected.ToString() }, oReport.Item1);
			Assert.Equal(dExpected.ToString(), oReport.Item2);
		}

		[Fact]
		public void Range_DayWithoutRatesIsSkippedAndBreakfastOfAnyEntryCounts()
		{
			// The Swiss day of the 10th is the day without rates: it adds no money cell and
			// nothing to the sum, which leaves only the 11th.
			int iID = AddEntry(new DateTime(2026, 3, 10), "08:00", "18:00", "00:00", bExpenses: true);
			Exec("UPDATE Entries SET Country='Schweiz' WHERE EntryID=" + iID);
			// 4 h + 5 h + 6 h after the end with a hotel: 12, less 20 % for the breakfast of the first entry
			AddEntry(new DateTime(2026, 3, 11), "08:00", "12:00", "00:00", bExpenses: true, iHotel: 1);
			AddEntry(new DateTime(2026, 3, 11), "13:00", "18:00", "00:00", bExpenses: true);

			var oReport = Report(new DateTime(2026, 3, 10), new DateTime(2026, 3, 11));

			Assert.Equal(new[] { 9.6.ToString() }, oReport.Item1);
			Assert.Equal(9.6.ToString(), oReport.Item2);
		}
	}
}
