using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using FenneFen.NET.Global;
using Xunit;

// The program keeps its state in statics (settings, store, selected day), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenneFen.NET.Tests
{
	/// <summary>
	/// Each test gets a fresh store made from FenneFenDB.NET.sql in its own temporary folder, with
	/// mainModule.m_oDB on it and the settings at known values.
	/// </summary>
	public abstract class StoreTest : IDisposable
	{
		protected readonly string m_sFolder;

		protected StoreTest()
		{
			m_sFolder = Path.Combine(Path.GetTempPath(), "FenneFenTest_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_sFolder);
			Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFenDB.NET.sql")));

			GlobalCfg.DBPath = m_sFolder;
			GlobalCfg.DayStartHour = "08:00";
			GlobalCfg.WorkTypeIDforVacation = 1;
			GlobalCfg.ProjectIDforVacation = 1;
			GlobalCfg.LastUsedEmployeeID = 1;
			GlobalCfg.IncSaturdayAsVacation = false;
			GlobalCfg.IncSundayAsVacation = false;
			GlobalCfg.AskBeforeUpdateEntry = false;
			GlobalCfg.AskBeforeDeleteEntry = false;
			GlobalCfg.DenySavingEmptyEntry = true;
			GlobalCfg.HourFactorEnabled = false;
			GlobalCfg.HourFactor = 4;
			GlobalCfg.ExpensesTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spesenabrechnung.tpl");
			GlobalCfg.ExpensesReportPath = m_sFolder;
			mainModule.m_iLastUsedEmployeeID = 1;
			// a Wednesday
			mainModule.m_dtActSelectedYear = new DateTime(2026, 3, 11);
			mainModule.m_dOvertime = 0;
			mainModule.m_oDB = new cDBConnection();
		}

		public void Dispose()
		{
			Directory.Delete(m_sFolder, true);
		}

		/// <summary>Runs SQL straight on the store, beside the program's own access.</summary>
		protected void Exec(string sSql)
		{
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + Path.Combine(m_sFolder, "FenneFenDB.NET.store")))
			{
				oConnection.Open();
				using (SqliteCommand oCommand = oConnection.CreateCommand())
				{
					oCommand.CommandText = sSql;
					oCommand.ExecuteNonQuery();
				}
			}
		}

		protected object Scalar(string sSql)
		{
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + Path.Combine(m_sFolder, "FenneFenDB.NET.store")))
			{
				oConnection.Open();
				using (SqliteCommand oCommand = oConnection.CreateCommand())
				{
					oCommand.CommandText = sSql;
					return oCommand.ExecuteScalar();
				}
			}
		}

		/// <summary>Adds an entry row; returns its EntryID.</summary>
		protected int AddEntry(DateTime dtDate, string sBegin, string sEnd, string sBreak, int iProject = 1, int iWorkType = 1,
			int iVacation = 0, bool bOvertime = false, bool bExpenses = false, int iHotel = 0, string sDescription = "Arbeit")
		{
			Exec(string.Format("INSERT INTO Entries (EntryDate, WorkTypeID, WorkBegin, WorkEnd, Break, Description, Notes, EmployeeID, Vacation, " +
				"FulfilmentPlaceID, ProjectID, Expenses, Hotel, RegisterAsOvertime, Hours, Country) VALUES ('{0:yyyy-MM-dd}', {1}, '{2}', '{3}', '{4}', " +
				"'{5}', '', 1, {6}, {7}, {8}, {9}, {10}, {11}, {12}, 'Deutschland')",
				dtDate, iWorkType, sBegin, sEnd, sBreak, sDescription, iVacation, bExpenses ? 3 : 1, iProject, bExpenses ? 1 : 0, iHotel,
				bOvertime ? 1 : 0, cCalculations.CalcWorkHours(sBegin, sEnd, sBreak).ToString(System.Globalization.CultureInfo.InvariantCulture)));
			return Convert.ToInt32(Scalar("SELECT MAX(EntryID) FROM Entries"));
		}

		/// <summary>
		/// Runs act on the next window whose title starts with sTitle as soon as it shows (a message
		/// box or a dialog the code opens itself), so a path through a modal window can run here.
		/// </summary>
		protected static void OnNextWindow(string sTitle, Action<Form> act)
		{
			Timer oTimer = new Timer();
			oTimer.Interval = 100;
			oTimer.Tick += delegate
			{
				foreach (Form oForm in Application.OpenForms)
				{
					if (oForm.Visible && oForm.Text.StartsWith(sTitle))
					{
						oTimer.Stop();
						oTimer.Dispose();
						act(oForm);
						return;
					}
				}
			};
			oTimer.Start();
		}

		/// <summary>Closes the next message box with this title, as the user's OK would.</summary>
		protected static void CloseNextMessageBox(string sTitle)
		{
			OnNextWindow(sTitle, delegate(Form oForm) { oForm.Close(); });
		}

		protected static T Get<T>(object oTarget, string sField)
		{
			return (T)oTarget.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(oTarget);
		}

		/// <summary>Calls a form's own (private) handler, as its control would.</summary>
		protected static object Call(object oTarget, string sMethod, params object[] arArgs)
		{
			return oTarget.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(oTarget, arArgs);
		}
	}
}
