/*
 * Holds the application settings as static fields, read from the .config file beside the
 * executable when the class is first used and written back by WriteConfigFile. Each setting is
 * fetched by key through a cAppConfigEditor, with a literal passed next to the key, then converted
 * to int, double or bool. The expense rates are loaded once from an XML file named by one of the
 * settings and are not written back.
 */
using System;
using System.Data;
using System.IO;

namespace FenneFen.NET.Global
{
	/// <summary>
	/// Einstellungen der Anwendung; einmal aus der FenneFen.NET.exe.config gelesen und
	/// mit WriteConfigFile() dorthin zurückgeschrieben.
	/// </summary>
	public sealed class GlobalCfg
	{
		private GlobalCfg()
		{
		}

		/// <summary>
		/// Static initializers run in the order they appear, so this path and the editor below must
		/// stay above every setting; moved lower, the editor would still be null when a setting is
		/// read, and the class would fail to initialize.
		/// </summary>
		private static readonly string m_sConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.NET.exe.config");
		private static cAppConfigEditor.cAppConfigEditor m_oCfg = new cAppConfigEditor.cAppConfigEditor(m_sConfigFile);

		public static string ConnectionString		= m_oCfg.getAppValueByKey("ConnectionString", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=");
		public static string DBPath					= m_oCfg.getAppValueByKey("DBPath", ".");
		public static string DayStartHour			= m_oCfg.getAppValueByKey("DayStartHour", "08:00");
		public static string ExpensesTemplate		= m_oCfg.getAppValueByKey("ExpensesTemplate", cConstants.Common.ExpensesTemplate);
		public static string ExpensesReportPath		= m_oCfg.getAppValueByKey("ExpensesReportPath", ".");
		public static string ExpensesRates			= m_oCfg.getAppValueByKey("ExpensesRates", "Spesensaetze.xml");
		public static string ReportInvisibleCols	= m_oCfg.getAppValueByKey("ReportInvisibleCols", "");

		/// <summary>
		/// Convert.ToInt32 throws on text that is not a whole number; thrown during static
		/// initialization, it surfaces as a TypeInitializationException on first use of GlobalCfg.
		/// </summary>
		public static int LastUsedEmployeeID		= Convert.ToInt32(m_oCfg.getAppValueByKey("LastUsedEmployeeID", "1"));
		public static int WorkTypeIDforVacation		= Convert.ToInt32(m_oCfg.getAppValueByKey("WorkTypeIDforVacation", "1"));
		public static int ProjectIDforVacation		= Convert.ToInt32(m_oCfg.getAppValueByKey("ProjectIDforVacation", "1"));
		public static int HourFactor				= Convert.ToInt32(m_oCfg.getAppValueByKey("HourFactor", "4"));

		public static double WeeklyWorkHours		= Convert.ToDouble(m_oCfg.getAppValueByKey("WeeklyWorkHours", "40"));

		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any casing, and bool.ToString writes
		/// "True"/"False", so the values WriteConfigFile writes read back unchanged.
		/// </summary>
		public static bool IncSaturdayAsVacation	= Convert.ToBoolean(m_oCfg.getAppValueByKey("IncSaturdayAsVacation", "False"));
		public static bool IncSundayAsVacation		= Convert.ToBoolean(m_oCfg.getAppValueByKey("IncSundayAsVacation", "False"));
		public static bool HourFactorEnabled		= Convert.ToBoolean(m_oCfg.getAppValueByKey("HourFactorEnabled", "False"));
		public static bool AskBeforeUpdateEntry		= Convert.ToBoolean(m_oCfg.getAppValueByKey("AskBeforeUpdateEntry", "True"));
		public static bool AskBeforeDeleteEntry		= Convert.ToBoolean(m_oCfg.getAppValueByKey("AskBeforeDeleteEntry", "True"));
		public static bool DenySavingEmptyEntry		= Convert.ToBoolean(m_oCfg.getAppValueByKey("DenySavingEmptyEntry", "True"));
		public static bool ColorCodeListView		= Convert.ToBoolean(m_oCfg.getAppValueByKey("ColorCodeListView", "True"));

		/// <summary>
		/// Spesensätze je Land: eine Tabelle pro Land, deren erste Zeile Country, Formula und
		/// Breakfast hält.
		/// </summary>
		public static DataSet Countries				= ReadRates();
		/// <summary>
		/// Expenses refers to the same DataSet instance as Countries, not a copy, so a change made
		/// through either name shows in both.
		/// </summary>
		public static DataSet Expenses				= Countries;

		private static DataSet ReadRates()
		{
			DataSet ds = new DataSet();
			// ExpensesRates is already set here because the initializers run in order.
			// Path.Combine returns ExpensesRates unchanged when it is an absolute path; otherwise
			// the file is taken from the program's directory, e.g. "Spesensaetze.xml" beside the
			// .exe.
			ds.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExpensesRates));
			return ds;
		}

		public static void WriteConfigFile()
		{
			// A fresh editor over the same file replaces the one used for reading; all 19 keys are
			// set before save() writes the file.
			m_oCfg = new cAppConfigEditor.cAppConfigEditor(m_sConfigFile);
			m_oCfg.setAppValueByKey("ConnectionString", ConnectionString);
			m_oCfg.setAppValueByKey("DBPath", DBPath);
			m_oCfg.setAppValueByKey("DayStartHour", DayStartHour);
			m_oCfg.setAppValueByKey("ExpensesTemplate", ExpensesTemplate);
			m_oCfg.setAppValueByKey("ExpensesReportPath", ExpensesReportPath);
			m_oCfg.setAppValueByKey("ExpensesRates", ExpensesRates);
			m_oCfg.setAppValueByKey("ReportInvisibleCols", ReportInvisibleCols);
			m_oCfg.setAppValueByKey("LastUsedEmployeeID", LastUsedEmployeeID.ToString());
			m_oCfg.setAppValueByKey("WorkTypeIDforVacation", WorkTypeIDforVacation.ToString());
			m_oCfg.setAppValueByKey("ProjectIDforVacation", ProjectIDforVacation.ToString());
			m_oCfg.setAppValueByKey("HourFactor", HourFactor.ToString());
			m_oCfg.setAppValueByKey("WeeklyWorkHours", WeeklyWorkHours.ToString());
			m_oCfg.setAppValueByKey("IncSaturdayAsVacation", IncSaturdayAsVacation.ToString());
			m_oCfg.setAppValueByKey("IncSundayAsVacation", IncSundayAsVacation.ToString());
			m_oCfg.setAppValueByKey("HourFactorEnabled", HourFactorEnabled.ToString());
			m_oCfg.setAppValueByKey("AskBeforeUpdateEntry", AskBeforeUpdateEntry.ToString());
			m_oCfg.setAppValueByKey("AskBeforeDeleteEntry", AskBeforeDeleteEntry.ToString());
			m_oCfg.setAppValueByKey("DenySavingEmptyEntry", DenySavingEmptyEntry.ToString());
			m_oCfg.setAppValueByKey("ColorCodeListView", ColorCodeListView.ToString());
			m_oCfg.save();
		}
	}
}
