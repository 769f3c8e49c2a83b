/*
 * Loads the main form on a store holding a 30-day vacation allowance and one entry for today, then
 * checks the overview list, the bolded calendar day and the status bar texts that loading fills
 * in.
 */
using System;
using System.Windows.Forms;
using FenneFen.NET.Global;
using Xunit;

namespace FenneFen.NET.Tests
{
	public class StartTests : StoreTest
	{
		[Fact]
		public void Job01_StartShowsTodaysEntriesBoldDaysAndStatusFigures()
		{
			Exec("INSERT INTO Vacation ([Year], Days, EmployeeID) VALUES (" + DateTime.Today.Year + ", 30, 1)");
			// 08:00 to 12:30 less a 00:30 break is 4 hours, the figure both hour panels are
			// expected to show.
			AddEntry(DateTime.Today, "08:00", "12:30", "00:30", sDescription: "Heute");

			using (frmMain f = new frmMain())
			{
				Call(f, "frmMain_Load", f, EventArgs.Empty);

				ListView lst = Get<ListView>(f, "lstOverview");
				Assert.Single(lst.Items);
				Assert.Equal("Heute", lst.Items[0].SubItems[9].Text);
				Assert.Contains(DateTime.Today, Get<MonthCalendar>(f, "dtCalendar").BoldedDates);
				Assert.Equal("Resturlaub: 30 Tage.", Get<StatusBarPanel>(f, "statVacation").Text);
				Assert.Equal("Tagesarbeitsstunden: 4", Get<StatusBarPanel>(f, "statDayHours").Text);
				Assert.StartsWith("Wochenarbeitsstunden: 4", Get<StatusBarPanel>(f, "statWeekHours").Text);
			}
		}
	}
}
