/*
 * UI tests drive frmMain without a user. Open builds the form and, unless it is to be shown, runs
 * its Load handler by reflection, then picks a day in dtCalendar. Each test sets controls found by
 * name and calls the form's event handlers through Call. Any dialog or message box is answered
 * through OnNextWindow, which is always registered before the call that opens the window. Results
 * are read back from the Entries table through Row and Count, and from the list and the status
 * bar.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using FenneFen.NET.Controls;
using Xunit;

namespace FenneFen.NET.Tests
{
	public class MainWindowTests : StoreTest
	{
		// a Wednesday, the day StoreTest selects
		static readonly DateTime Day = new DateTime(2026, 3, 11);

		/// <summary>Loads the main window and picks dtDate in its calendar, as the user would.</summary>
		static frmMain Open(DateTime dtDate, bool bShow = false)
		{
			frmMain f = new frmMain();
			if (bShow)
				f.Show();
			else
				Call(f, "frmMain_Load", f, EventArgs.Empty);
			// Picking the day in the calendar is what fills lstOverview with that day's entries;
			// Job08 relies on the same reaction when it changes SelectionStart.
			Get<MonthCalendar>(f, "dtCalendar").SelectionStart = dtDate;
			return f;
		}

		static ListViewItem Select(frmMain f, int iRow)
		{
			myListView lst = Get<myListView>(f, "lstOverview");
			// SelectedItems needs the list's handle
			IntPtr h = lst.Handle;
			lst.Items[iRow].Selected = true;
			Assert.Single(lst.SelectedItems);
			return lst.Items[iRow];
		}

		/// <summary>Answers the next Yes/No message box with this title with Yes.</summary>
		static void AnswerYes(string sTitle)
		{
			// The handler clicks whichever button reads Ja or Yes, so the answer works with a
			// German or an English message box.
			OnNextWindow(sTitle, delegate(Form oForm) { FindButton(oForm, "Ja", "Yes").PerformClick(); });
		}

		static Button FindButton(Control oParent, params string[] arTexts)
		{
			foreach (Control o in oParent.Controls)
			{
				// The & of a mnemonic is stripped before comparing. The search goes depth first
				// through nested containers and returns null when no button matches.
				if (o is Button && Array.IndexOf(arTexts, o.Text.Replace("&", "")) >= 0)
					return (Button)o;
				Button b = FindButton(o, arTexts);
				if (b != null)
					return b;
			}
			return null;
		}

		string Row(int iEntryID)
		{
			// SQLite's || joins all the columns into one line, so one assertion checks every
			// stored field. A NULL in any column makes the whole string null.
			return (string)Scalar("SELECT EntryDate||' '||WorkBegin||'-'||WorkEnd||' '||Break||' '||Hours||' '||Description||'/'||Notes" +
				"||' P'||ProjectID||' W'||WorkTypeID||' F'||FulfilmentPlaceID||' H'||Hotel||' E'||Expenses||' '||Country" +
				"||' O'||RegisterAsOvertime||' V'||Vacation FROM Entries WHERE EntryID=" + iEntryID);
		}

		object Count()
		{
			return Scalar("SELECT COUNT(*) FROM Entries");
		}

		void AddProjectAndWorkType()
		{
			// These rows take ID 2 in both tables, which is the SelectedValue the save test picks
			// and the P2 W2 it expects.
			Exec("INSERT INTO Projects (ProjectName, DLA, ProjectDescription, ProjectVisible) VALUES ('Kunde', '', '', 1)");
			Exec("INSERT INTO WorkTypes (WorkTypeName, Description, WorkTypeVisible) VALUES ('Entwicklung', '', 1)");
		}

		[Fact]
		public void Job02_SaveStoresTheFormAsNewEntry()
		{
			AddProjectAndWorkType();
			using (frmMain f = Open(Day))
			{
				Get<ComboBox>(f, "cmbWorkBegin").Text = "08:15";
				Get<ComboBox>(f, "cmbWorkEnd").Text = "17:00";
				Get<ComboBox>(f, "cmbBreak").Text = "00:30";
				Get<ComboBox>(f, "cmbProject").SelectedValue = 2;
				Get<ComboBox>(f, "cmbWorkType").SelectedValue = 2;
				Get<RichTextBox>(f, "rtfDescription").Text = "Montage";
				Get<TextBox>(f, "txtNote").Text = "Halle 3";
				Get<RadioButton>(f, "rdiCustomer").Checked = true;
				Get<RadioButton>(f, "rdiWithHotelWoBF").Checked = true;
				Get<ComboBox>(f, "cmbCountry").SelectedItem = "Frankreich";
				Get<CheckBox>(f, "chkRegisterAsOvertime").Checked = true;

				Call(f, "btnSave_Click", f, EventArgs.Empty);

				Assert.Equal(1L, Count());
				// 08:15 to 17:00 less 0:30 gives 8.25; rdiCustomer is stored as F3,
				// rdiWithHotelWoBF as H2 and the overtime box as O1.
				Assert.Equal("2026-03-11 08:15-17:00 00:30 8.25 Montage/Halle 3 P2 W2 F3 H2 E1 Frankreich O1 V0",
					Row(Convert.ToInt32(Scalar("SELECT MAX(EntryID) FROM Entries"))));
				// SubItems[9] is the description column. After saving, the form clears its
				// description box.
				Assert.Equal("Montage", Get<ListView>(f, "lstOverview").Items[0].SubItems[9].Text);
				Assert.Equal("", Get<RichTextBox>(f, "rtfDescription").Text);
			}
		}

		[Fact]
		public void Job02_EmptyDescriptionIsRefusedOnlyWhenTheSettingSaysSo()
		{
			using (frmMain f = Open(Day))
			{
				bool bShown = false;
				// With no description the first save is refused and stores nothing; the same click
				// succeeds once DenySavingEmptyEntry is off.
				OnNextWindow("Fehlerhafte Eingabe!", delegate(Form oForm) { bShown = true; oForm.Close(); });
				Call(f, "btnSave_Click", f, EventArgs.Empty);
				Assert.True(bShown);
				Assert.Equal(0L, Count());

				Global.GlobalCfg.DenySavingEmptyEntry = false;
				Call(f, "btnSave_Click", f, EventArgs.Empty);
				Assert.Equal(1L, Count());
			}
		}

		[Fact]
		public void Job02_TypedUnknownProjectIsReportedAndNotStored()
		{
			using (frmMain f = Open(Day))
			{
				// a typed name that is not in the list leaves no selection
				ComboBox cmbProject = Get<ComboBox>(f, "cmbProject");
				cmbProject.SelectedIndex = -1;
				cmbProject.Text = "Unbekannt";
				Get<RichTextBox>(f, "rtfDescription").Text = "Arbeit";
				bool bShown = false;
				OnNextWindow("Fehler beim Speichern", delegate(Form oForm) { bShown = true; oForm.Close(); });
				Call(f, "btnSave_Click", f, EventArgs.Empty);
				Assert.True(bShown);
				Assert.Equal(0L, Count());
			}
		}

		[Fact]
		public void Job02_EntryOverMidnightIsSplitIntoTwoDays()
		{
			using (frmMain f = Open(Day))
			{
				Get<ComboBox>(f, "cmbWorkBegin").Text = "22:00";
				Get<ComboBox>(f, "cmbWorkEnd").Text = "01:30";
				Get<ComboBox>(f, "cmbBreak").Text = "00:30";
				Get<RichTextBox>(f, "rtfDescription").Text = "Nacht";
				AnswerYes("Eintrag über Mitternacht");

				Call(f, "btnSave_Click", f, EventArgs.Empty);

				Assert.Equal(2L, Count());
				// The break stays with the first part: 22:00 to 00:00 is 2 h less 0.5, giving 1.5.
				// The part on the 12th runs 00:00 to 01:30 with no break, again 1.5.
				Assert.StartsWith("2026-03-11 22:00-00:00 00:30 1.5 Nacht", Row(1));
				Assert.StartsWith("2026-03-12 00:00-01:30 00:00 1.5 Nacht", Row(2));
			}
		}

		[Fact]
		public void Job03_EditFillsTheFormAndUpdatesTheRow()
		{
			int iID = AddEntry(Day, "08:00", "12:00", "00:30", sDescription: "Alt");
			// an older entry without Hours; an ID that is not on the day gives no entry
			Exec("UPDATE Entries SET Hours=NULL");
			Assert.Null(mainModule.m_oDB.GetEntry(Day, iID + 1));
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				Call(f, "mnuContextEditEntry_Click", f, EventArgs.Empty);
				// Editing switches the save button to Updaten; after the update it reads Speichern
				// again.
				Assert.Equal("Updaten", Get<Button>(f, "btnSave").Text);
				Assert.Equal("Alt", Get<RichTextBox>(f, "rtfDescription").Text);
				Assert.Equal("12:00", Get<ComboBox>(f, "cmbWorkEnd").Text);

				Get<RichTextBox>(f, "rtfDescription").Text = "Neu";
				Get<ComboBox>(f, "cmbWorkEnd").Text = "13:00";
				Call(f, "btnSave_Click", f, EventArgs.Empty);

				Assert.Equal(1L, Count());
				// Hours is worked out anew on update even though it was NULL: 08:00 to 13:00 less
				// 0:30 gives 4.5.
				Assert.Equal("2026-03-11 08:00-13:00 00:30 4.5 Neu/ P1 W1 F1 H0 E0 Deutschland O0 V0", Row(iID));
				Assert.Equal("Speichern", Get<Button>(f, "btnSave").Text);
			}
		}

		[Fact]
		public void Job03_RefusedVacationEditLeavesSaveAddingNewEntry()
		{
			int iWork = AddEntry(Day, "08:00", "12:00", "00:00", sDescription: "Arbeit");
			int iVacation = AddEntry(Day, "13:00", "17:00", "00:00", iVacation: 1, sDescription: "Urlaub");
			string sWork = Row(iWork), sVacation = Row(iVacation);
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				Call(f, "mnuContextEditEntry_Click", f, EventArgs.Empty);
				Select(f, 1);
				bool bShown = false;
				OnNextWindow("Editieren nicht möglich!", delegate(Form oForm) { bShown = true; oForm.Close(); });
				// Editing the vacation row is refused, and the edit begun on the first row is
				// dropped as well. So the next save adds a third entry and leaves both rows as
				// they were.
				Call(f, "mnuContextEditEntry_Click", f, EventArgs.Empty);
				Assert.True(bShown);
				Assert.Equal("Speichern", Get<Button>(f, "btnSave").Text);

				Get<RichTextBox>(f, "rtfDescription").Text = "Neu";
				Call(f, "btnSave_Click", f, EventArgs.Empty);

				Assert.Equal(3L, Count());
				Assert.Equal(sWork, Row(iWork));
				Assert.Equal(sVacation, Row(iVacation));
			}
		}

		[Fact]
		public void Job03_EditedEntrySplitOverMidnightKeepsBothParts()
		{
			int iID = AddEntry(Day, "20:00", "23:00", "00:00", sDescription: "Spät");
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				Call(f, "mnuContextEditEntry_Click", f, EventArgs.Empty);
				Get<ComboBox>(f, "cmbWorkEnd").Text = "02:00";
				AnswerYes("Eintrag über Mitternacht");

				Call(f, "btnSave_Click", f, EventArgs.Empty);

				Assert.Equal(2L, Count());
				// The edited row keeps its ID for the part up to midnight, 4.0 h. The rest goes
				// into a new row, iID + 1, on the 12th with 2.0 h.
				Assert.StartsWith("2026-03-11 20:00-00:00 00:00 4.0 Spät", Row(iID));
				Assert.StartsWith("2026-03-12 00:00-02:00 00:00 2.0 Spät", Row(iID + 1));
			}
		}

		[Fact]
		public void Job04_ListEditStoresEndHoursAndProject()
		{
			AddProjectAndWorkType();
			int iID = AddEntry(Day, "08:00", "12:00", "00:30", sDescription: "Liste");
			using (frmMain f = Open(Day))
			{
				myListView lst = Get<myListView>(f, "lstOverview");
				ListViewItem oItem = Select(f, 0);
				// Sub-item 2 is the end column. The click opens txtEditListView with the current
				// end, and EndEditing(true) writes the typed value to the store, giving 4.5 h for
				// 08:00 to 13:00 less 0:30.
				Call(f, "lstOverview_SubItemClicked", lst, new SubItemEventArgs(oItem, 2));
				TextBox txt = Get<TextBox>(f, "txtEditListView");
				Assert.Equal("12:00", txt.Text);
				txt.Text = "13:00";
				lst.EndEditing(true);
				Assert.StartsWith("2026-03-11 08:00-13:00 00:30 4.5 Liste/ P1", Row(iID));

				// picking a project in the combo ends the edit by itself
				Call(f, "lstOverview_SubItemClicked", lst, new SubItemEventArgs(oItem, 5));
				Get<ComboBox>(f, "cmbLstProjects").SelectedValue = 2;
				Assert.StartsWith("2026-03-11 08:00-13:00 00:30 4.5 Liste/ P2", Row(iID));
			}
		}

		[Fact]
		public void Job05_DeleteRemovesTheSelectedEntry()
		{
			AddEntry(Day, "08:00", "10:00", "00:00", sDescription: "Weg");
			int iKeep = AddEntry(Day, "10:00", "12:00", "00:00", sDescription: "Bleibt");
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				// The first row, Weg, is deleted; only iKeep remains, in the table and in the
				// refreshed list.
				Call(f, "mnuContextDelEntry_Click", f, EventArgs.Empty);

				Assert.Equal(iKeep.ToString(), Scalar("SELECT group_concat(EntryID) FROM Entries").ToString());
				Assert.Equal("Bleibt", Get<ListView>(f, "lstOverview").Items[0].SubItems[9].Text);
				Assert.Single(Get<ListView>(f, "lstOverview").Items);
			}
		}

		[Fact]
		public void Job06_MoveSetsTheNewDate()
		{
			int iID = AddEntry(Day, "08:00", "10:00", "00:00");
			using (frmMain f = Open(Day, true))
			{
				Select(f, 0);
				// Controls[1] of the move dialog is its date picker and AcceptButton confirms it,
				// so these indices depend on the dialog's control order.
				OnNextWindow("Eintrag verschieben", delegate(Form oForm)
				{
					((DateTimePicker)oForm.Controls[1]).Value = new DateTime(2026, 3, 20);
					((Button)oForm.AcceptButton).PerformClick();
				});
				Call(f, "mnuContextMoveEntry_Click", f, EventArgs.Empty);

				Assert.Equal(new DateTime(2026, 3, 20), Scalar("SELECT EntryDate FROM Entries WHERE EntryID=" + iID));
				Assert.Empty(Get<ListView>(f, "lstOverview").Items);
				// Once the entry has left the 11th the list is empty, and the main form must be
				// enabled after the dialog closes.
				Assert.True(f.Enabled);
			}
		}

		[Fact]
		public void Job07_CopyAddsOneEntryPerDay()
		{
			int iID = AddEntry(Day, "08:00", "12:00", "00:00", sDescription: "Kopie");
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				// Copying from 16 March with 3 in Controls[5], the count box, yields entries on
				// the 16th, 17th and 18th.
				OnNextWindow("Eintrag kopieren", delegate(Form oForm)
				{
					((DateTimePicker)oForm.Controls[1]).Value = new DateTime(2026, 3, 16);
					((NumericUpDown)oForm.Controls[5]).Value = 3;
					((Button)oForm.AcceptButton).PerformClick();
				});
				Call(f, "mnuContextCopyEntry_Click", f, EventArgs.Empty);

				Assert.Equal("2026-03-16,2026-03-17,2026-03-18", Scalar("SELECT group_concat(EntryDate) FROM (SELECT EntryDate FROM Entries " +
					"WHERE EntryID<>" + iID + " AND WorkBegin='08:00' AND WorkEnd='12:00' AND Description='Kopie' ORDER BY EntryDate)"));
				Assert.Equal(4L, Count());
				Assert.Single(Get<ListView>(f, "lstOverview").Items);
			}
		}

		[Fact]
		public void Job07_VacationEntryIsNotCopied()
		{
			AddEntry(Day, "07:00", "08:00", "00:00", iVacation: 1, sDescription: "Urlaub");
			using (frmMain f = Open(Day))
			{
				Select(f, 0);
				// the first window to open must be the refusal, not the copy dialog
				string sTitle = null;
				OnNextWindow("", delegate(Form oForm) { sTitle = oForm.Text; oForm.Close(); });
				Call(f, "mnuContextCopyEntry_Click", f, EventArgs.Empty);

				Assert.Equal("Kopieren nicht möglich!", sTitle);
				Assert.Equal(1L, Count());
			}
		}

		[Fact]
		public void Job08_CalendarDayShowsItsEntriesAndNewYearRefreshesOvertime()
		{
			// The vacation rows give 30 days for 2026 and 20 for 2025, so the status bar shows
			// which year is loaded.
			Exec("INSERT INTO Vacation ([Year], Days, EmployeeID) VALUES (2026, 30, 1)");
			Exec("INSERT INTO Vacation ([Year], Days, EmployeeID) VALUES (2025, 20, 1)");
			AddEntry(Day, "08:00", "12:00", "00:00", sDescription: "Mittwoch");
			AddEntry(Day.AddDays(1), "08:00", "10:00", "00:00", sDescription: "Donnerstag");
			// Only this 2025 entry is overtime, 2.5 h, so the account stays 0 until a day of 2025
			// is picked.
			AddEntry(new DateTime(2025, 6, 2), "08:00", "10:30", "00:00", bOvertime: true, sDescription: "Vorjahr");
			using (frmMain f = Open(Day.AddDays(1)))
			{
				ListView lst = Get<ListView>(f, "lstOverview");
				MonthCalendar cal = Get<MonthCalendar>(f, "dtCalendar");
				Assert.Equal("Donnerstag", lst.Items[0].SubItems[9].Text);
				Assert.Single(lst.Items);
				// Days with entries in the loaded year are bolded, so the 11th is bolded while the
				// list shows just the 12th.
				Assert.Contains(Day, cal.BoldedDates);
				Assert.Equal("Tagesarbeitsstunden: 2", Get<StatusBarPanel>(f, "statDayHours").Text);
				Assert.Equal("Resturlaub: 30 Tage.", Get<StatusBarPanel>(f, "statVacation").Text);
				Assert.Equal(0, mainModule.m_dOvertime);

				cal.SelectionStart = new DateTime(2025, 6, 2);

				Assert.Equal("Vorjahr", lst.Items[0].SubItems[9].Text);
				Assert.Equal(new DateTime(2025, 6, 2), mainModule.m_dtActSelectedYear);
				// Picking a 2025 day reloads the year: the 2026 days lose their bold, vacation
				// reads 20 and the overtime account becomes 2.5.
				Assert.DoesNotContain(Day, cal.BoldedDates);
				Assert.Equal("Resturlaub: 20 Tage.", Get<StatusBarPanel>(f, "statVacation").Text);
				Assert.Equal(2.5, mainModule.m_dOvertime);
				Assert.Equal("Arbeitszeitkonto: " + 2.5 + " Stunden", Get<StatusBarPanel>(f, "statOvertime").Text);
			}
		}

		[Fact]
		public void Job09_NewWorkTypeIsStoredAndSelected()
		{
			using (frmMain f = Open(Day))
			{
				ComboBox cmb = Get<ComboBox>(f, "cmbWorkType");
				cmb.Text = "Schulung";
				// Leaving the box with a name not in the list stores it as a new work type, which
				// gets ID 2 and becomes the selection.
				Call(f, "cmbWorkType_Leave", cmb, EventArgs.Empty);

				Assert.Equal(2L, Scalar("SELECT WorkTypeID FROM WorkTypes WHERE WorkTypeName='Schulung'"));
				Assert.Equal(2, cmb.SelectedValue);
				Assert.Equal("Schulung", cmb.Text);
			}
		}

		[Fact]
		public void Job10_ClockPicturesSetNowAndMistypedTimesAreRefused()
		{
			using (frmMain f = Open(Day))
			{
				ComboBox cmbBegin = Get<ComboBox>(f, "cmbWorkBegin"), cmbEnd = Get<ComboBox>(f, "cmbWorkEnd");
				// Taking the time before and after the clicks covers a minute change between them,
				// so either value is accepted.
				string sBefore = DateTime.Now.ToString("HH:mm");
				Call(f, "pictFrom_Click", f, EventArgs.Empty);
				Call(f, "pictTo_Click", f, EventArgs.Empty);
				string sAfter = DateTime.Now.ToString("HH:mm");
				Assert.Contains(cmbBegin.Text, new[] { sBefore, sAfter });
				Assert.Contains(cmbEnd.Text, new[] { sBefore, sAfter });

				// a valid begin rebuilds the end box from the next half hour
				cmbBegin.Text = "09:15";
				Call(f, "cmbWorkBegin_Leave", cmbBegin, EventArgs.Empty);
				Assert.Equal("09:30", cmbEnd.Text);

				int iShown = 0;
				// 25:99 is refused with Ungültige Eingabe on leaving either box. The refused begin
				// does not rebuild the end box, which keeps 17:00.
				cmbEnd.Text = "25:99";
				OnNextWindow("Ungültige Eingabe", delegate(Form oForm) { iShown++; oForm.Close(); });
				Call(f, "cmbWorkEnd_Leave", cmbEnd, EventArgs.Empty);
				cmbEnd.Text = "17:00";
				cmbBegin.Text = "25:99";
				OnNextWindow("Ungültige Eingabe", delegate(Form oForm) { iShown++; oForm.Close(); });
				Call(f, "cmbWorkBegin_Leave", cmbBegin, EventArgs.Empty);
				Assert.Equal(2, iShown);
				Assert.Equal("17:00", cmbEnd.Text);
			}
		}

		/// <summary>Moves the mouse over the first row of the list at x (from the row's left) and returns the tooltip.</summary>
		static string Hover(frmMain f, int iX)
		{
			myListView lst = Get<myListView>(f, "lstOverview");
			System.Drawing.Rectangle rc = lst.Items[0].Bounds;
			// OnMouseMove is protected, so it is invoked by reflection. The point is iX from the
			// row's left and two pixels below its top, inside the first row.
			typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(lst, new object[] { new MouseEventArgs(MouseButtons.None, 0, rc.Left + iX, rc.Top + 2, 0) });
			return Get<ToolTip>(f, "toolTip1").GetToolTip(lst);
		}

		// column widths: EntryID 0, Beginn/Ende/Pause 50 each, Urlaub 53, Projekt 80, Ort 70, Typ 80, Hotel 50
		const int Beginn = 10, Urlaub = 160, Ort = 300, Hotel = 450;
		const string Tip = "Spesenerfassung: Ja\r\nNotizen: Kunde anrufen\r\nÜberstunden: Ja";

		int AddEntryWithNotes()
		{
			// Overtime and expenses set true, plus the note, give the three lines of Tip.
			int iID = AddEntry(Day, "08:00", "12:00", "00:00", bOvertime: true, bExpenses: true);
			Exec("UPDATE Entries SET Notes='Kunde anrufen' WHERE EntryID=" + iID);
			return iID;
		}

		[Fact]
		public void Job11_HoverOverUrlaubOrtHotelShowsExpensesNotesOvertime()
		{
			AddEntryWithNotes();
			using (frmMain f = Open(Day, true))
			{
				// With EntryID at width 0, Beginn spans 0–50, Urlaub 150–203, Ort 283–353 and
				// Hotel 433–483, so x = 10, 160, 300 and 450 fall in those columns.
				Assert.True(string.IsNullOrEmpty(Hover(f, Beginn)));
				Assert.Equal(Tip, Hover(f, Urlaub));
			}
		}

		[Fact]
		public void Tooltip_ComesBackWhenTheMouseReturnsToTheSameRow()
		{
			AddEntryWithNotes();
			using (frmMain f = Open(Day, true))
			{
				// Moving to Beginn clears the tip, and moving back into a tip column of the same
				// row must show it again each time.
				Assert.Equal(Tip, Hover(f, Urlaub));
				Assert.True(string.IsNullOrEmpty(Hover(f, Beginn)));
				Assert.Equal(Tip, Hover(f, Ort));
				Assert.True(string.IsNullOrEmpty(Hover(f, Beginn)));
				Assert.Equal(Tip, Hover(f, Hotel));
			}
		}

		/// <summary>
		/// For 08:45 the end box starts at the next half hour, 09:00, and puts 09:45, begin plus 1
		/// h, between 09:30 and 10:00. The begin box starts at 00:30 and slots the odd 08:15
		/// between 08:00 and 08:30.
		/// </summary>
		[Theory]
		// end box: next half hour after the begin, begin + 1 h in place, ends with midnight
		[InlineData(8, 15, false, true, "08:30,09:00,", "09:00,09:15,09:30", ",23:30,00:00")]
		[InlineData(8, 45, false, true, "09:00,09:30,", "09:30,09:45,10:00", ",23:30,00:00")]
		// begin box: from 00:30, the odd begin in place
		[InlineData(8, 15, false, false, "00:30,01:00,", "08:00,08:15,08:30", ",23:00,23:30")]
		// break box: from 00:30 to 02:30
		[InlineData(0, 30, true, false, "00:30,01:00,", "01:00,01:30,02:00", ",02:00,02:30")]
		public void FillWorkBox_ListsTheChoicesAroundTheStartTime(int iHour, int iMinute, bool bBreak, bool bEnd, string sStart, string sMiddle, string sEnd)
		{
			using (frmMain f = new frmMain())
			using (ComboBox cmb = new ComboBox())
			{
				// bBreak asks for the break box and bEnd for the end box; with both false the
				// begin box is filled.
				Call(f, "FillWorkBox", cmb, iHour, iMinute, bBreak, bEnd);
				// The items are joined with commas, so the leading and trailing commas in sStart
				// and sEnd pin whole items at each end.
				string sItems = string.Join(",", new System.Collections.Generic.List<object>(System.Linq.Enumerable.Cast<object>(cmb.Items)));
				Assert.StartsWith(sStart, sItems);
				Assert.Contains(sMiddle, sItems);
				Assert.EndsWith(sEnd, sItems);
			}
		}

		[Theory]
		[InlineData("07:30", true)]
		[InlineData("23:59", true)]
		[InlineData("24:00", false)]
		[InlineData("7:30", false)]
		[InlineData("ab:cd", false)]
		public void IsValidTime_AcceptsOnlyHourMinuteOfTheDay(string sTime, bool bValid)
		{
			// Hours must be two digits from 00 to 23, so 23:59 passes while 24:00, 7:30 and ab:cd
			// fail.
			Assert.Equal(bValid, cCalculations.IsValidTime(sTime, false));
		}
	}
}
