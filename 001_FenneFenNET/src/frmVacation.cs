/*
 * Asks for a date range and the extent of vacation, and passes both to
 * cCalculations.ReportVacation. The checked radio button becomes a code from 1 to 3, and both
 * dates lose their time of day first. If the call returns false, an error box is shown and the
 * dialog stays open. On success it closes. The cancel button closes it through DialogResult.Cancel
 * without calling anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenneFen.NET
{
	/// <summary>
	/// Dialog zum Eintragen von Urlaub für einen Zeitraum: ganzer Tag, halber Tag vormittags oder
	/// nachmittags (VacationID 1, 2, 3).
	/// </summary>
	public class frmVacation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtFrom;
		private System.Windows.Forms.DateTimePicker dtTo;
		private System.Windows.Forms.GroupBox grpVacationType;
		private System.Windows.Forms.RadioButton rdiFullDay;
		private System.Windows.Forms.RadioButton rdiHalfDayMorning;
		private System.Windows.Forms.RadioButton rdiHalfDayAfternoon;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmVacation()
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dtFrom = new System.Windows.Forms.DateTimePicker();
			this.dtTo = new System.Windows.Forms.DateTimePicker();
			this.grpVacationType = new System.Windows.Forms.GroupBox();
			this.rdiFullDay = new System.Windows.Forms.RadioButton();
			this.rdiHalfDayMorning = new System.Windows.Forms.RadioButton();
			this.rdiHalfDayAfternoon = new System.Windows.Forms.RadioButton();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpVacationType.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Geben Sie hier den Zeitraum an, für den Sie Urlaub eintragen möchten. Ein halber " +
				"Tag wird nur am ersten Tag eingetragen.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Von";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "Bis";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtFrom
			// 
			this.dtFrom.Location = new System.Drawing.Point(56, 48);
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size(192, 20);
			this.dtFrom.TabIndex = 2;
			// 
			// dtTo
			// 
			this.dtTo.Location = new System.Drawing.Point(56, 80);
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size(192, 20);
			this.dtTo.TabIndex = 4;
			// 
			// grpVacationType
			// 
			this.grpVacationType.Controls.Add(this.rdiFullDay);
			this.grpVacationType.Controls.Add(this.rdiHalfDayMorning);
			this.grpVacationType.Controls.Add(this.rdiHalfDayAfternoon);
			this.grpVacationType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpVacationType.Location = new System.Drawing.Point(8, 112);
			this.grpVacationType.Name = "grpVacationType";
			this.grpVacationType.Size = new System.Drawing.Size(344, 104);
			this.grpVacationType.TabIndex = 5;
			this.grpVacationType.TabStop = false;
			this.grpVacationType.Text = "Umfang";
			// 
			// rdiFullDay
			// 
			this.rdiFullDay.Checked = true;
			this.rdiFullDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiFullDay.Location = new System.Drawing.Point(16, 16);
			this.rdiFullDay.Name = "rdiFullDay";
			this.rdiFullDay.Size = new System.Drawing.Size(200, 24);
			this.rdiFullDay.TabIndex = 0;
			this.rdiFullDay.TabStop = true;
			this.rdiFullDay.Text = "Ganzer Tag";
			// 
			// rdiHalfDayMorning
			// 
			this.rdiHalfDayMorning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiHalfDayMorning.Location = new System.Drawing.Point(16, 44);
			this.rdiHalfDayMorning.Name = "rdiHalfDayMorning";
			this.rdiHalfDayMorning.Size = new System.Drawing.Size(200, 24);
			this.rdiHalfDayMorning.TabIndex = 1;
			this.rdiHalfDayMorning.Text = "Halber Tag (Vormittag)";
			// 
			// rdiHalfDayAfternoon
			// 
			this.rdiHalfDayAfternoon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiHalfDayAfternoon.Location = new System.Drawing.Point(16, 72);
			this.rdiHalfDayAfternoon.Name = "rdiHalfDayAfternoon";
			this.rdiHalfDayAfternoon.Size = new System.Drawing.Size(200, 24);
			this.rdiHalfDayAfternoon.TabIndex = 2;
			this.rdiHalfDayAfternoon.Text = "Halber Tag (Nachmittag)";
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(256, 232);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(96, 23);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Eintragen";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(8, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmVacation
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(362, 266);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.grpVacationType);
			this.Controls.Add(this.dtTo);
			this.Controls.Add(this.dtFrom);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmVacation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Urlaub eintragen";
			this.grpVacationType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Codes of FenneFenEntry.VacationID: 1 ganzer Tag, 2 vormittags, 3 nachmittags.
			int iVacationID = 1;
			// Full day is the default, and the radios share one group box, so at most one is
			// checked. With the afternoon option checked, the morning test fails and the code
			// becomes 3.
			if (this.rdiHalfDayMorning.Checked)
				iVacationID = 2;
			else if (this.rdiHalfDayAfternoon.Checked)
				iVacationID = 3;

			// Date keeps only the calendar day, so a picker value of 14:30 on a given day is
			// passed as 00:00 of that day.
			if (!cCalculations.ReportVacation(this.dtFrom.Value.Date, this.dtTo.Value.Date, iVacationID))
			{
				MessageBox.Show("Der Urlaub konnte nicht eingetragen werden.", "Urlaub eintragen",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// Returning keeps the dialog open with the user's input so the entry can be tried
				// again.
				return;
			}
			this.Close();
		}
	}
}
