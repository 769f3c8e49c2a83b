/*
 * Lets the user record overtime hours they have taken, for a chosen date and with an optional
 * note. On load, the form reads the overtime still available in the year selected in mainModule
 * and fills it into the label's placeholder. Saving checks the requested hours against that figure
 * before passing the booking to mainModule.m_oDB and closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenneFen.NET.HelperClasses;

namespace FenneFen.NET.Forms
{
	public class frmOverHours : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.NumericUpDown numWeeklyWorkHours;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtDate;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtOvertimeReason;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblOvertimeRemaining;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Available hours, set in frmOverHours_Load and used as the upper limit in btnSave_Click.
		/// </summary>
		private double m_dOvertimeRemaining = 0;

		public frmOverHours()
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
			this.label2 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.numWeeklyWorkHours = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtOvertimeReason = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblOvertimeRemaining = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numWeeklyWorkHours)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wieviel Überstunden wollen Sie abbauen?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Wann?";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(328, 88);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(64, 23);
			this.label26.TabIndex = 5;
			this.label26.Text = "Stunden";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numWeeklyWorkHours
			// 
			this.numWeeklyWorkHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.numWeeklyWorkHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numWeeklyWorkHours.DecimalPlaces = 1;
			this.numWeeklyWorkHours.Increment = new System.Decimal(new int[] {
																				 5,
																				 0,
																				 0,
																				 65536});
			this.numWeeklyWorkHours.Location = new System.Drawing.Point(248, 88);
			this.numWeeklyWorkHours.Name = "numWeeklyWorkHours";
			this.numWeeklyWorkHours.Size = new System.Drawing.Size(72, 20);
			this.numWeeklyWorkHours.TabIndex = 4;
			this.numWeeklyWorkHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numWeeklyWorkHours.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(464, 32);
			this.label3.TabIndex = 6;
			this.label3.Text = "Dieses Formular ermöglicht Ihnen den Abbau von aufgelaufenen Überstunden. Bereits " +
				"abgebaute Überstunden können Sie in einem anderen Formular einsehen.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dtDate
			// 
			this.dtDate.Location = new System.Drawing.Point(248, 128);
			this.dtDate.Name = "dtDate";
			this.dtDate.TabIndex = 7;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(368, 232);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(96, 23);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Speichern";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(16, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Abbrechen";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(224, 32);
			this.label4.TabIndex = 10;
			this.label4.Text = "Grund / Notiz (optional)?";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtOvertimeReason
			// 
			this.txtOvertimeReason.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOvertimeReason.Location = new System.Drawing.Point(248, 168);
			this.txtOvertimeReason.Multiline = true;
			this.txtOvertimeReason.Name = "txtOvertimeReason";
			this.txtOvertimeReason.Size = new System.Drawing.Size(200, 48);
			this.txtOvertimeReason.TabIndex = 11;
			this.txtOvertimeReason.Text = "";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(232, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Zur Verfügung stehende Überstunden: ";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOvertimeRemaining
			// 
			this.lblOvertimeRemaining.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOvertimeRemaining.Location = new System.Drawing.Point(248, 56);
			this.lblOvertimeRemaining.Name = "lblOvertimeRemaining";
			this.lblOvertimeRemaining.Size = new System.Drawing.Size(83, 16);
			this.lblOvertimeRemaining.TabIndex = 13;
			this.lblOvertimeRemaining.Text = "XXXX Stunden";
			// 
			// frmOverHours
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(482, 272);
			this.Controls.Add(this.lblOvertimeRemaining);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtOvertimeReason);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.dtDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.numWeeklyWorkHours);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmOverHours";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Überstunden-Abbau";
			this.Load += new System.EventHandler(this.frmOverHours_Load);
			((System.ComponentModel.ISupportInitialize)(this.numWeeklyWorkHours)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Equal amounts pass, so the whole balance can be taken: with 10.5 available, 10.5
				// is saved and 11 is refused.
				if (Convert.ToDouble(this.numWeeklyWorkHours.Value) > this.m_dOvertimeRemaining)
				{
					MessageBox.Show("Sie können nicht mehr Stunden abbauen, als Sie besitzen!", "Fehlerhafte Eingabe",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// Returning here leaves the form open so the amount can be corrected.
					return;
				}

				mainModule.m_oDB.InsertTakenOvertime(this.dtDate.Value, this.txtOvertimeReason.Text, 
					Convert.ToDouble(this.numWeeklyWorkHours.Value));
				// The form closes only after the insert returns without an exception.
				this.Close();
			}
			catch (Exception ex)
			{
				// Any failure, including one from the insert, keeps the form open so the user can
				// try again.
				MessageBox.Show("Während dem Eintragen der Überstunden in die DB trat ein Fehler auf. Bitte versuchen Sie es erneut.\r\n" +
					"Fehlermeldung: " + ex.Message);
			}
		}

		private void frmOverHours_Load(object sender, System.EventArgs e)
		{
			this.m_dOvertimeRemaining = cCalculations.GetRemainingOvertimeOfYear(mainModule.m_dtActSelectedYear);
			// The label text from InitializeComponent holds XXXX, which is replaced by the balance
			// formatted in the current culture.
			this.lblOvertimeRemaining.Text = this.lblOvertimeRemaining.Text.Replace("XXXX", m_dOvertimeRemaining.ToString());
		}
	}
}
