/*
 * Drives the main window's menu handlers and the dialogs they open against the StoreTest database,
 * then checks the rows, files, config values and status texts they leave behind. Menu registers a
 * callback through OnNextWindow for the expected dialog title before Call runs the handler, so the
 * callback can fill and press controls while the dialog is up. SaveAs and AddInOptions nest the
 * same pattern for Save As and add dialogs. Some handlers rewrite the shared config file and
 * GlobalCfg statics, so each instance snapshots them on construction and Dispose writes them back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenneFen.NET.Forms;
using FenneFen.NET.Global;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace FenneFen.NET.Tests
{
	/// <summary>The menus of the main window and the dialogs they open.</summary>
	public class MenuTests : StoreTest, IDisposable
	{
		/// <summary>
		/// Resolved against the test assembly's base directory: the config file that saving options
		/// or a report layout rewrites.
		/// </summary>
		static readonly string s_sConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.NET.exe.config");
		/// <summary>
		/// Raw bytes taken when xUnit constructs the instance for a test, so Dispose can restore
		/// the file byte for byte whatever a handler wrote.
		/// </summary>
		readonly byte[] m_arConfig = File.ReadAllBytes(s_sConfig);
		readonly double m_dWeeklyWorkHours = GlobalCfg.WeeklyWorkHours;
		readonly string m_sInvisibleCols = GlobalCfg.ReportInvisibleCols;

		/// <summary>Saving settings writes the shared config file and statics: put them back.</summary>
		public new void Dispose()
		{
			// Because the class lists IDisposable again, disposal reaches this new Dispose instead
			// of the hidden base one. base.Dispose still runs, last, after the file and both
			// statics are back.
			File.WriteAllBytes(s_sConfig, m_arConfig);
			GlobalCfg.WeeklyWorkHours = m_dWeeklyWorkHours;
			GlobalCfg.ReportInvisibleCols = m_sInvisibleCols;
			base.Dispose();
		}

		/// <summary>
		/// All test days fall in one fixed month, so D(10) and D(11) are consecutive days and D(1)
		/// to D(31) spans the whole month as a report range.
		/// </summary>
		static DateTime D(int iDay)
		{
			return new DateTime(2026, 3, iDay);
		}

		/// <summary>
		/// First throws if no item has exactly that text, so a missing item fails the test at the
		/// lookup.
		/// </summary>
		static ListViewItem Item(ListView lst, string sText)
		{
			return lst.Items.Cast<ListViewItem>().First(i => i.Text == sText);
		}

		/// <summary>Runs a main-window menu handler; act drives the dialog it opens, closed afterwards.</summary>
		static void Menu(frmMain m, string sHandler, string sTitle, Action<Form> act)
		{
			// The callback runs while the handler has not yet returned, so its outcome is carried
			// out through these captured locals.
			Exception oErr = null;
			bool bShown = false;
			OnNextWindow(sTitle, delegate(Form f)
			{
				bShown = true;
				// An exception from act is held instead of thrown, so the dialog still closes and
				// the handler can return. It is rethrown below, wrapped with the title.
				try { act(f); }
				catch (Exception ex) { oErr = ex; }
				// act may already have closed the dialog, for example through a button that ends
				// it; Close is skipped then.
				if (!f.IsDisposed) f.Close();
			});
			Call(m, sHandler, null, EventArgs.Empty);
			// Fails with the title as message when no window of that title appeared during the
			// handler.
			Assert.True(bShown, sTitle);
			if (oErr != null) throw new Exception(sTitle, oErr);
		}

		/// <summary>
		/// Overload for handlers that need no prepared main window: a fresh frmMain is made and
		/// disposed around the call.
		/// </summary>
		static void Menu(string sHandler, string sTitle, Action<Form> act)
		{
			using (frmMain m = new frmMain())
				Menu(m, sHandler, sTitle, act);
		}

		/// <summary>Answers the "Save As" dialog the handler opens with sFile (and closes the box that follows).</summary>
		static void SaveAs(Form f, string sHandler, string sFile, bool bBox)
		{
			// Registered before the handler runs, so the Save As window is answered when it opens.
			// The file name goes into the dialog's second ComboBox, then "Save" is clicked.
			OnNextWindow("Save As", delegate(Form d)
			{
				d.Controls.OfType<ComboBox>().ElementAt(1).Text = sFile;
				d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
				// Exports that confirm with a message box pass true. The RTF save of the text
				// export passes false.
				if (bBox) CloseNextMessageBox("");
			});
			Call(f, sHandler, null, EventArgs.Empty);
		}

		/// <summary>
		/// Fills the add dialog of the shown frmOptions, presses "Hinzu" (and "OK" on a refusal);
		/// returns its last title once the dialog has given the options window back.
		/// </summary>
		static string AddInOptions(frmOptions f, string sHandler, string sTitle, Action<Form> fill)
		{
			string sLast = null;
			// One first Button serves both the add and, when the dialog shows the refusal title,
			// its acknowledgement; hence the second click.
			OnNextWindow(sTitle, delegate(Form d)
			{
				fill(d);
				Button b = d.Controls.OfType<Button>().First();
				b.PerformClick();
				// Read after the click: the add caption on success, "Ungültige Eingabe!" on
				// refusal, which is what the callers assert.
				sLast = d.Text;
				if (sLast == "Ungültige Eingabe!") b.PerformClick();
			});
			Call(f, sHandler, null, EventArgs.Empty);
			// Checks that the options window is enabled again once the add dialog has finished.
			Assert.True(f.Enabled);
			return sLast;
		}

		[Fact]
		public void Job12_ExportCsvAndExcelOfRange()
		{
			// The description holds the CSV separator, used below to check quoting. The entry
			// dated in the following month lies outside the range set below.
			AddEntry(D(10), "08:00", "12:00", "00:30", sDescription: "Plan; Test");
			AddEntry(D(11), "13:00", "17:00", "00:00");
			AddEntry(new DateTime(2026, 4, 1), "13:00", "17:00", "00:00");
			string sCsv = Path.Combine(m_sFolder, "e.csv"), sXls = Path.Combine(m_sFolder, "e.xls");
			using (frmExpCSV f = new frmExpCSV())
			{
				Call(f, "frmExpCSV_Load", f, EventArgs.Empty);
				// The range covers the whole month, so the grid holds the two entries in it and
				// the third is left out.
				Get<DateTimePicker>(f, "dtRepTo").Value = D(31);
				Get<DateTimePicker>(f, "dtRepFrom").Value = D(1);
				Assert.Equal(2, ((DataTable)Get<DataGrid>(f, "dtgReport").DataSource).Rows.Count);
				SaveAs(f, "btnSaveAsCSV_Click", sCsv, true);
				SaveAs(f, "btnSaveAsXLS_Click", sXls, true);
			}
			// Both exports are read as text lines: a header plus the two entries, three lines
			// each.
			string[] arCsv = File.ReadAllLines(sCsv), arXls = File.ReadAllLines(sXls);
			Assert.Equal("Datum;Beginn;Ende;Pause;Urlaub;Projekt;Erfüllungsort;Typ;Beschreibung;Notizen;Spesen;Hotel;ÜberStd", arCsv[0]);
			Assert.Equal(3, arCsv.Length);
			// The semicolon inside the description forces quotes in CSV. The tab-separated XLS
			// line keeps it unquoted.
			Assert.EndsWith(";08:00;12:00;00:30;0;Urlaub;Inhaus;Urlaub;\"Plan; Test\";;False;0;False", arCsv[1]);
			Assert.Equal(arCsv[0].Replace(';', '\t'), arXls[0]);
			Assert.EndsWith("\t08:00\t12:00\t00:30\t0\tUrlaub\tInhaus\tUrlaub\tPlan; Test\t\tFalse\t0\tFalse", arXls[1]);
			Assert.Equal(3, arXls.Length);
		}

		[Fact]
		public void Job13_ExportTextDayByDayShownAndSaved()
		{
			AddEntry(D(10), "08:00", "12:30", "00:30", sDescription: "Planung");
			AddEntry(D(10), "13:00", "15:00", "00:00", sDescription: "Code");
			AddEntry(D(11), "09:00", "10:00", "00:15", sDescription: "Test");
			// Day hours: 4.5 h minus the 0.5 h break, plus 2 h, gives 6. The next day is 1 h minus
			// 0.25 h, giving 0.75, concatenated with the current culture's decimal separator.
			string sText = "\r\n\r\n" + D(10).ToString("dddd, dd.MM.yyyy, ") + "Arbeitsstunden: 6\r\n"
				+ "Urlaub von 08:00 Uhr  bis 12:30 Uhr, 00:30h Pause:\r\n\t Projekt: Urlaub\r\n\t Eintrag: Planung\r\n"
				+ "Urlaub von 13:00 Uhr  bis 15:00 Uhr:\r\n\t Projekt: Urlaub\r\n\t Eintrag: Code\r\n"
				+ "\r\n\r\n" + D(11).ToString("dddd, dd.MM.yyyy, ") + "Arbeitsstunden: " + 0.75 + "\r\n"
				+ "Urlaub von 09:00 Uhr  bis 10:00 Uhr, 00:15h Pause:\r\n\t Projekt: Urlaub\r\n\t Eintrag: Test\r\n";
			string sTxt = Path.Combine(m_sFolder, "e.txt"), sRtf = Path.Combine(m_sFolder, "e.rtf");
			using (frmExpTxt f = new frmExpTxt())
			{
				Call(f, "frmExpTxt_Load", f, EventArgs.Empty);
				Get<DateTimePicker>(f, "dtRepTo").Value = D(31);
				Get<DateTimePicker>(f, "dtRepFrom").Value = D(1);
				// Line endings are normalised on both sides, so the comparison holds whatever
				// breaks the RichTextBox reports.
				Assert.Equal(sText.Replace("\r\n", "\n"), Get<RichTextBox>(f, "rtfExport").Text.Replace("\r\n", "\n"));
				// SaveExport gets the path directly with no dialog. The RTF save below goes
				// through Save As.
				Call(f, "SaveExport", sTxt);
				SaveAs(f, "btnSave_Click", sRtf, false);
			}
			// Compared trimmed, so leading and trailing blank lines do not count.
			Assert.Equal(sText.Replace("\r\n", "\n").Trim(), File.ReadAllText(sTxt).Replace("\r\n", "\n").Trim());
			string sRtfText = File.ReadAllText(sRtf);
			Assert.StartsWith("{\\rtf", sRtfText);
			Assert.Contains("Eintrag: Planung", sRtfText);
		}

		[Fact]
		public void Job14_ExitClosesTheOpenWindows()
		{
			// Shown, not just constructed, so Exit has an open window to close.
			frmMain m = new frmMain();
			m.Show();
			Call(m, "mnuFileExit_Click", null, EventArgs.Empty);
			// the quit message Exit posts is taken as the ending main loop would; later dialogs still open
			Application.DoEvents();
			Assert.True(m.IsDisposed);
			Assert.Empty(Application.OpenForms);
			Menu("mnuHelpAbout_Click", "Über FenneFen.NET", f => { });
		}

		[Fact]
		public void Job15_OverviewListsOvertimeTakenInTheYear()
		{
			// 10 h of overtime work. Of the two taken rows, only the one dated in the same year
			// counts.
			AddEntry(new DateTime(2026, 2, 2), "08:00", "18:00", "00:00", bOvertime: true);
			Exec("INSERT INTO OvertimesTaken (OvertimeDate, OvertimeReason, OvertimeHours, EmployeeID) VALUES ('2026-03-02', 'Arzt', 2.5, 1), ('2025-12-30', 'Alt', 4, 1)");
			Menu("mnuAZKOverview_Click", "Überstunden-Übersicht", delegate(Form f)
			{
				DataTable t = (DataTable)Get<DataGrid>(f, "dtgOvertime").DataSource;
				// Only the 2.5 h row of the current year is listed. The prior year's 4 h row is
				// neither shown nor subtracted: 10 − 2.5 = 7.5 remain.
				Assert.Equal("Arzt", t.Rows.Cast<DataRow>().Single()["OvertimeReason"]);
				Assert.Equal("Verbleibende Überstunden 2026: " + 7.5 + " Stunden", Get<Label>(f, "lblOvertimeRemaining").Text);
			});
		}

		[Fact]
		public void Job16_TakeOvertimeOffButNotMoreThanIsLeft()
		{
			AddEntry(new DateTime(2026, 2, 2), "08:00", "18:00", "00:00", bOvertime: true);
			using (frmMain m = new frmMain())
			{
				Menu(m, "mnuAZKReduce_Click", "Überstunden-Abbau", delegate(Form f)
				{
					NumericUpDown num = Get<NumericUpDown>(f, "numWeeklyWorkHours");
					// 10.5 h exceeds the 10 h of overtime left, so saving must show the refusal
					// box and store nothing.
					num.Value = 10.5m;
					bool bRefused = false;
					OnNextWindow("Fehlerhafte Eingabe", delegate(Form b) { bRefused = true; b.Close(); });
					Call(f, "btnSave_Click", null, EventArgs.Empty);
					Assert.True(bRefused);
					Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM OvertimesTaken"));
					// 4 h fits, so this save stores a row. Menu closes the dialog afterwards.
					num.Value = 4;
					Get<TextBox>(f, "txtOvertimeReason").Text = "Arzt";
					Get<DateTimePicker>(f, "dtDate").Value = D(11);
					Call(f, "btnSave_Click", null, EventArgs.Empty);
				});
				Assert.Equal("2026-03-11|Arzt|4.0", Scalar("SELECT OvertimeDate || '|' || OvertimeReason || '|' || OvertimeHours FROM OvertimesTaken"));
				// The main window's status panel follows the save: 10 − 4 = 6 hours left.
				Assert.Equal("Arbeitszeitkonto: 6 Stunden", Get<StatusBarPanel>(m, "statOvertime").Text);
			}
		}

		[Fact]
		public void Job17_RefreshFollowsOvertimeOfTheSelectedYear()
		{
			// Only flagged rows of the year count. The 9 h entry counts; the unflagged 4 h entry
			// and the prior year's flagged 4 h do not.
			AddEntry(new DateTime(2026, 2, 2), "08:00", "17:00", "00:00", bOvertime: true);
			AddEntry(new DateTime(2026, 2, 3), "08:00", "12:00", "00:00");
			AddEntry(new DateTime(2025, 12, 1), "08:00", "12:00", "00:00", bOvertime: true);
			using (frmMain m = new frmMain())
			{
				Call(m, "mnuAZKRefresh_Click", null, EventArgs.Empty);
				Assert.Equal("Arbeitszeitkonto: 9 Stunden", Get<StatusBarPanel>(m, "statOvertime").Text);
				// Added after the first refresh to show that the second refresh reads the database
				// again: 9 + 2.5 = 11.5.
				AddEntry(D(11), "18:00", "20:30", "00:00", bOvertime: true);
				Call(m, "mnuAZKRefresh_Click", null, EventArgs.Empty);
				Assert.Equal("Arbeitszeitkonto: " + 11.5 + " Stunden", Get<StatusBarPanel>(m, "statOvertime").Text);
			}
			// The refresh also leaves the total in mainModule.m_dOvertime and a single
			// OvertimesPerYear row for the entries' year.
			Assert.Equal(11.5, mainModule.m_dOvertime);
			Assert.Equal("2026:11.5", Scalar("SELECT group_concat(OvertimeYear || ':' || OvertimeHours) FROM OvertimesPerYear"));
		}

		[Fact]
		public void Job18_ReportHidesFiltersSavesCopiesAndPreviews()
		{
			Exec("INSERT INTO Projects (ProjectID, ProjectName, ProjectVisible) VALUES (2, 'Alpha', 1)");
			AddEntry(D(10), "08:00", "12:30", "00:30", iProject: 2);
			// The second entry runs from 22:00 to midnight. After filtering on Alpha, only the
			// project-2 entry remains: 4.5 h less 0.5 h.
			AddEntry(D(11), "22:00", "00:00", "00:00");
			bool bPreview = false;
			Menu("mnuReportsCreate_Click", "Arbeitsbericht", delegate(Form f)
			{
				DataGrid g = Get<DataGrid>(f, "dtgReport");
				Get<DateTimePicker>(f, "dtRepTo").Value = D(31);
				Get<DateTimePicker>(f, "dtRepFrom").Value = D(1);
				Assert.Equal(2, ((DataTable)g.DataSource).Rows.Count);
				// Unchecking a column's checkbox removes that column from the grid's DataTable.
				Get<GroupBox>(f, "grpColsActive").Controls.OfType<CheckBox>().First(c => c.Text == "Notizen").Checked = false;
				Assert.False(((DataTable)g.DataSource).Columns.Contains("Notizen"));
				Get<ComboBox>(f, "cmbFilterCol").SelectedItem = "Projekt";
				Get<ComboBox>(f, "cmbCompare").SelectedItem = "=";
				Get<TextBox>(f, "txtFilterText").Text = "Alpha";
				Call(f, "btnUseFilter_Click", null, EventArgs.Empty);
				Assert.Equal(4.0, ((DataTable)g.DataSource).Rows.Cast<DataRow>().Single()["Stunden"]);
				// Saving the layout writes the hidden columns as a semicolon-terminated list, both
				// to GlobalCfg and to the config file. Both are checked below and restored by
				// Dispose.
				Call(f, "btnSaveLayout_Click", null, EventArgs.Empty);
				// The preview is closed by its callback, so the report dialog can then be closed
				// by Menu.
				OnNextWindow("Seitenansicht", delegate(Form p) { bPreview = true; p.Close(); });
				Call(f, "btnPreview_Click", null, EventArgs.Empty);
			});
			Assert.Equal("Notizen;", GlobalCfg.ReportInvisibleCols);
			Assert.Equal("Notizen;", new cAppConfigEditor.cAppConfigEditor(s_sConfig).getAppValueByKey("ReportInvisibleCols", ""));
			Assert.True(bPreview);
		}

		[Theory]
		[InlineData("08:00", "12:30", "00:30", 4.0, 16.0)]
		[InlineData("22:00", "00:00", "00:15", 1.75, 7.0)]
		[InlineData("08:00", "15:20", "00:00", 7.33, 29.0)]
		public void Report_HoursAndRoundedUnitsPerEntry(string sBegin, string sEnd, string sBreak, double dHours, double dUnits)
		{
			GlobalCfg.HourFactorEnabled = true;
			AddEntry(D(11), sBegin, sEnd, sBreak);
			using (frmReport f = new frmReport())
			{
				// CalcWorkHours runs on the day's entries, taken straight from the database,
				// without showing the report.
				DataRow r = ((DataTable)Call(f, "CalcWorkHours", mainModule.m_oDB.GetRangeOfEntries(D(11), D(11)))).Rows[0];
				// Stunden subtracts the break, and an end before the begin runs past midnight:
				// 22:00 to 00:00 less 0:15 gives 1.75. ZE is four times the hours, rounded: 7.0
				// for 1.75, and 29 for 7.33.
				Assert.Equal(dHours, r["Stunden"]);
				Assert.Equal(dUnits, r["ZE"]);
			}
		}

		[Fact]
		public void Job19_ExpenseReportWithAllowancesAndSum()
		{
			AddEntry(D(2), "08:00", "17:00", "00:00", bExpenses: true);
			AddEntry(D(3), "08:00", "18:00", "00:00", bExpenses: true, iHotel: 1);
			AddEntry(D(4), "08:00", "12:00", "00:00", bExpenses: true);
			AddEntry(D(5), "08:00", "11:00", "00:00", bExpenses: true);
			Menu("mnuToolsExpenses_Click", "Spesenabrechnung", delegate(Form f)
			{
				Get<DateTimePicker>(f, "dtTo").Value = D(5);
				Get<DateTimePicker>(f, "dtFrom").Value = D(2);
				Call(f, "btnCreate_Click", null, EventArgs.Empty);
			});
			// The report lands in the test folder, under a name built from the range's first and
			// last day.
			string s = File.ReadAllText(Path.Combine(m_sFolder, "Spesenabrechnung_02.03.2026-05.03.2026.tpl"));
			// 9 h: 6; 10 h + hotel night 6 h: 12 less 20 % breakfast; 4 h + 8 h after the night: 6; 3 h: nothing
			Assert.Equal(new[] { "6", 9.6.ToString(), "6" },
				System.Text.RegularExpressions.Regex.Matches(s, "\"zahl\">([^<]*) EUR").Cast<System.Text.RegularExpressions.Match>().Select(x => x.Groups[1].Value));
			// The 3 h day yields no amount, so the sum is 6 + 9.6 + 6 = 21.6, concatenated in the
			// current culture.
			Assert.Contains("Summe: " + 21.6 + " EUR", s);
		}

		[Fact]
		public void Job20_DiagramsOfWeekHoursOvertimeAndProjects()
		{
			Exec("INSERT INTO Projects (ProjectID, ProjectName, ProjectVisible) VALUES (2, 'Alpha', 1), (3, 'Beta', 1)");
			AddEntry(new DateTime(2026, 1, 6), "08:00", "16:00", "00:00", iProject: 2, bOvertime: true);
			AddEntry(new DateTime(2026, 1, 7), "08:00", "12:00", "00:00", iProject: 3);
			// The prior-year entry must not show up in any of the three charts.
			AddEntry(new DateTime(2025, 12, 1), "08:00", "12:00", "00:00", iProject: 3, bOvertime: true);
			using (frmDiagram f = new frmDiagram())
			{
				Call(f, "frmDiagram_Load", f, EventArgs.Empty);
				GraphPane p = Get<GraphPane>(f, "myPane");
				IPointList oBars = ((BarItem)p.CurveList[0]).Points;
				// 6 and 7 January 2026 lie in calendar week 2
				Assert.Equal(52, oBars.Count);
				// Only one weekly bar is non-zero: week 2 holds 8 + 4 = 12 hours.
				Assert.Equal(new[] { "2:12" }, Enumerable.Range(0, oBars.Count).Where(i => oBars[i].Y != 0).Select(i => oBars[i].X + ":" + oBars[i].Y));
				// The second curve is a line at the configured weekly work hours.
				Assert.Equal(GlobalCfg.WeeklyWorkHours, p.CurveList[1].Points[0].Y);
				// Checking a radio button is expected to rebuild the pane, so myPane is fetched
				// again. The pie shows 8 h flagged as overtime against 4 h without.
				Get<RadioButton>(f, "rdiProportionalOvertime").Checked = true;
				Assert.Equal(new[] { 8.0, 4.0 }, Get<GraphPane>(f, "myPane").CurveList.Select(c => ((PieItem)c).Value));
				Get<RadioButton>(f, "rdiHoursPerProjekt").Checked = true;
				Assert.Equal(new[] { "Alpha:8", "Beta:4" }, Get<GraphPane>(f, "myPane").CurveList.Select(c => c.Label.Text + ":" + ((PieItem)c).Value).OrderBy(x => x));
			}
		}

		[Theory]
		[InlineData("rdiFullDay", 6, 10, "2026-03-06:1,2026-03-10:1")]
		[InlineData("rdiHalfDayAfternoon", 7, 13, "2026-03-10:3")]
		public void Job21_VacationSkipsWeekendsAndHolidays(string sKind, int iFrom, int iTo, string sBooked)
		{
			// Holidays are stored as day and month with no year.
			Exec("INSERT INTO Holidays (HolidayDate, HolidayDesc) VALUES ('09.03.', 'Feiertag')");
			// Full days from Friday to Tuesday book only Friday and Tuesday, skipping the weekend
			// and the holiday Monday. The afternoon case yields a single row, Vacation 3, on the
			// Tuesday.
			Menu("mnuToolsVacation_Click", "Urlaub eintragen", delegate(Form f)
			{
				Get<RadioButton>(f, sKind).Checked = true;
				Get<DateTimePicker>(f, "dtTo").Value = D(iTo);
				Get<DateTimePicker>(f, "dtFrom").Value = D(iFrom);
				Call(f, "btnSave_Click", null, EventArgs.Empty);
			});
			// Rows are ordered by date, so group_concat gives a stable string.
			Assert.Equal(sBooked, Scalar("SELECT group_concat(EntryDate || ':' || Vacation) FROM (SELECT * FROM Entries ORDER BY EntryDate)"));
		}

		[Fact]
		public void Job22_PluginMenuEntryAndConfiguration()
		{
			string sDir = Path.Combine(m_sFolder, "PlugIns");
			Directory.CreateDirectory(sDir);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.NET.ExamplePlugin.dll"), Path.Combine(sDir, "FenneFen.NET.ExamplePlugin.dll"));
			// Loads into the static host, so ClosePlugins in finally unloads it for other tests
			// even when an assertion fails.
			Plugins.Host.FindPlugins(sDir);
			try
			{
				using (frmMain m = new frmMain())
				{
					Call(m, "frmMain_Load", m, EventArgs.Empty);
					var items = Get<MenuItem>(m, "mnuToolsPlugins").MenuItems;
					// Three items under the plugins menu after load; the plugin's own item is the
					// third.
					Assert.Equal(3, items.Count);
					bool bShown = false;
					OnNextWindow("Beispiel-Plugin", delegate(Form w) { bShown = true; w.Close(); });
					items[2].PerformClick();
					Assert.True(bShown);
					Menu(m, "mnuPluginsConfig_Click", "PlugIn-Konfiguration", delegate(Form f)
					{
						ListView lst = Get<ListView>(f, "lstPlugins");
						Assert.Equal("Beispiel-Plugin", lst.Items.Cast<ListViewItem>().Single().Text);
						lst.Items[0].Selected = true;
						// Selecting the list item puts the plugin's settings control into
						// pnlConfig. The example's control holds a single text.
						Assert.Equal("Dieses Beispiel-Plugin hat keine Einstellungen.", Get<Panel>(f, "pnlConfig").Controls[0].Controls[0].Text);
					});
					Assert.Equal("Beispiel-Plugin", items[2].Text);
				}
			}
			finally
			{
				Plugins.Host.ClosePlugins();
			}
		}

		[Fact]
		public void Job23_OptionsSavedToConfigWithHiddenVacationTypeAndDaysAfterStoredZero()
		{
			// A zero-day row for the year exists before saving, so saving 25 must update it: the
			// count below stays 1.
			Exec("INSERT INTO Vacation ([Year], Days, EmployeeID) VALUES (2026, 0, 1)");
			// With every work type hidden, the saved vacation work type ID is still 1.
			Exec("UPDATE WorkTypes SET WorkTypeVisible=0");
			Menu("mnuToolsOptions_Click", "Einstellungen", delegate(Form f)
			{
				Get<NumericUpDown>(f, "numVacation").Value = 25;
				Get<NumericUpDown>(f, "numWeeklyWorkHours").Value = 38.5m;
				Call(f, "btnSave_Click", null, EventArgs.Empty);
			});
			Assert.Equal(38.5, GlobalCfg.WeeklyWorkHours);
			Assert.Equal(38.5.ToString(), new cAppConfigEditor.cAppConfigEditor(s_sConfig).getAppValueByKey("WeeklyWorkHours", ""));
			Assert.Equal(1, GlobalCfg.WorkTypeIDforVacation);
			Assert.Equal(25, cCalculations.GetRestOfVacation(D(11)));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM Vacation"));
		}

		[Fact]
		public void Options_FractionalVacationDaysOfANewYearUnderGermanCulture()
		{
			System.Globalization.CultureInfo oCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German culture formats 12.5 as "12,5", yet the row must hold 12.5 as a number. The
			// culture is restored in finally.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.True(mainModule.m_oDB.SetVacationOfYear(D(11), 1, 12.5));
			}
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = oCulture; }
			Assert.Equal(12.5, Scalar("SELECT Days FROM Vacation WHERE [Year]=2026 AND EmployeeID=1"));
		}

		[Theory]
		[InlineData("Project", "Projekt")]
		[InlineData("WorkType", "Arbeitstyp")]
		public void Options_AddRefusesDuplicatesDeleteKeepsUsedVisibilityToggles(string sKind, string sCaption)
		{
			AddEntry(D(11), "08:00", "12:00", "00:00");
			// Table names are the kind plus "s" (Projects or WorkTypes), with columns prefixed by
			// the kind.
			string sTable = sKind + "s";
			using (frmOptions f = new frmOptions())
			{
				f.Show();
				Assert.Equal(sCaption + " hinzufügen", AddInOptions(f, "btnAdd" + sKind + "_Click", sCaption + " hinzufügen", d => d.Controls[1].Text = "Alpha"));
				// Only the case differs and the refusal shows, so names are compared ignoring
				// case; one row stays.
				Assert.Equal("Ungültige Eingabe!", AddInOptions(f, "btnAdd" + sKind + "_Click", sCaption + " hinzufügen", d => d.Controls[1].Text = "ALPHA"));
				Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM " + sTable + " WHERE upper(" + sKind + "Name)='ALPHA'"));

				ListView lst = Get<ListView>(f, "lst" + sTable);
				// The visibility and delete buttons act on checked items. Toggling a visible item
				// stores it hidden.
				Item(lst, "Alpha").Checked = true;
				Call(f, "btnVis" + sKind + "_Click", null, EventArgs.Empty);
				Assert.Equal(false, Scalar("SELECT " + sKind + "Visible FROM " + sTable + " WHERE " + sKind + "Name='Alpha'"));

				// Alpha is unused, while Urlaub is the default the entry above carries. Deleting
				// both removes Alpha and shows the refusal for Urlaub.
				Item(lst, "Alpha").Checked = true;
				Item(lst, "Urlaub").Checked = true;
				bool bRefused = false;
				OnNextWindow(sCaption + " nicht löschbar!", delegate(Form b) { bRefused = true; b.Close(); });
				Call(f, "btnDel" + sKind + "_Click", null, EventArgs.Empty);
				Assert.True(bRefused);
				Assert.Equal("Urlaub", Scalar("SELECT group_concat(" + sKind + "Name) FROM " + sTable));
			}
		}

		[Fact]
		public void Options_HolidayAddedOnceAndDeleted()
		{
			using (frmOptions f = new frmOptions())
			{
				f.Show();
				// The same fill is used for both adds, so the second is a duplicate of the first.
				Action<Form> fill = delegate(Form d)
				{
					d.Controls[1].Text = "Ostermontag";
					((DateTimePicker)d.Controls[2]).Value = new DateTime(2026, 4, 6);
				};
				// The holiday dialog carries the same caption as the project one, so that is the
				// title the helper waits for.
				Assert.Equal("Projekt hinzufügen", AddInOptions(f, "btnAddHoliday_Click", "Projekt hinzufügen", fill));
				Assert.Equal("Ungültige Eingabe!", AddInOptions(f, "btnAddHoliday_Click", "Projekt hinzufügen", fill));
				Assert.Equal("06.04.:Ostermontag", Scalar("SELECT group_concat(HolidayDate || ':' || HolidayDesc) FROM Holidays"));
				Item(Get<ListView>(f, "lstHolidays"), "06.04.").Checked = true;
				Call(f, "btnDelHoliday_Click", null, EventArgs.Empty);
				Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Holidays"));
			}
		}

		[Fact]
		public void Job24_UpdateDbAddsAndFillsHoursColumn()
		{
			AddEntry(new DateTime(2005, 8, 1), "08:00", "12:30", "00:30");
			AddEntry(new DateTime(2006, 1, 2), "08:00", "12:30", "00:30");
			// Dropping Hours gives the update handler a column to add back and fill.
			Exec("ALTER TABLE Entries DROP COLUMN Hours");
			bool bResult = false;
			// Both boxes are registered before the handler runs: the warning is confirmed with OK,
			// then the result box is noted and closed.
			OnNextWindow("ACHTUNG!!!", b => b.Controls.OfType<Button>().First(x => x.Text == "OK").PerformClick());
			OnNextWindow("Ergebnis", delegate(Form b) { bResult = true; b.Close(); });
			using (frmMain m = new frmMain())
				Call(m, "menuItem5_Click", null, EventArgs.Empty);
			Assert.True(bResult);
			// Only the older entry gets its hours filled, 4.5 h less 0.5 h = 4.0. The later one
			// keeps a null.
			Assert.Equal(4.0, Scalar("SELECT Hours FROM Entries WHERE EntryDate='2005-08-01'"));
			Assert.Equal(DBNull.Value, Scalar("SELECT Hours FROM Entries WHERE EntryDate='2006-01-02'"));
		}

		[Fact]
		public void Job25_AboutShowsNameAndVersion()
		{
			DialogResult eResult = DialogResult.None;
			string sName = null, sVersion = null;
			Menu("mnuHelpAbout_Click", "Über FenneFen.NET", delegate(Form f)
			{
				sName = Get<Label>(f, "lblName").Text;
				sVersion = Get<Label>(f, "lblVersion").Text;
				// OK sets the dialog's DialogResult, read before Menu closes the window.
				Get<Button>(f, "btnOK").PerformClick();
				eResult = f.DialogResult;
			});
			Assert.Equal("FenneFen.NET", sName);
			Assert.Equal("Version 0.5.0", sVersion);
			Assert.Equal(DialogResult.OK, eResult);
		}
	}
}
