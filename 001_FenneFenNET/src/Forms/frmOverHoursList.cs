/*
 * Shows, for the year held in mainModule.m_dtActSelectedYear, a read-only grid of the overtime
 * taken in that year and a line with the overtime still remaining. Everything is fetched once in
 * the Load handler, the grid rows from the shared database object and the remaining hours from
 * cCalculations.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenneFen.NET.Forms
{
	/// <summary>
	/// Übersicht über die im ausgewählten Jahr abgebauten und die noch verbleibenden Überstunden.
	/// </summary>
	public class frmOverHoursList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid dtgOvertime;
		private System.Windows.Forms.Label lblOvertimeRemaining;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOverHoursList()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dtgOvertime = new System.Windows.Forms.DataGrid();
			this.lblOvertimeRemaining = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dtgOvertime)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(464, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Abgebaute Überstunden im Jahr:";
			// 
			// dtgOvertime
			// 
			this.dtgOvertime.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dtgOvertime.CaptionVisible = false;
			this.dtgOvertime.DataMember = "";
			this.dtgOvertime.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtgOvertime.Location = new System.Drawing.Point(8, 32);
			this.dtgOvertime.Name = "dtgOvertime";
			this.dtgOvertime.ReadOnly = true;
			this.dtgOvertime.Size = new System.Drawing.Size(464, 200);
			this.dtgOvertime.TabIndex = 1;
			// 
			// lblOvertimeRemaining
			// 
			this.lblOvertimeRemaining.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOvertimeRemaining.Location = new System.Drawing.Point(8, 240);
			this.lblOvertimeRemaining.Name = "lblOvertimeRemaining";
			this.lblOvertimeRemaining.Size = new System.Drawing.Size(464, 16);
			this.lblOvertimeRemaining.TabIndex = 2;
			this.lblOvertimeRemaining.Text = "Verbleibende Überstunden:";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(376, 264);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Schließen";
			// 
			// frmOverHoursList
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(482, 296);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblOvertimeRemaining);
			this.Controls.Add(this.dtgOvertime);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmOverHoursList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Überstunden-Übersicht";
			this.Load += new System.EventHandler(this.frmOverHoursList_Load);
			((System.ComponentModel.ISupportInitialize)(this.dtgOvertime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the overtime taken from 1 January to 31 December of the selected year and the
		/// overtime that remains for that year.
		/// </summary>
		private void frmOverHoursList_Load(object sender, System.EventArgs e)
		{
			int iYear = mainModule.m_dtActSelectedYear.Year;

			// The range spans the whole calendar year with both ends at midnight: for 2005 it runs
			// from 1 Jan 2005 00:00 to 31 Dec 2005 00:00. The returned object is bound to the grid
			// as it is.
			this.dtgOvertime.DataSource = mainModule.m_oDB.ExtractTakenOvertime(
				new DateTime(iYear, 1, 1), new DateTime(iYear, 12, 31));

			double dRemaining = cCalculations.GetRemainingOvertimeOfYear(mainModule.m_dtActSelectedYear);
			this.label1.Text = "Abgebaute Überstunden im Jahr " + iYear.ToString() + ":";
			// Both labels replace their designer text with the year, e.g. "Verbleibende
			// Überstunden 2005: 12,5 Stunden"; the number uses the default ToString, so its
			// decimal separator follows the current culture.
			this.lblOvertimeRemaining.Text = "Verbleibende Überstunden " + iYear.ToString() + ": "
				+ dRemaining.ToString() + " Stunden";
		}
	}
}
