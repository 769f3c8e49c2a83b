/*
 * Checks the calls a plug-in can make through the host, passing an ExamplePlugin instance as the
 * caller, by their effect on the StoreTest database. Then it tests the library pieces: plug-in
 * discovery and unloading through the static Plugins host, the config editor on a generated
 * temporary file, entry text properties, collection type checks and the distinct-row helpers.
 * Tests that load plug-ins unload them in finally, because the host and its collection are static
 * and shared between tests.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FenneFen.NET.DataTypes;
using FenneFen.NET.Global;
using FenneFen.NET.HelperClasses.DataHelper;
using FenneFen.NET.PluginInterface;
using Xunit;
using ConfigEditor = cAppConfigEditor.cAppConfigEditor;

namespace FenneFen.NET.Tests
{
	/// <summary>Calls the program offers to plug-ins through its host.</summary>
	public class PluginHostTests : StoreTest
	{
		/// <summary>
		/// A single plug-in instance serves as the caller for every host call in the class. It is
		/// not loaded through FindPlugins.
		/// </summary>
		private readonly IPlugin m_oPlugin = new FenneFen.NET.ExamplePlugin.ExamplePlugin();

		[Fact]
		public void Job26_WriteEntryStoresTheEntry()
		{
			FenneFenEntry e = new FenneFenEntry();
			e.Date = new DateTime(2026, 3, 11);
			e.WorkTypeID = 1; e.ProjectID = 1; e.FulfilmentPlaceID = 1; e.EmployeeID = 1;
			// Hours is set directly, and the query below matches it, so it is stored as given.
			e.WorkBegin = "08:00"; e.WorkEnd = "12:00"; e.Break = "00:30"; e.Hours = 3.5;
			e.Description = "Vom Plugin"; e.Country = "Deutschland";

			Assert.True(Plugins.Host.WriteEntry(e, m_oPlugin));
			Assert.Equal("Vom Plugin", Scalar("SELECT Description FROM Entries WHERE EntryDate='2026-03-11' AND WorkBegin='08:00' AND WorkEnd='12:00' AND Hours=3.5"));
		}

		[Fact]
		public void Job27_GetEntriesReturnsTheDaysBeforeTheEndDay()
		{
			// The third entry lies on the end day, which GetEntries leaves out, so two entries
			// come back.
			AddEntry(new DateTime(2026, 3, 10), "08:00", "12:30", "00:30", sDescription: "Dienstag");
			AddEntry(new DateTime(2026, 3, 11), "09:00", "13:00", "00:00", iVacation: 2, sDescription: "Mittwoch");
			AddEntry(new DateTime(2026, 3, 12), "08:00", "10:00", "00:00", sDescription: "Donnerstag");

			FenneFenEntryCollection col = Plugins.Host.GetEntries(new DateTime(2026, 3, 10), new DateTime(2026, 3, 12), m_oPlugin);

			Assert.Equal(2, col.Count);
			Assert.Equal("Dienstag", col[0].Description);
			// 4.5 h less the 0.5 h break. ProjectName is the default project's name.
			Assert.Equal(4, col[0].Hours);
			Assert.Equal("Urlaub", col[0].ProjectName);
			Assert.Equal("Mittwoch", col[1].Description);
			Assert.Equal("09:00", col[1].WorkBegin);
			Assert.Equal("1/2 Tag", col[1].VacationAsString);
		}

		[Fact]
		public void Job28_InsertVacationBooksWorkdaysOnly()
		{
			// Friday to Monday: the weekend is skipped.
			Assert.True(Plugins.Host.InsertVacation(new DateTime(2026, 3, 13), new DateTime(2026, 3, 16), 1, m_oPlugin));

			// Two rows, one on each workday, each described as a full vacation day.
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM Entries WHERE Vacation=1 AND Description='Ganzer Tag Urlaub'"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM Entries WHERE EntryDate='2026-03-13'"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM Entries WHERE EntryDate='2026-03-16'"));
		}

		[Fact]
		public void Job29_GetRemainingVacationSubtractsFullAndHalfDays()
		{
			Exec("INSERT INTO Vacation ([Year], Days, EmployeeID) VALUES (2026, 30, 1)");
			// Begin equals end, so these rows carry no hours, only the vacation kind.
			AddEntry(new DateTime(2026, 3, 9), "08:00", "08:00", "00:00", iVacation: 1);
			AddEntry(new DateTime(2026, 3, 10), "08:00", "08:00", "00:00", iVacation: 2);
			AddEntry(new DateTime(2026, 3, 11), "08:00", "08:00", "00:00", iVacation: 3);
			AddEntry(new DateTime(2025, 12, 1), "08:00", "08:00", "00:00", iVacation: 1);

			// 30 days less one full day and two halves (1 + 0.5 + 0.5 = 2) gives 28. The
			// prior-year day does not count.
			Assert.Equal(28, Plugins.Host.GetRemainingVacation(new DateTime(2026, 6, 1), m_oPlugin));
		}

		[Fact]
		public void Job30_ReduceOvertimeStoresTakenHours()
		{
			Assert.True(Plugins.Host.ReduceOvertime(new DateTime(2026, 3, 11), "Arzt", 2.5, m_oPlugin));
			Assert.Equal(2.5, Scalar("SELECT OvertimeHours FROM OvertimesTaken WHERE OvertimeDate='2026-03-11' AND OvertimeReason='Arzt' AND EmployeeID=1"));
		}

		[Fact]
		public void TakenOvertimeOverloadWithHoursFirstStoresTheRowAndDeleteOvertimeRemovesIt()
		{
			// This overload takes the hours before the reason, and the row is stored for employee
			// 1.
			Assert.True(mainModule.m_oDB.InsertTakenOvertime(new DateTime(2026, 3, 12), 1.5, "Behörde"));
			Assert.Equal(1.5, Scalar("SELECT OvertimeHours FROM OvertimesTaken WHERE OvertimeDate='2026-03-12' AND OvertimeReason='Behörde' AND EmployeeID=1"));
			// The ID is read back from the only row, so DeleteOvertime gets an existing key.
			Assert.True(mainModule.m_oDB.DeleteOvertime(Convert.ToInt32(Scalar("SELECT OvertimeID FROM OvertimesTaken"))));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM OvertimesTaken"));
		}

		[Fact]
		public void Job31_GetOvertimeHoursAddsLastYearSubtractsTakenAndStoresUnderThatYear()
		{
			Exec("INSERT INTO OvertimesPerYear (OvertimeYear, OvertimeHours, EmployeeID) VALUES (2024, 10, 1)");
			Exec("INSERT INTO OvertimesPerYear (OvertimeYear, OvertimeHours, EmployeeID) VALUES (2026, 7, 1)");
			AddEntry(new DateTime(2025, 5, 5), "08:00", "12:30", "00:30", bOvertime: true);
			// 8.5 h without the overtime flag does not count, and the flagged entry of the
			// following year lies outside the asked year.
			AddEntry(new DateTime(2025, 5, 6), "08:00", "17:00", "00:30");
			AddEntry(new DateTime(2026, 3, 11), "08:00", "12:00", "00:00", bOvertime: true);
			Exec("INSERT INTO OvertimesTaken (OvertimeDate, OvertimeReason, OvertimeHours, EmployeeID) VALUES ('2025-07-01', 'frei', 1.5, 1)");

			// 4 h overtime + 10 h carried from 2024 - 1.5 h taken; the selected year is 2026.
			Assert.Equal(12.5, Plugins.Host.GetOvertimeHours(new DateTime(2025, 6, 1), m_oPlugin));
			// The result is stored under the asked year, while the following year's row keeps its
			// 7.
			Assert.Equal(12.5, Scalar("SELECT OvertimeHours FROM OvertimesPerYear WHERE OvertimeYear=2025"));
			Assert.Equal(7.0, Scalar("SELECT OvertimeHours FROM OvertimesPerYear WHERE OvertimeYear=2026"));
		}
	}

	/// <summary>Library parts: plug-in loading, config editor, entry types, data helpers.</summary>
	public class LibraryTests : StoreTest
	{
		/// <summary>
		/// The example plug-in built beside the test assembly, copied under other names into the
		/// folders the tests create.
		/// </summary>
		private static readonly string s_sExampleDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.NET.ExamplePlugin.dll");

		[Fact]
		public void Job32_FindPluginsLoadsTheFolderAndClosePluginsDisposesThem()
		{
			string sDir = Path.Combine(m_sFolder, "PlugIns");
			Directory.CreateDirectory(sDir);
			string sDll = Path.Combine(sDir, "Beispiel.dll");
			File.Copy(s_sExampleDll, sDll);
			// A text file and a .dll that is not an assembly sit beside the plug-in; FindPlugins
			// skips both, leaving one entry.
			File.WriteAllText(Path.Combine(sDir, "Liesmich.txt"), "kein Plugin");
			File.WriteAllText(Path.Combine(sDir, "Nativ.dll"), "keine Assembly");
			PluginServices oHost = Plugins.Host;
			try
			{
				oHost.FindPlugins(sDir);

				AvailablePlugins col = oHost.AvailablePlugins;
				Assert.Single(col);
				// Find accepts the plug-in's name, its full path or its file name. An unknown name
				// gives null, and so does an empty GUID.
				AvailablePlugin p = col.Find("Beispiel-Plugin");
				Assert.Same(oHost, p.Instance.Host);
				Assert.Same(p, col.Find(sDll));
				Assert.Same(p, col.Find("Beispiel.dll"));
				Assert.Null(col.Find("Fehlt.dll"));
				Assert.Same(p, col.FindByGUID(new Guid("e17d6745-0bfd-4d4b-a7f5-757626d84ca1")));
				Assert.Null(col.FindByGUID(Guid.Empty));

				// The clone is a separate collection holding the same plug-in objects, so removing
				// from it leaves the original with one.
				AvailablePlugins clone = col.Clone();
				Assert.Same(p, clone.Find("Beispiel-Plugin"));
				clone.Remove(p);
				Assert.Empty(clone);
				Assert.Single(col);

				// Taken before closing, since ClosePlugins sets Instance to null and disposes this
				// form.
				Form frm = p.Instance.MainInterface;
				oHost.ClosePlugins();
				Assert.True(frm.IsDisposed);
				Assert.Null(p.Instance);
				Assert.Empty(col);
			}
			finally { oHost.ClosePlugins(); }
		}

		[Fact]
		public void Job32_LoadPluginsResolvesNamesInPlugInsFolderAndRenamesAClash()
		{
			// LoadPlugins resolves bare names in the PlugIns folder under the base directory, so
			// the test builds that folder fresh and deletes it afterwards.
			string sDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns");
			if (Directory.Exists(sDir))
				Directory.Delete(sDir, true);
			Directory.CreateDirectory(sDir);
			File.Copy(s_sExampleDll, Path.Combine(sDir, "A.dll"));
			File.Copy(s_sExampleDll, Path.Combine(sDir, "B.dll"));
			try
			{
				// The empty part between the semicolons is skipped. Both files hold the same
				// plug-in, so the second is renamed with a "2" suffix.
				Plugins.Host.LoadPlugins("A.dll;;B.dll");

				Assert.Equal(2, Plugins.AvailablePlugins.Count);
				Assert.Equal("Beispiel-Plugin", Plugins.AvailablePlugins.Find("A.dll").Instance.Name);
				Assert.Equal("Beispiel-Plugin2", Plugins.AvailablePlugins.Find("B.dll").Instance.Name);
			}
			finally
			{
				Plugins.Host.ClosePlugins();
				Directory.Delete(sDir, true);
			}
		}

		/// <summary>
		/// Path of the file Editor wrote last, so a test can clear its attributes once the editor
		/// is disposed.
		/// </summary>
		private string m_sConfig;

		/// <summary>An editor on a temporary copy of a config file.</summary>
		private ConfigEditor Editor()
		{
			m_sConfig = Path.Combine(m_sFolder, "Test.exe.config");
			// The fixture holds one app setting, one diagnostics switch, three remoting clients
			// (the last without a type attribute) and one channel.
			File.WriteAllText(m_sConfig, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" +
				"<appSettings><add key=\"DBPath\" value=\"C:\\Daten\" /></appSettings>" +
				"<system.diagnostics><switches><add name=\"TraceMain\" value=\"0\" /></switches></system.diagnostics>" +
				"<system.runtime.remoting><application>" +
				"<client displayName=\"Server\" type=\"FenneFen.Server, FenneFen\" url=\"tcp://localhost:8080\">" +
				"<wellknown type=\"FenneFen.IServer, FenneFen\" url=\"tcp://localhost:8080/Server.rem\" /></client>" +
				"<client displayName=\"Zweit\" type=\"FenneFen.Zweit, FenneFen\" url=\"tcp://zweit\">" +
				"<wellknown type=\"FenneFen.IZweit, FenneFen\" url=\"tcp://zweit/Zweit.rem\" /></client>" +
				"<client displayName=\"Ohne\" url=\"tcp://ohne\"><wellknown type=\"FenneFen.IOhne, FenneFen\" url=\"tcp://ohne/Ohne.rem\" /></client>" +
				"<channels><channel ref=\"tcp\" port=\"8080\" machineName=\"localhost\" /></channels>" +
				"</application></system.runtime.remoting></configuration>");
			return new ConfigEditor(m_sConfig);
		}

		[Fact]
		public void Job33_AppSettingsReadCreateChangeDelete()
		{
			using (ConfigEditor ed = Editor())
			{
				// A default is only used for a missing key; an existing value wins.
				Assert.Equal(@"C:\Daten", ed.getAppValueByKey("DBPath", "x"));
				// Asking for a missing key with a default writes that key into the file at once.
				Assert.Equal("5", ed.getAppValueByKey("Neu", "5"));
				Assert.Contains("key=\"Neu\" value=\"5\"", File.ReadAllText(m_sConfig));

				ed.createAppKey("Zweiter", "a");
				// createAppKey on an existing key overwrites its value.
				ed.createAppKey("DBPath", @"D:\");
				Assert.Equal("a", ed.getAppValueByKey("Zweiter"));
				Assert.Equal(@"D:\", ed.getAppValueByKey("DBPath"));

				ed.setAppValueByKey("Zweiter", "b");
				Assert.Equal("b", ed.getAppValueByKey("Zweiter"));
				// For a missing key, setAppValueByKey and deleteAppKey throw a plain Exception,
				// and the delete message says "not found".
				Assert.Throws<Exception>(() => ed.setAppValueByKey("Fehlt", "x"));

				ed.deleteAppKey("Zweiter");
				Assert.Equal("weg", ed.getAppValueByKey("Zweiter", "weg"));
				Assert.Contains("not found", Assert.Throws<Exception>(() => ed.deleteAppKey("Fehlt")).Message);
			}
			// Cleared so the file stays writable for later steps, since the asserts below show
			// that a saved config is left read-only.
			File.SetAttributes(m_sConfig, FileAttributes.Normal);
			// a missing file is created from the template and can be saved
			string sNew = Path.Combine(m_sFolder, "Neu.exe.config");
			// No file exists at this path: the editor creates it from its template, and save
			// leaves it read-only.
			using (ConfigEditor ed = new ConfigEditor(sNew))
			{
				Assert.Equal("5", ed.getAppValueByKey("Neu", "5"));
				ed.setAppValueByKey("Neu", "6");
				ed.save();
			}
			Assert.Contains("key=\"Neu\" value=\"6\"", File.ReadAllText(sNew));
			Assert.True((File.GetAttributes(sNew) & FileAttributes.ReadOnly) != 0);
			File.SetAttributes(sNew, FileAttributes.Normal);
		}

		[Fact]
		public void Job33_DiagnosticsSwitchesReadCreateChange()
		{
			using (ConfigEditor ed = Editor())
			{
				Assert.Equal("0", ed.getDiagSwitchValueByName("TraceMain"));
				// A missing switch reads as null, without an exception.
				Assert.Null(ed.getDiagSwitchValueByName("Fehlt"));

				ed.createDiagSwitchName("TraceExport", "4");
				Assert.Equal("4", ed.getDiagSwitchValueByName("TraceExport"));
				// Creating an existing switch name updates its value.
				ed.createDiagSwitchName("TraceExport", "1");
				Assert.Equal("1", ed.getDiagSwitchValueByName("TraceExport"));

				ed.setDiagSwitchValueByName("TraceMain", "3");
				Assert.Equal("3", ed.getDiagSwitchValueByName("TraceMain"));
				Assert.Throws<Exception>(() => ed.setDiagSwitchValueByName("Fehlt", "1"));
			}
			File.SetAttributes(m_sConfig, FileAttributes.Normal);
			// the first switch of an empty section
			File.WriteAllText(m_sConfig, "<configuration><system.diagnostics><switches /></system.diagnostics></configuration>");
			using (ConfigEditor ed = new ConfigEditor(m_sConfig))
			{
				ed.createDiagSwitchName("TraceMain", "2");
				Assert.Equal("2", ed.getDiagSwitchValueByName("TraceMain"));
			}
			File.SetAttributes(m_sConfig, FileAttributes.Normal);
		}

		[Fact]
		public void Job33_RemotingClientsReadChangeCreateDelete()
		{
			const string sType = "FenneFen.IServer, FenneFen";
			using (ConfigEditor ed = Editor())
			{
				// Lookups by type and by display name ignore case. By type returns the wellknown
				// URL; by display name, the client's own URL.
				Assert.Equal("tcp://localhost:8080/Server.rem", ed.getRemotingClientURLByType(sType.ToLower()));
				Assert.Equal("tcp://localhost:8080", ed.getRemotingClientURLByDispName("server"));
				Assert.Null(ed.getRemotingClientURLByType("Fehlt"));

				ed.setRemotingClientURLByType(sType, "tcp://host2/Server.rem");
				ed.setRemotingClientURLByDispName("Server", "tcp://host2");
				Assert.Equal("tcp://host2/Server.rem", ed.getRemotingClientURLByType(sType));
				Assert.Equal("tcp://host2", ed.getRemotingClientURLByDispName("Server"));
				Assert.Throws<Exception>(() => ed.setRemotingClientURLByType("Fehlt", "tcp://x"));

				// An existing client (by its own type) is updated; a new type is added beside it.
				ed.createRemotingClientByType("Haupt", "FenneFen.Server, FenneFen", "tcp://host3");
				// The client with that type is renamed Haupt, and its client URL is set to host3.
				Assert.Equal("tcp://host3", ed.getRemotingClientURLByDispName("Haupt"));
				const string sNew = "FenneFen.Zweiter, FenneFen";
				ed.createRemotingClientByType("Zweiter", sNew, "tcp://host4");
				Assert.Equal("tcp://host4", ed.getRemotingClientURLByDispName("Zweiter"));
				Assert.Equal("tcp://host4", ed.getRemotingClientURLByType(sNew));
				// Changing the type URL to host5 leaves the client URL at host4, which the
				// reopened file shows after save.
				ed.setRemotingClientURLByType(sNew, "tcp://host5");
				Assert.Equal("tcp://host5", ed.getRemotingClientURLByType(sNew));
				ed.save();
				using (ConfigEditor oSaved = new ConfigEditor(m_sConfig))
					Assert.Equal("tcp://host4", oSaved.getRemotingClientURLByDispName("Zweiter"));

				// Deleting by type removes the whole client, so its display name no longer
				// resolves. Deleting by display name also ignores case.
				ed.deleteRemotingClientByType("FenneFen.Server, FenneFen");
				Assert.Null(ed.getRemotingClientURLByDispName("Haupt"));
				ed.deleteRemotingClientByType(sNew);
				Assert.Null(ed.getRemotingClientURLByType(sNew));
				ed.deleteRemotingClientByDispName("zweit");
				Assert.Null(ed.getRemotingClientURLByDispName("Zweit"));
			}
			File.SetAttributes(m_sConfig, FileAttributes.Normal);
		}

		[Fact]
		public void Job33_RemotingChannelGetSetAndSave()
		{
			using (ConfigEditor ed = Editor())
			{
				string sRef = null, sPort = null, sMachine = null;
				ed.getGlobalRemotingChannelData(ref sRef, ref sPort, ref sMachine);
				Assert.Equal(new[] { "tcp", "8080", "localhost" }, new[] { sRef, sPort, sMachine });

				ed.setGlobalRemotingChannelData("http", "9090", "server");
				// An empty ref is refused with an Exception; the valid set before it is what save
				// writes.
				Assert.Throws<Exception>(() => ed.setGlobalRemotingChannelData("", "9090", "server"));
				ed.save();
			}
			string sText = File.ReadAllText(m_sConfig);
			Assert.Contains("<channel ref=\"http\" port=\"9090\" machineName=\"server\" />", sText);
			// Saving leaves the file read-only.
			Assert.True((File.GetAttributes(m_sConfig) & FileAttributes.ReadOnly) != 0);
			File.SetAttributes(m_sConfig, FileAttributes.Normal);
			// a channel without machineName
			File.WriteAllText(m_sConfig, "<configuration><system.runtime.remoting><application><channels><channel ref=\"tcp\" port=\"8080\" />" +
				"</channels></application></system.runtime.remoting></configuration>");
			using (ConfigEditor ed = new ConfigEditor(m_sConfig))
			{
				string sRef = null, sPort = null, sMachine = null;
				// On a channel without machineName, set changes ref and port but adds no
				// machineName, which still reads as null.
				ed.setGlobalRemotingChannelData("http", "9090", "server");
				ed.getGlobalRemotingChannelData(ref sRef, ref sPort, ref sMachine);
				Assert.Equal(new[] { "http", "9090", null }, new[] { sRef, sPort, sMachine });
			}
		}

		[Theory]
		[InlineData(1, "1 Tag", "Ganzer Tag Urlaub")]
		[InlineData(2, "1/2 Tag", "Halber Tag Urlaub (Vormittag)")]
		[InlineData(3, "1/2 Tag", "Halber Tag Urlaub (Nachmittag)")]
		[InlineData(0, "Nein", "Kein Urlaub")]
		[InlineData(7, "Nein", "Kein Urlaub")]
		public void Job34_VacationTextsFollowTheID(int iVacation, string sShort, string sLong)
		{
			FenneFenEntry e = new FenneFenEntry();
			// Set to 1 first, so each case shows the texts follow the last assignment. IDs outside
			// 1 to 3 read as no vacation.
			e.VacationID = 1;
			e.VacationID = iVacation;
			Assert.Equal(sShort, e.VacationAsString);
			Assert.Equal(sLong, e.VacationAsLongString);
		}

		[Fact]
		public void Job34_HotelTextQuotesAndEntriesOnlyCollection()
		{
			FenneFenEntry e = new FenneFenEntry();
			// HotelID 1 gives "mF", 2 or any other non-zero ID gives "oF", and zero gives "Nein".
			e.HotelID = 1;
			Assert.Equal("Ja, mF", e.Hotel);
			e.HotelID = 2;
			Assert.Equal("Ja, oF", e.Hotel);
			e.HotelID = 5;
			Assert.Equal("Ja, oF", e.Hotel);
			e.HotelID = 0;
			Assert.Equal("Nein", e.Hotel);
			// Single quotes in Description and Notes are replaced by double quotes when set.
			e.Description = "Kunde's Büro";
			e.Notes = "'a'";
			Assert.Equal("Kunde\"s Büro", e.Description);
			Assert.Equal("\"a\"", e.Notes);

			FenneFenEntryCollection col = new FenneFenEntryCollection();
			col.Add(e);
			// Through the IList interface the collection refuses a non-entry with
			// ArgumentException and keeps its one item.
			Assert.Throws<ArgumentException>(() => ((IList)col).Add("kein Eintrag"));
			Assert.Single(col);
		}

		[Fact]
		public void Job35_SelectDistinctSortsDropsDuplicatesAndKeepsOneDBNull()
		{
			DataTable src = new DataTable("Quelle");
			src.Columns.Add("Name", typeof(string));
			src.Columns.Add("Zahl", typeof(int));
			// Five rows share Zahl 3, with repeated names and two DBNulls; one more row has Zahl
			// 1.
			foreach (object o in new object[] { "b", "a", DBNull.Value, "b", DBNull.Value })
				src.Rows.Add(o, 3);
			src.Rows.Add("c", 1);

			DataSet ds = new DataSet();
			DataTable dt = new DataSetHelper(ref ds).SelectDistinct("Namen", src, "Name");
			// Rows come back sorted with DBNull first; duplicates and the second DBNull are
			// dropped, leaving four rows.
			Assert.Equal(new object[] { DBNull.Value, "a", "b", "c" }, Array.ConvertAll(dt.Select(), r => r[0]));
			// The result table is added to the helper's DataSet under the given name.
			Assert.Same(dt, ds.Tables["Namen"]);

			DataTableHelper th = new DataTableHelper();
			Assert.Equal(4, th.SelectDistinct("Namen", src, "Name").Rows.Count);
			// The overload without a table name returns rows, here the sorted distinct numbers 1
			// and 3.
			Assert.Equal(new object[] { 1, 3 }, Array.ConvertAll(th.SelectDistinct(src, "Zahl"), r => r[0]));
		}
	}
}
