/*
 * Shows today's remaining vacation, overtime hours and entries, all fetched through the owning
 * plug-in's IPluginHost. The data is reloaded every time the window becomes visible, so one reused
 * instance always shows fresh values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenneFen.NET.DataTypes;
using FenneFen.NET.PluginInterface;

namespace FenneFen.NET.ExamplePlugin
{
	// Hauptfenster des Beispiel-Plugins, im Code aufgebaut (ohne Designer).
	internal class frmExample : Form
	{
		/// <summary>
		/// Host is read from the plug-in on each fill rather than stored here, so a host assigned
		/// after construction is still used.
		/// </summary>
		private IPlugin m_oPlugin;
		private Label m_lblVacation = new Label();
		private Label m_lblOvertime = new Label();
		private Label m_lblToday = new Label();
		private ListBox m_lstEntries = new ListBox();

		public frmExample(IPlugin oPlugin)
		{
			m_oPlugin = oPlugin;
			this.Text = oPlugin.Name;
			this.ClientSize = new Size(460, 280);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;

			m_lblVacation.SetBounds(12, 12, 436, 20);
			m_lblOvertime.SetBounds(12, 36, 436, 20);
			m_lblToday.SetBounds(12, 66, 436, 20);
			m_lblToday.Text = "Einträge von heute:";
			m_lstEntries.SetBounds(12, 88, 436, 180);
			this.Controls.AddRange(new Control[] { m_lblVacation, m_lblOvertime, m_lblToday, m_lstEntries });
		}

		// Mit ShowDialog gezeigt, wird das Fenster beim Schließen nur versteckt: bei jedem Anzeigen neu laden.
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Hiding also raises this event, with Visible false, so only showing triggers a
			// reload.
			if (this.Visible)
				FillData();
		}

		private void FillData()
		{
			IPluginHost oHost = m_oPlugin.Host;
			DateTime dtToday = DateTime.Today;
			// Without this, rows from earlier showings would pile up.
			m_lstEntries.Items.Clear();

			// The format "0.##" gives at most two decimals and no trailing zeros, so 12.5 prints
			// as 12.5 and 3.0 prints as 3.
			m_lblVacation.Text = "Resturlaub " + dtToday.Year + ": "
				+ oHost.GetRemainingVacation(dtToday, m_oPlugin).ToString("0.##") + " Tage";
			m_lblOvertime.Text = "Arbeitszeitkonto " + dtToday.Year + ": "
				+ oHost.GetOvertimeHours(dtToday, m_oPlugin).ToString("0.##") + " Stunden";

			// Endtag exklusiv, beide Tage 00:00 Uhr: heute bis morgen. Bei Fehlern liefert der Host null.
			FenneFenEntryCollection colEntries = oHost.GetEntries(dtToday, dtToday.AddDays(1), m_oPlugin);
			// With an empty collection, the loop and the count test below run unchanged, so a
			// failed query shows the no-entries line.
			if (colEntries == null)
				colEntries = new FenneFenEntryCollection();

			foreach (FenneFenEntry oEntry in colEntries)
				m_lstEntries.Items.Add(oEntry.WorkBegin + " – " + oEntry.WorkEnd + "   "
					+ oEntry.ProjectName + "   " + oEntry.Description);
			if (colEntries.Count == 0)
				m_lstEntries.Items.Add("Keine Einträge für heute.");
		}
	}
}
