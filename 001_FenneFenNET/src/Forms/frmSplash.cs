using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace FenneFen.NET.Forms
{
	/// <summary>
	/// Borderless wait window with only a "please wait" label and no close box.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblWait;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSplash()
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

		#region Windows-Designer-Funktionen
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWait = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWait
			// 
			this.lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWait.Location = new System.Drawing.Point(0, 0);
			this.lblWait.Name = "lblWait";
			this.lblWait.Size = new System.Drawing.Size(230, 86);
			this.lblWait.TabIndex = 0;
			this.lblWait.Text = "Einen  Augenblick  bitte...";
			this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(230, 86);
			this.ControlBox = false;
			this.Controls.Add(this.lblWait);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
