/*
 * Lists each plug-in from Global.Plugins.AvailablePlugins as one row of name, version, author and
 * description, and keeps the plug-in object in the row's Tag. Selecting a row empties the
 * configuration panel and then docks in the selected plug-in's ConfigInterface control, if it
 * returns one. When the form closes, the panel is emptied again so the control is detached from
 * this form first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FenneFen.NET.DataTypes;

namespace FenneFen.NET
{
	/// <summary>
	/// Zeigt die geladenen PlugIns mit Name, Version, Autor und Beschreibung; die
	/// Konfigurationsoberfläche des gewählten PlugIns wird im Fenster angezeigt.
	/// </summary>
	public class frmPlugins : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lstPlugins;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colVersion;
		private System.Windows.Forms.ColumnHeader colAuthor;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.GroupBox grpConfig;
		private System.Windows.Forms.Panel pnlConfig;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPlugins()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstPlugins = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colVersion = new System.Windows.Forms.ColumnHeader();
			this.colAuthor = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.grpConfig = new System.Windows.Forms.GroupBox();
			this.pnlConfig = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstPlugins
			// 
			this.lstPlugins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colName,
																						 this.colVersion,
																						 this.colAuthor,
																						 this.colDescription});
			this.lstPlugins.FullRowSelect = true;
			this.lstPlugins.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstPlugins.HideSelection = false;
			this.lstPlugins.Location = new System.Drawing.Point(8, 8);
			this.lstPlugins.MultiSelect = false;
			this.lstPlugins.Name = "lstPlugins";
			this.lstPlugins.Size = new System.Drawing.Size(528, 120);
			this.lstPlugins.TabIndex = 0;
			this.lstPlugins.View = System.Windows.Forms.View.Details;
			this.lstPlugins.SelectedIndexChanged += new System.EventHandler(this.lstPlugins_SelectedIndexChanged);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 120;
			// 
			// colVersion
			// 
			this.colVersion.Text = "Version";
			this.colVersion.Width = 60;
			// 
			// colAuthor
			// 
			this.colAuthor.Text = "Autor";
			this.colAuthor.Width = 100;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Beschreibung";
			this.colDescription.Width = 240;
			// 
			// grpConfig
			// 
			this.grpConfig.Controls.Add(this.pnlConfig);
			this.grpConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpConfig.Location = new System.Drawing.Point(8, 136);
			this.grpConfig.Name = "grpConfig";
			this.grpConfig.Size = new System.Drawing.Size(528, 264);
			this.grpConfig.TabIndex = 1;
			this.grpConfig.TabStop = false;
			this.grpConfig.Text = "Konfiguration";
			// 
			// pnlConfig
			// 
			this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlConfig.Location = new System.Drawing.Point(3, 16);
			this.pnlConfig.Name = "pnlConfig";
			this.pnlConfig.Size = new System.Drawing.Size(522, 245);
			this.pnlConfig.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(440, 408);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Schließen";
			// 
			// frmPlugins
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(544, 440);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.grpConfig);
			this.Controls.Add(this.lstPlugins);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmPlugins";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PlugIn-Konfiguration";
			this.Load += new System.EventHandler(this.frmPlugins_Load);
			this.Closed += new System.EventHandler(this.frmPlugins_Closed);
			this.grpConfig.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmPlugins_Load(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate suppress repainting while rows are added and must stay
			// paired, or the list stops redrawing.
			this.lstPlugins.BeginUpdate();
			foreach (AvailablePlugin oPlugin in Global.Plugins.AvailablePlugins)
			{
				ListViewItem loi = new ListViewItem(oPlugin.Instance.Name);
				loi.SubItems.Add(oPlugin.Instance.Version);
				loi.SubItems.Add(oPlugin.Instance.Author);
				loi.SubItems.Add(oPlugin.Instance.Description);
				// The selection handler casts Tag back to AvailablePlugin, so every row added here
				// must carry one.
				loi.Tag = oPlugin;
				this.lstPlugins.Items.Add(loi);
			}
			this.lstPlugins.EndUpdate();
		}

		/// <summary>
		/// Shows the ConfigInterface of the selected plug-in, if it has one.
		/// </summary>
		private void lstPlugins_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing comes first so the previous plug-in's control disappears even when the new
			// selection has no control or nothing is selected.
			this.pnlConfig.Controls.Clear();
			// SelectedIndexChanged also fires when a row is deselected, leaving zero selected
			// items; with MultiSelect off, index 0 is otherwise the only selection.
			if (this.lstPlugins.SelectedItems.Count == 0)
				return;

			AvailablePlugin oPlugin = (AvailablePlugin)this.lstPlugins.SelectedItems[0].Tag;
			UserControl ctrlConfig = oPlugin.Instance.ConfigInterface;
			if (ctrlConfig != null)
			{
				// Fill makes the plug-in's control take the whole panel whatever size the plug-in
				// created it with.
				ctrlConfig.Dock = DockStyle.Fill;
				this.pnlConfig.Controls.Add(ctrlConfig);
			}
		}

		/// <summary>
		/// The ConfigInterface belongs to the plug-in: it is taken out of the panel so it is not
		/// disposed with this form.
		/// </summary>
		private void frmPlugins_Closed(object sender, System.EventArgs e)
		{
			this.pnlConfig.Controls.Clear();
		}
	}
}
