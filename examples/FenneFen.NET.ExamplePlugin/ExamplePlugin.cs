using System;
using System.Windows.Forms;
using FenneFen.NET.PluginInterface;

namespace FenneFen.NET.ExamplePlugin
{
	/// <summary>
	/// Kleinstes Beispiel-Plugin: zeigt, wie ein Plugin über Host die Daten des Programms erreicht.
	/// </summary>
	public class ExamplePlugin : IPlugin
	{
		private IPluginHost m_oHost = null;
		private string m_sName = "Beispiel-Plugin";
		private UserControl m_ctlConfig = null;
		private frmExample m_frmMain = null;

		public IPluginHost Host
		{
			get { return m_oHost; }
			set { m_oHost = value; }
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		public string Description { get { return "Zeigt Resturlaub, Arbeitszeitkonto und die heutigen Einträge."; } }
		public string Author { get { return "FenneFen.NET"; } }
		public string Version { get { return "1.0"; } }
		public Guid Identifier { get { return new Guid("e17d6745-0bfd-4d4b-a7f5-757626d84ca1"); } }

		// Neu erzeugt, falls ein Konfigurationsdialog das Control beim Schließen verworfen hat.
		public UserControl ConfigInterface
		{
			get
			{
				if (m_ctlConfig == null || m_ctlConfig.IsDisposed)
				{
					Label lblInfo = new Label();
					lblInfo.Dock = DockStyle.Fill;
					lblInfo.Text = "Dieses Beispiel-Plugin hat keine Einstellungen.";
					m_ctlConfig = new UserControl();
					m_ctlConfig.Controls.Add(lblInfo);
				}
				return m_ctlConfig;
			}
		}

		// Der Host liest dies pro Menüklick zweimal (StartPosition, ShowDialog): daher immer dasselbe
		// Fenster, das seine Daten bei jedem Anzeigen neu lädt.
		public Form MainInterface
		{
			get
			{
				if (m_frmMain == null || m_frmMain.IsDisposed)
					m_frmMain = new frmExample(this);
				return m_frmMain;
			}
		}

		// Nichts zu tun; die Fenster entstehen erst beim ersten Zugriff.
		public void Initialize() { }

		public void Dispose()
		{
			if (m_frmMain != null) m_frmMain.Dispose();
			if (m_ctlConfig != null) m_ctlConfig.Dispose();
			m_frmMain = null;
			m_ctlConfig = null;
		}
	}
}
