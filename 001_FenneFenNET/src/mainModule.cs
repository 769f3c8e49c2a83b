/*
 * Holds the values shared by all windows. Main reads the last used employee, opens the database
 * connection and finds plug-ins before running frmMain. It closes the plug-ins only after that
 * window ends.
 */
using System;
using System.Windows.Forms;

namespace FenneFen.NET
{
	/// <summary>
	/// Start der Anwendung und die von allen Fenstern geteilten Werte.
	/// </summary>
	public sealed class mainModule
	{
		private mainModule()
		{
		}

		public static cDBConnection m_oDB = null;
		public static DateTime m_dtActSelectedYear = DateTime.Now;
		public static int m_iLastUsedEmployeeID = 0;
		public static double m_dOvertime = 0;

		[STAThread]
		static void Main()
		{
			m_iLastUsedEmployeeID = Global.GlobalCfg.LastUsedEmployeeID;
			m_oDB = new cDBConnection();
			Global.Plugins.Host.FindPlugins();
			Application.Run(new frmMain());
			Global.Plugins.Host.ClosePlugins();
		}
	}
}
