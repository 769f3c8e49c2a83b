/*
 * A dialog where the user picks a date range, sees the entries of that range from mainModule.m_oDB
 * in a read-only grid, and writes them to a CSV or Excel file. Both date pickers and the form's
 * Load event run the same GetRangeOfEntries query, so the grid follows every change to either
 * bound. The export buttons run the query again on click instead of reusing the grid's table, then
 * pass the result to cExportCSVXLS with the chosen format and file name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenneFen.NET.Forms
{
	public class frmExpCSV : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.DataGrid dtgReport;
		private System.Windows.Forms.Button btnSaveAsXLS;
		private System.Windows.Forms.Button btnSaveAsCSV;
		private System.Windows.Forms.DateTimePicker dtRepTo;
		private System.Windows.Forms.DateTimePicker dtRepFrom;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmExpCSV()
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
			// The designer components are released only on an explicit Dispose; a finalizer call
			// skips them.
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
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtRepTo = new System.Windows.Forms.DateTimePicker();
			this.dtRepFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnSaveAsXLS = new System.Windows.Forms.Button();
			this.btnSaveAsCSV = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.dtgReport = new System.Windows.Forms.DataGrid();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtgReport)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(256, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 23);
			this.label3.TabIndex = 15;
			this.label3.Text = "Bis";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 14;
			this.label2.Text = "Von";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtRepTo
			// 
			this.dtRepTo.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepTo.Location = new System.Drawing.Point(320, 64);
			this.dtRepTo.Name = "dtRepTo";
			this.dtRepTo.Size = new System.Drawing.Size(192, 20);
			this.dtRepTo.TabIndex = 13;
			this.dtRepTo.ValueChanged += new System.EventHandler(this.dtRepTo_ValueChanged);
			// 
			// dtRepFrom
			// 
			this.dtRepFrom.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepFrom.Location = new System.Drawing.Point(56, 64);
			this.dtRepFrom.Name = "dtRepFrom";
			this.dtRepFrom.Size = new System.Drawing.Size(192, 20);
			this.dtRepFrom.TabIndex = 12;
			this.dtRepFrom.ValueChanged += new System.EventHandler(this.dtRepFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 32);
			this.label1.TabIndex = 11;
			this.label1.Text = "Geben Sie hier den Zeitraum an, welchen Sie exportieren möchten.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dtRepTo);
			this.groupBox1.Controls.Add(this.dtRepFrom);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnClose);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(528, 96);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Export-Zeitraum wählen";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(272, 32);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 19;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnSaveAsXLS);
			this.groupBox2.Controls.Add(this.btnSaveAsCSV);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(544, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 96);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Speichern";
			// 
			// btnSaveAsXLS
			// 
			this.btnSaveAsXLS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveAsXLS.Location = new System.Drawing.Point(32, 64);
			this.btnSaveAsXLS.Name = "btnSaveAsXLS";
			this.btnSaveAsXLS.Size = new System.Drawing.Size(136, 24);
			this.btnSaveAsXLS.TabIndex = 1;
			this.btnSaveAsXLS.Text = "Export als XLS...";
			this.btnSaveAsXLS.Click += new System.EventHandler(this.btnSaveAsXLS_Click);
			// 
			// btnSaveAsCSV
			// 
			this.btnSaveAsCSV.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveAsCSV.Location = new System.Drawing.Point(32, 24);
			this.btnSaveAsCSV.Name = "btnSaveAsCSV";
			this.btnSaveAsCSV.Size = new System.Drawing.Size(136, 24);
			this.btnSaveAsCSV.TabIndex = 0;
			this.btnSaveAsCSV.Text = "Export als CSV...";
			this.btnSaveAsCSV.Click += new System.EventHandler(this.btnSaveAsCSV_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(0, 0);
			this.button1.Name = "button1";
			this.button1.TabIndex = 0;
			// 
			// dtgReport
			// 
			this.dtgReport.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dtgReport.CaptionVisible = false;
			this.dtgReport.DataMember = "";
			this.dtgReport.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtgReport.Location = new System.Drawing.Point(8, 112);
			this.dtgReport.Name = "dtgReport";
			this.dtgReport.ReadOnly = true;
			this.dtgReport.Size = new System.Drawing.Size(736, 336);
			this.dtgReport.TabIndex = 18;
			// 
			// frmExpCSV
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(752, 454);
			this.Controls.Add(this.dtgReport);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmExpCSV";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export als CSV- / Excel-File";
			this.Load += new System.EventHandler(this.frmExpCSV_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dtgReport)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both pickers are read, not only the one that changed, because the query needs both
		/// bounds of the range.
		/// </summary>
		private void dtRepTo_ValueChanged(object sender, System.EventArgs e)
		{
			DateTime dtStartDate = dtRepFrom.Value;
			DateTime dtEndDate = dtRepTo.Value;

			// Clears the old binding before the new table is bound.
			dtgReport.DataSource = null;
			dtgReport.DataSource = mainModule.m_oDB.GetRangeOfEntries(dtStartDate, dtEndDate);
		}

		private void dtRepFrom_ValueChanged(object sender, System.EventArgs e)
		{
			DateTime dtStartDate = dtRepFrom.Value;
			DateTime dtEndDate = dtRepTo.Value;

			dtgReport.DataSource = null;
			dtgReport.DataSource = mainModule.m_oDB.GetRangeOfEntries(dtStartDate, dtEndDate);
		}

		/// <summary>
		/// Fills the grid once with the pickers' initial values, before either picker has changed.
		/// </summary>
		private void frmExpCSV_Load(object sender, System.EventArgs e)
		{
			DateTime dtStartDate = dtRepFrom.Value;
			DateTime dtEndDate = dtRepTo.Value;

			dtgReport.DataSource = null;
			dtgReport.DataSource = mainModule.m_oDB.GetRangeOfEntries(dtStartDate, dtEndDate);
		}

		private void btnSaveAsXLS_Click(object sender, System.EventArgs e)
		{
			DateTime dtStartDate = dtRepFrom.Value;
			DateTime dtEndDate = dtRepTo.Value;

			// DefaultExt and Filter propose .xls as the file type, and RestoreDirectory puts the
			// working directory back after the dialog closes.
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt="*.xls";
			dlg.Filter="Excel-Files (*.xls)|*.xls|All Files (*.*)|*.*" ;
			dlg.FilterIndex =1 ;
			dlg.RestoreDirectory = true ;

			if(dlg.ShowDialog()==DialogResult.OK)
			{
				// If the result is OK but the file name is empty, nothing is written.
				if(dlg.FileName.Length>0)
				{
					// Any failure in the query or the export ends in a message box showing the
					// exception text, and the form stays open.
					try
					{
						System.Data.DataTable dtTable = mainModule.m_oDB.GetRangeOfEntries(dtStartDate,dtEndDate);
						int[] arrHiddenCols = new int[]{1,2,3,5,6};
						HelperClasses.cExportCSVXLS oExport = new FenneFen.NET.HelperClasses.cExportCSVXLS("Win");
						oExport.ExportDetails(dtTable,HelperClasses.cExportCSVXLS.ExportFormat.Excel,dlg.FileName);
						MessageBox.Show("Successfully exported to "+dlg.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Folgender Fehler trat während dem Export auf:\r\n "+ ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the Excel export, but with the CSV filter and ExportFormat.CSV.
		/// </summary>
		private void btnSaveAsCSV_Click(object sender, System.EventArgs e)
		{
			DateTime dtStartDate = dtRepFrom.Value;
			DateTime dtEndDate = dtRepTo.Value;

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt="*.csv";
			dlg.Filter="CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
			dlg.FilterIndex =1 ;
			dlg.RestoreDirectory = true ;

			if(dlg.ShowDialog()==DialogResult.OK)
			{
				if(dlg.FileName.Length>0)
				{
					try
					{
						System.Data.DataTable dtTable = mainModule.m_oDB.GetRangeOfEntries(dtStartDate,dtEndDate);
						int[] arrHiddenCols = new int[]{1,2,3,5,6};
						HelperClasses.cExportCSVXLS oExport = new FenneFen.NET.HelperClasses.cExportCSVXLS("Win");
						oExport.ExportDetails(dtTable,HelperClasses.cExportCSVXLS.ExportFormat.CSV,dlg.FileName);
						MessageBox.Show("Successfully exported to "+dlg.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Folgender Fehler trat während dem Export auf:\r\n "+ ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// btnClose is also the form's CancelButton, so pressing Esc closes the form too.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
