/*
 * Shows a work report dialog: entries between two picked dates are fetched through
 * mainModule.m_oDB, given computed work-hour columns and bound to a read-only DataGrid. One
 * checkbox per fetched column hides or restores that column. Hidden names are kept in
 * m_htTablesRemoved so every refetch through GetEntries drops them again, and the unchecked set
 * can be saved to the global config and reapplied on load. Filters narrow the bound table with
 * DataTable.Select and stack until reset. CreateReport prints the bound table, and ReportNewPage
 * draws headers from the widths CreateReport stores in arHeaderList.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using ReflectionIT.Common.Reporting;
using FenneFen.NET.Global;

namespace FenneFen.NET
{
	public class frmReport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Always bound to a DataTable; every handler reads DataSource back as a DataTable, so it
		/// is the one shared working copy of the report data.
		/// </summary>
		private System.Windows.Forms.DataGrid dtgReport;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtRepTo;
		private System.Windows.Forms.DateTimePicker dtRepFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpColsActive;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.CheckBox chkLandscape;
		private System.Windows.Forms.Button btnEnableAll;
		private System.Windows.Forms.Label lblWorkHours;
		private System.Windows.Forms.Label lblWorkHoursCumulated;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSaveLayout;
		private System.Windows.Forms.ComboBox cmbFilterCol;
		private System.Windows.Forms.TextBox txtFilterText;
		private System.Windows.Forms.Button btnUseFilter;
		private System.Windows.Forms.Label lblFilterExpr;
		private System.Windows.Forms.Button btnResetFilter;
		private System.Windows.Forms.ComboBox cmbCompare;
		private System.Windows.Forms.GroupBox groupBox2;
		// stores removed columns in repotrs dialog
		private Hashtable m_htTablesRemoved = new Hashtable();
		// array to store preferences for defaultTableStyle
		private object[,] arHeaderList = null;
		private System.Windows.Forms.Button btnCopy2Clip;
		private System.ComponentModel.Container components = null;





		/// <summary>
		/// Constructor
		/// </summary>
		public frmReport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases designer components only when called from Dispose(), not from the finalizer,
		/// then lets the base form clean up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.grpColsActive = new System.Windows.Forms.GroupBox();
			this.btnSaveLayout = new System.Windows.Forms.Button();
			this.lblWorkHoursCumulated = new System.Windows.Forms.Label();
			this.lblWorkHours = new System.Windows.Forms.Label();
			this.btnEnableAll = new System.Windows.Forms.Button();
			this.btnCopy2Clip = new System.Windows.Forms.Button();
			this.dtgReport = new System.Windows.Forms.DataGrid();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtRepTo = new System.Windows.Forms.DateTimePicker();
			this.dtRepFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkLandscape = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.cmbFilterCol = new System.Windows.Forms.ComboBox();
			this.txtFilterText = new System.Windows.Forms.TextBox();
			this.btnUseFilter = new System.Windows.Forms.Button();
			this.lblFilterExpr = new System.Windows.Forms.Label();
			this.btnResetFilter = new System.Windows.Forms.Button();
			this.cmbCompare = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.grpColsActive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtgReport)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpColsActive
			// 
			this.grpColsActive.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grpColsActive.Controls.Add(this.btnSaveLayout);
			this.grpColsActive.Controls.Add(this.lblWorkHoursCumulated);
			this.grpColsActive.Controls.Add(this.lblWorkHours);
			this.grpColsActive.Controls.Add(this.btnEnableAll);
			this.grpColsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpColsActive.Location = new System.Drawing.Point(456, 8);
			this.grpColsActive.Name = "grpColsActive";
			this.grpColsActive.Size = new System.Drawing.Size(592, 120);
			this.grpColsActive.TabIndex = 4;
			this.grpColsActive.TabStop = false;
			this.grpColsActive.Text = "Spaltenauswahl";
			// 
			// btnSaveLayout
			// 
			this.btnSaveLayout.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnSaveLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveLayout.Location = new System.Drawing.Point(360, 88);
			this.btnSaveLayout.Name = "btnSaveLayout";
			this.btnSaveLayout.Size = new System.Drawing.Size(128, 24);
			this.btnSaveLayout.TabIndex = 3;
			this.btnSaveLayout.Text = "Einstellung speichern";
			this.btnSaveLayout.Click += new System.EventHandler(this.btnSaveLayout_Click);
			// 
			// lblWorkHoursCumulated
			// 
			this.lblWorkHoursCumulated.Location = new System.Drawing.Point(208, 96);
			this.lblWorkHoursCumulated.Name = "lblWorkHoursCumulated";
			this.lblWorkHoursCumulated.Size = new System.Drawing.Size(144, 16);
			this.lblWorkHoursCumulated.TabIndex = 2;
			// 
			// lblWorkHours
			// 
			this.lblWorkHours.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lblWorkHours.Location = new System.Drawing.Point(8, 96);
			this.lblWorkHours.Name = "lblWorkHours";
			this.lblWorkHours.Size = new System.Drawing.Size(216, 16);
			this.lblWorkHours.TabIndex = 1;
			this.lblWorkHours.Text = "Summe der angezeigten Arbeitsstunden:";
			// 
			// btnEnableAll
			// 
			this.btnEnableAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnEnableAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEnableAll.Location = new System.Drawing.Point(496, 88);
			this.btnEnableAll.Name = "btnEnableAll";
			this.btnEnableAll.Size = new System.Drawing.Size(88, 24);
			this.btnEnableAll.TabIndex = 0;
			this.btnEnableAll.Text = "Alle anzeigen";
			this.btnEnableAll.Click += new System.EventHandler(this.btnEnableAll_Click);
			// 
			// btnCopy2Clip
			// 
			this.btnCopy2Clip.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCopy2Clip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCopy2Clip.Location = new System.Drawing.Point(64, 224);
			this.btnCopy2Clip.Name = "btnCopy2Clip";
			this.btnCopy2Clip.Size = new System.Drawing.Size(88, 24);
			this.btnCopy2Clip.TabIndex = 4;
			this.btnCopy2Clip.Text = "Copy2Clip";
			this.btnCopy2Clip.Visible = false;
			this.btnCopy2Clip.Click += new System.EventHandler(this.btnCopy2Clip_Click);
			// 
			// dtgReport
			// 
			this.dtgReport.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dtgReport.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.dtgReport.CaptionText = "Arbeitsbericht";
			this.dtgReport.CaptionVisible = false;
			this.dtgReport.DataMember = "";
			this.dtgReport.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtgReport.Location = new System.Drawing.Point(0, 200);
			this.dtgReport.Name = "dtgReport";
			this.dtgReport.ReadOnly = true;
			this.dtgReport.Size = new System.Drawing.Size(1056, 440);
			this.dtgReport.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(-16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 23);
			this.label3.TabIndex = 10;
			this.label3.Text = "Bis";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(0, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "Von";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtRepTo
			// 
			this.dtRepTo.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepTo.Location = new System.Drawing.Point(56, 88);
			this.dtRepTo.Name = "dtRepTo";
			this.dtRepTo.Size = new System.Drawing.Size(192, 20);
			this.dtRepTo.TabIndex = 8;
			this.dtRepTo.ValueChanged += new System.EventHandler(this.dtRepTo_ValueChanged);
			// 
			// dtRepFrom
			// 
			this.dtRepFrom.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepFrom.Location = new System.Drawing.Point(56, 56);
			this.dtRepFrom.Name = "dtRepFrom";
			this.dtRepFrom.Size = new System.Drawing.Size(192, 20);
			this.dtRepFrom.TabIndex = 7;
			this.dtRepFrom.ValueChanged += new System.EventHandler(this.dtRepFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 40);
			this.label1.TabIndex = 6;
			this.label1.Text = "Geben Sie hier den Zeitraum an, für welchen Sie einen Bericht erstellen möchten." +
				"";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnPreview
			// 
			this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPreview.Location = new System.Drawing.Point(48, 24);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.TabIndex = 11;
			this.btnPreview.Text = "Vorschau...";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Location = new System.Drawing.Point(48, 56);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 12;
			this.btnPrint.Text = "Drucken...";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkLandscape);
			this.groupBox1.Controls.Add(this.btnPreview);
			this.groupBox1.Controls.Add(this.btnPrint);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(272, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(176, 120);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Bericht drucken";
			// 
			// chkLandscape
			// 
			this.chkLandscape.Checked = true;
			this.chkLandscape.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLandscape.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkLandscape.Location = new System.Drawing.Point(16, 88);
			this.chkLandscape.Name = "chkLandscape";
			this.chkLandscape.Size = new System.Drawing.Size(152, 24);
			this.chkLandscape.TabIndex = 13;
			this.chkLandscape.Text = "Querformat";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(336, 224);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 14;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// cmbFilterCol
			// 
			this.cmbFilterCol.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmbFilterCol.Location = new System.Drawing.Point(264, 16);
			this.cmbFilterCol.Name = "cmbFilterCol";
			this.cmbFilterCol.Size = new System.Drawing.Size(176, 21);
			this.cmbFilterCol.TabIndex = 15;
			this.cmbFilterCol.Text = "Bitte Spalte wählen...";
			// 
			// txtFilterText
			// 
			this.txtFilterText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.txtFilterText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFilterText.Location = new System.Drawing.Point(504, 16);
			this.txtFilterText.Name = "txtFilterText";
			this.txtFilterText.Size = new System.Drawing.Size(296, 20);
			this.txtFilterText.TabIndex = 16;
			this.txtFilterText.Text = "";
			// 
			// btnUseFilter
			// 
			this.btnUseFilter.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnUseFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUseFilter.Location = new System.Drawing.Point(808, 16);
			this.btnUseFilter.Name = "btnUseFilter";
			this.btnUseFilter.Size = new System.Drawing.Size(104, 23);
			this.btnUseFilter.TabIndex = 17;
			this.btnUseFilter.Text = "Filter anwenden";
			this.btnUseFilter.Click += new System.EventHandler(this.btnUseFilter_Click);
			// 
			// lblFilterExpr
			// 
			this.lblFilterExpr.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblFilterExpr.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFilterExpr.Location = new System.Drawing.Point(8, 48);
			this.lblFilterExpr.Name = "lblFilterExpr";
			this.lblFilterExpr.Size = new System.Drawing.Size(1024, 16);
			this.lblFilterExpr.TabIndex = 18;
			this.lblFilterExpr.Text = "Filterausdruck:";
			// 
			// btnResetFilter
			// 
			this.btnResetFilter.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnResetFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnResetFilter.Location = new System.Drawing.Point(920, 16);
			this.btnResetFilter.Name = "btnResetFilter";
			this.btnResetFilter.Size = new System.Drawing.Size(112, 23);
			this.btnResetFilter.TabIndex = 19;
			this.btnResetFilter.Text = "Filter zurücksetzen";
			this.btnResetFilter.Click += new System.EventHandler(this.btnResetFilter_Click);
			// 
			// cmbCompare
			// 
			this.cmbCompare.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmbCompare.Items.AddRange(new object[] {
															"=",
															"<>",
															"like",
															">",
															"<"});
			this.cmbCompare.Location = new System.Drawing.Point(448, 16);
			this.cmbCompare.Name = "cmbCompare";
			this.cmbCompare.Size = new System.Drawing.Size(48, 21);
			this.cmbCompare.TabIndex = 20;
			this.cmbCompare.Text = "=";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBox2.Controls.Add(this.cmbFilterCol);
			this.groupBox2.Controls.Add(this.txtFilterText);
			this.groupBox2.Controls.Add(this.cmbCompare);
			this.groupBox2.Controls.Add(this.btnUseFilter);
			this.groupBox2.Controls.Add(this.btnResetFilter);
			this.groupBox2.Controls.Add(this.lblFilterExpr);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 128);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(1040, 72);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "TabellenFilter";
			// 
			// frmReport
			// 
			this.AcceptButton = this.btnPreview;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(1056, 646);
			this.Controls.Add(this.btnCopy2Clip);
			this.Controls.Add(this.dtgReport);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtRepTo);
			this.Controls.Add(this.dtRepFrom);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grpColsActive);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Arbeitsbericht";
			this.Load += new System.EventHandler(this.frmReport_Load);
			this.grpColsActive.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dtgReport)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}		



		/// <summary>
		/// Event: Date "to" changed
		/// </summary>
		private void dtRepTo_ValueChanged(object sender, System.EventArgs e)
		{
			// Any date change discards active filters and refetches the whole new range.
			ResetFilter();
		}

		/// <summary>
		/// Event: Date "from" changed
		/// </summary>
		private void dtRepFrom_ValueChanged(object sender, System.EventArgs e)
		{
			ResetFilter();
		}

		/// <summary>
		/// Event: Display form
		/// </summary>
		private void frmReport_Load(object sender, System.EventArgs e)
		{
			// Every step's exception ends up in one handler, which leaves the grid and checkboxes
			// partly built.
			try
			{
				// Get temporary tbl between given dates
				DateTime dtFrom = dtRepFrom.Value;
				DateTime dtTo = dtRepTo.Value;
				// Checkboxes are generated before CalcWorkHours runs, so the hours and units
				// columns it adds get no checkbox unless the fetched table already had them.
				DataTable tblTemp = mainModule.m_oDB.GetRangeOfEntries(dtFrom, dtTo);	

				// genrate checkboxes based on tbl columns
				GenerateCtrlsFromTblCols(ref tblTemp);
				
				// Calc workhours
				tblTemp = CalcWorkHours(tblTemp);

				// refresh datasource
				dtgReport.DataSource = null;
				// Setting null first forces the grid to rebind even if the same table instance
				// were assigned again.
				dtgReport.DataSource = tblTemp;
			
				// get preference and HIDE invisible columns
				string strInvCols = Global.GlobalCfg.ReportInvisibleCols;

				foreach (Control ctlTemp in this.grpColsActive.Controls)
				{
					// The match is a case-insensitive substring test against the saved string, so
					// a column is hidden when its name appears anywhere in it. Unchecking fires
					// oCBox_CheckedChanged, which removes the column from the bound table and
					// records it.
					if (ctlTemp is CheckBox && strInvCols.ToLower().IndexOf(ctlTemp.Text.ToLower()) >= 0 )
						((CheckBox) ctlTemp).Checked = false;
				}
				// Run after the hiding loop, so the filter combo lists only the columns still
				// visible.
				this.FillFilterbox();
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei frmReport_Load()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei frmReport_Load() - " + ex.Message + "; Source: " + ex.Source);
			}
		}

		/// <summary>
		/// Get entries tbl with rows between two dates
		/// only for filtered DataGrid view
		/// </summary>
		private DataTable GetEntries(DateTime dtFrom, DateTime dtTo)
		{
			try
			{
				// Refetches from the database rather than reusing the bound table, so any row
				// filter is lost here.
				DataTable tblTemp = mainModule.m_oDB.GetRangeOfEntries(dtFrom, dtTo);

				foreach (DictionaryEntry deTemp in m_htTablesRemoved)
				{					 
					// Each recorded column must exist in the fresh table; otherwise Columns.Remove
					// throws and this method returns null.
					tblTemp.Columns.Remove(deTemp.Value.ToString());
				}

				tblTemp = CalcWorkHours(tblTemp);
				return tblTemp;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei GetEntries()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei GetEntries() - " + ex.Message + "; Source: " + ex.Source);
				return null;
			}
		}

		/// <summary>
		/// Dynamically build CheckBox controls based on columns of table
		/// </summary>
		private void GenerateCtrlsFromTblCols(ref DataTable dtTable)
		{
			// Builds one checkbox per column, checked by default, with the column name as both
			// Text and Tag. Tag is what the checked handler uses to find the column.
			try
			{
				// Start values make the first box land at x 10: a CheckBox's default width of 104
				// becomes 144 after the +40 below, and -134 + 144 = 10.
				int ix_x = -134;
				int ix_y = 12;
				int ix = -1;

				for(int i = 0; i < dtTable.Columns.Count; i++)
				{
					CheckBox oCBox = new CheckBox();
					oCBox.FlatStyle = FlatStyle.Flat;
					oCBox.Checked = true;
					oCBox.CheckedChanged +=new EventHandler(oCBox_CheckedChanged);
					oCBox.Text = dtTable.Columns[i].ColumnName.ToString();
					oCBox.Tag = dtTable.Columns[i].ColumnName.ToString();
					oCBox.Width = oCBox.Width + 40;

					// 3 columns aligned
					if (ix < 3) oCBox.Location = new System.Drawing.Point( ix_x = ix_x + oCBox.Width, ix_y);

					// Lays boxes out four to a row. With ix starting at -1, boxes 0 to 3 go to x
					// 10, 154, 298 and 442. Box 4 sees ix == 3, returns to x 10 and moves down by
					// height minus 4 (24 - 4 = 20). Resetting ix to -1 makes the ++ below restart
					// the count at 0.
					if (ix == 3)
					{
						oCBox.Location = new System.Drawing.Point( ix_x = 10, ix_y = ix_y + (oCBox.Height - 4) );
						ix = -1;
					}
					grpColsActive.Controls.Add(oCBox);
					ix++;
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei GenerateCtrlsFromTblCols()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei GenerateCtrlsFromTblCols() - " + ex.Message + "; Source: " + ex.Source);
			}
		}

		/// <summary>
		/// Calc Hours from TimeSpan
		/// always rounded up to a half hour
		/// </summary>
		private DataTable CalcWorkHours(DataTable tblTemp)
		{
			// Adds a WorkHours column to the given table and fills it in place, plus WorkUnits
			// when the hour factor is enabled. It refreshes the total label and returns the same
			// instance, or null on any exception.
			try
			{
				// if WorkBegin/End and/or Break not in table -> return table unchanged
				if (!tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkBegin) || !tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkEnd) || !tblTemp.Columns.Contains(cConstants.ColsLocalized.Break))
				{
					// Without begin, end and break there is nothing to compute, so the sum labels
					// are hidden and the table is returned untouched.
					lblWorkHours.Visible = false;
					lblWorkHoursCumulated.Visible = false;
					return tblTemp;
				}
				else
				{
					lblWorkHours.Visible = true;
					lblWorkHoursCumulated.Visible = true;
				}

				// remove Hours/Unit columns if allready exists
				if(tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkHours))
					tblTemp.Columns.Remove(cConstants.ColsLocalized.WorkHours);

				// Dropping old computed columns first lets this method run again on a table it
				// already processed, as the print and filter paths do.
				if(tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkUnits))
					tblTemp.Columns.Remove(cConstants.ColsLocalized.WorkUnits);

				double dblCalc = 0;
				tblTemp.Columns.Add(cConstants.ColsLocalized.WorkHours, typeof(double));

				if(Global.GlobalCfg.HourFactorEnabled)
					tblTemp.Columns.Add(cConstants.ColsLocalized.WorkUnits, typeof(double));

				foreach (DataRow rTemp in tblTemp.Rows)
				{
					TimeSpan tSpan = new TimeSpan();
					double dblTemp = 0;
			
					// calculate workhorus - break
					DateTime dtBegin = Convert.ToDateTime(rTemp[cConstants.ColsLocalized.WorkBegin]);
					// An end shown as "00:00" is taken as midnight of the next day. For example,
					// begin 22:00 and end 00:00 gives a span of 2 hours instead of -22.
					DateTime dtEnd = (rTemp[cConstants.ColsLocalized.WorkEnd].ToString() != "00:00") ? Convert.ToDateTime(rTemp[cConstants.ColsLocalized.WorkEnd]) : Convert.ToDateTime(rTemp[cConstants.ColsLocalized.WorkEnd]).AddDays(1);

					tSpan = tSpan.Add(dtEnd.Subtract(dtBegin));
					// The break text is split by cCalculations into hours and minutes and
					// subtracted. For example, 08:00 to 16:45 with a 0:30 break leaves 8:15.
					tSpan = tSpan.Subtract(new TimeSpan(cCalculations.GetWorkHours(rTemp[cConstants.ColsLocalized.Break].ToString()),cCalculations.GetWorkMinutes(rTemp[cConstants.ColsLocalized.Break].ToString()),0));
					
					// Rounds to two decimals, so 8:15 becomes 8.25 and 7:20 becomes 7.33. The
					// running total sums these rounded values.
					dblTemp = Math.Round(tSpan.TotalHours,2);
					dblCalc = dblCalc + dblTemp;

					rTemp[cConstants.ColsLocalized.WorkHours] = dblTemp;

					if(Global.GlobalCfg.HourFactorEnabled)
					{
						// calculate ZE (work units)
						rTemp[cConstants.ColsLocalized.WorkUnits] = Math.Round(dblTemp * Global.GlobalCfg.HourFactor, 0);
					}
				}
				
				// Total units are computed from the summed hours, not by adding the rounded
				// per-row units, so the two can differ by rounding.
				if(Global.GlobalCfg.HourFactorEnabled)
					lblWorkHoursCumulated.Text = dblCalc.ToString() + " h (" + Math.Round(dblCalc * Global.GlobalCfg.HourFactor, 0) + " ZEs)";
				else
					lblWorkHoursCumulated.Text = dblCalc.ToString() + " h";

				return tblTemp;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei CalcWorkHours()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei CalcWorkHours() - " + ex.Message + "; Source: " + ex.Source);
				return null;
			}
		}

		/// <summary>
		/// Event: Flag if column is visible or not
		/// </summary>
		private void oCBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires for programmatic Checked changes, such as in frmReport_Load and
			// btnEnableAll_Click, but only when the value actually changes.
			CheckBox oCTemp = (CheckBox) sender;

			string strColumn = oCTemp.Tag.ToString();
			bool blEnabled = oCTemp.Checked;

			// remove column from table
			if(!blEnabled)
			{
				// get current filtered tbl
				DataTable tblTemp = (DataTable) dtgReport.DataSource;
				
				// remove column and display filtered tbl again
				tblTemp.Columns.Remove(strColumn);
				// Hiding works on the currently bound table, so an active filter stays in place.
				dtgReport.DataSource = tblTemp;
				// Hashtable.Add throws if the name is already recorded.
				m_htTablesRemoved.Add(strColumn, strColumn);
				this.FillFilterbox();
			}
			else
			{
				m_htTablesRemoved.Remove(strColumn);
				// Restoring a column needs fresh data, because the column was removed from the
				// in-memory table. ResetFilter refetches the range and so drops any active filter.
				this.ResetFilter();
			}
		}

		/// <summary>
		/// Enable all columns again in DataGrid
		/// </summary>
		private void btnEnableAll_Click(object sender, System.EventArgs e)
		{
			// Every control in the group box that is not one of the four designer controls named
			// here is cast to CheckBox, which assumes only generated checkboxes are added to it.
			foreach (Control ctlTemp in this.grpColsActive.Controls)
			{
				if(ctlTemp.Name != "btnEnableAll" && ctlTemp.Name != "lblWorkHours" && ctlTemp.Name != "lblWorkHoursCumulated" && ctlTemp.Name != "btnSaveLayout")
					((CheckBox) ctlTemp).Checked = true;
			}
		}	

		/// <summary>
		/// Stores the texts of all unchecked column boxes as a semicolon-terminated list, for
		/// example "A;B;", which frmReport_Load matches against on the next open.
		/// </summary>
		private void btnSaveLayout_Click(object sender, System.EventArgs e)
		{
			string strCols = string.Empty;
			foreach (Control ctlTemp in this.grpColsActive.Controls)
			{
				if(ctlTemp.Name != "btnEnableAll" && ctlTemp.Name != "lblWorkHours" && ctlTemp.Name != "lblWorkHoursCumulated" && ctlTemp.Name != "btnSaveLayout")
					if(((CheckBox) ctlTemp).Checked == false)
						strCols = strCols + ctlTemp.Text.ToString() + ";";
			}
			Global.GlobalCfg.ReportInvisibleCols = strCols;
			Global.GlobalCfg.WriteConfigFile();
		}

		/// <summary>
		/// Event: Close
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Event: Create/Print report
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The using block disposes the report once printing or previewing returns.
				using (Report report = this.CreateReport())
				{
					report.Print(new PrintDialog());
				}
				
				// CreateReport removed the WorkUnits column from the bound table, so recalculating
				// restores it in the grid.
				if(Global.GlobalCfg.HourFactorEnabled)
					CalcWorkHours((DataTable) dtgReport.DataSource);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Event: Create/Print report
		/// </summary>
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (Report report = this.CreateReport())
				{
					report.Preview();
				}

				if(Global.GlobalCfg.HourFactorEnabled)
					CalcWorkHours((DataTable) dtgReport.DataSource);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Create report
		/// </summary>
		private Report CreateReport()
		{
			// Builds a report from the bound table. Row 1 of arHeaderList holds column widths,
			// which ReportNewPage also reads, so this must run before any page is rendered.
			Report oReport = new Report();
			oReport.DefaultPageSettings.Landscape = chkLandscape.Checked;
			oReport.Title = "FenneFen.NET Arbeitsbericht vom " + dtRepFrom.Value.ToString("dd.MM.yyyy") + " bis " + dtRepTo.Value.ToString("dd.MM.yyyy");
			oReport.SubTitle = "FenneFen.NET (c) 2000-2005 Jan Muster, http://www.janmuster.example";
			oReport.NewPage += new NewPageHandler(this.ReportNewPage);

			DataTable tblTemp = (DataTable) dtgReport.DataSource;
			// Work units are left out of the printed report by removing them from the bound table
			// itself, not from a copy.
			if(tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkUnits))
				tblTemp.Columns.Remove(cConstants.ColsLocalized.WorkUnits);

			// use two rows and one column per table column
			arHeaderList = new object[2,tblTemp.Columns.Count];

			// save header texts and preferences for alignment/column width in arHeaderList
			int i;
			// Columns matched by none of these names keep a null width, which Convert.ToInt32
			// turns into 0, so they take no horizontal space.
			for (i = 0; i < tblTemp.Columns.Count; i++)
			{
				arHeaderList[0,i] = tblTemp.Columns[i].ColumnName.ToString();

				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.WorkBegin || tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.WorkEnd ||
					tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Break)
						arHeaderList[1,i] = 50;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.WorkHours)			
					arHeaderList[1,i] = 50;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.ProjectName) 
					arHeaderList[1,i] = 80;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.WorkTypeName)		
					arHeaderList[1,i] = 85;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Notes)				
					arHeaderList[1,i] = 150;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Date)				
					arHeaderList[1,i] = 80;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Description)		
					arHeaderList[1,i] = 200;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.DLA)				
					arHeaderList[1,i] = 30;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Expenses)			
					arHeaderList[1,i] = 40;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.FulfilmentPlace)	
					arHeaderList[1,i] = 70;
				
				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Hotel)				
					arHeaderList[1,i] = 45;

				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Vacation)				
					arHeaderList[1,i] = 40;

				if(tblTemp.Columns[i].ColumnName.ToString() == cConstants.ColsLocalized.Overtime)				
					arHeaderList[1,i] = 40;
			}

			// assign table rows to report items
			string strLastDate = "";
			foreach (DataRow rTemp in tblTemp.Rows)
			{
				// Draws a separator whenever the first column's value changes, except before the
				// first row. For first-column values X, X, Y, one line goes above the Y row.
				if(strLastDate != rTemp[0].ToString() && strLastDate != "")
					oReport.Items.Add(new ReportHorizontalLine(0, oReport.Width, 2));

				strLastDate = rTemp[0].ToString();

				ReportGroup oReportGroup = new ReportGroup();
				oReport.Items.Add(oReportGroup);

				ReportText oReportText = null;
				int jTemp = 0;
				
				for(int j = 0; j < rTemp.ItemArray.Length;j++)
				{
					// The x position is the running sum of earlier widths. With widths 80, 50 and
					// 50, the cells start at 0, 80 and 130.
					oReportText = new ReportText(rTemp[j].ToString(), jTemp, Convert.ToInt32(arHeaderList[1,j]), 15);
					oReportText.Alignment = HorizontalAlignment.Left;
					jTemp = jTemp + Convert.ToInt32(arHeaderList[1,j]);
					oReportGroup.Items.Add(oReportText);
				}
			}

			// Two consecutive lines close the table, followed by the total taken from the label
			// CalcWorkHours last wrote.
			oReport.Items.Add(new ReportHorizontalLine(0, oReport.Width, 2));

			oReport.Items.Add(new ReportHorizontalLine(0, oReport.Width, 2));
			oReport.Items.Add(new ReportText("Summe der Stunden: " + this.lblWorkHoursCumulated.Text, 10, 400, 15));

			return oReport;
		}

		/// <summary>
		/// Event: Print column headers on each new page
		/// </summary>
		private void ReportNewPage(object sender, ReportItemCollection items, int page)
		{

			// print headers (if loop breaks -> prints header across several lines)
			DataTable tblTemp = (DataTable) dtgReport.DataSource;
			// Removes WorkUnits again so the header columns stay aligned with the indices in
			// arHeaderList.
			if(tblTemp.Columns.Contains(cConstants.ColsLocalized.WorkUnits))
				tblTemp.Columns.Remove(cConstants.ColsLocalized.WorkUnits);

			// A bordered gray band the width of the report holds the header texts on each page.
			ReportGroup rGrp = new ReportGroup(0,((Report)sender).Width,20);
			rGrp.BorderPen = new Pen(Brushes.Gray, 2);
			rGrp.BackColor = Brushes.LightGray;
			rGrp.Margin.Top = 2;
			items.Add(rGrp);
		
			int iTemp = 0;
			// Headers start at -5 rather than 0, so they sit five units left of the row cells, and
			// they are centered within their widths.
			int jTemp = -5;
			foreach (DataColumn cTemp in tblTemp.Columns)
			{
				ReportText oReportText = new ReportText(cTemp.ColumnName.ToString(), jTemp, Convert.ToInt32(arHeaderList[1,iTemp]), 15);
				oReportText.Alignment = HorizontalAlignment.Center;
				jTemp = jTemp + Convert.ToInt32(arHeaderList[1,iTemp]);
				rGrp.Items.Add(oReportText);
				iTemp++;
			}
		}

		/// <summary>
		/// Event: Filter for data in table
		/// </summary>
		private void btnUseFilter_Click(object sender, System.EventArgs e)
		{
			// A missing column or operator selection makes SelectedItem null, and the resulting
			// exception is shown by the handler below.
			try
			{
				string strCol = this.cmbFilterCol.SelectedItem.ToString();

				// Doubling single quotes keeps a quote in the user's text from ending the string
				// literal in the filter expression.
				string strFilter = txtFilterText.Text.Replace("'", "''");
				string strCompare = this.cmbCompare.SelectedItem.ToString();

				// if like -> add %tag%
				if(strCompare == "like")
				{
					// "like" needs surrounding spaces and wildcards. For example, column C,
					// operator like and text ab give "C like '%ab%'", while "=" gives "C='ab'".
					strCompare = " " + strCompare + " ";
					strFilter = "%" + strFilter + "%";
				}

				// get current filtered tbl
				DataTable tblSource = (DataTable) dtgReport.DataSource;
				DataTable tblTemp = new DataTable();

				// print filter
				strFilter = strCol + strCompare + "'" + strFilter + "'" ;
				// The label keeps appending because each filter runs on the already filtered
				// table, so filters combine as AND until reset.
				lblFilterExpr.Text = lblFilterExpr.Text + strFilter + " AND ";

				// filter content and add rows to removecol table finally
				DataRow[] drTemp = tblSource.Select(strFilter);

				// Copy and then Clear yields an empty table with the same schema, which the
				// matched rows are added to by value.
				tblTemp = tblSource.Copy();
				tblTemp.Rows.Clear();
				
				foreach (DataRow rTemp in drTemp)
				{
					object[] oTemp = rTemp.ItemArray;
					tblTemp.Rows.Add(oTemp);
				}
		
				// calc hours and add table
				tblSource = CalcWorkHours(tblTemp);
				// The grid is given the filtered table, whose hours column and total label were
				// just recomputed for only the matching rows.
				dtgReport.DataSource = null;
				dtgReport.DataSource = tblTemp;
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei btnUseFilter_Click()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei btnUseFilter_Click() - " + ex.Message + "; Source: " + ex.Source);
			}
		}

		/// <summary>
		/// Event: Reset filters
		/// </summary>
		private void btnResetFilter_Click(object sender, System.EventArgs e)
		{
			// Clears the filter text in addition to what date changes do through ResetFilter.
			txtFilterText.Text = "";
			ResetFilter();
		}

		/// <summary>
		/// Reset filterexpr label and get original filtered table again (no filter set)
		/// </summary>
		private void ResetFilter()
		{
			try
			{
				// Restores the label prefix that btnUseFilter_Click appends expressions to.
				lblFilterExpr.Text = "Filterausdruck: ";
					
				// get current dates and refresh table
				DateTime dtFrom = dtRepFrom.Value;
				DateTime dtTo = dtRepTo.Value;

				dtgReport.DataSource = null;
				// GetEntries returns null on failure, which leaves the grid empty and makes
				// FillFilterbox report an error.
				dtgReport.DataSource = GetEntries(dtFrom, dtTo);

				this.FillFilterbox();
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei ResetFilter()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei ResetFilter() - " + ex.Message + "; Source: " + ex.Source);
			}
		}

		/// <summary>
		/// Fills filterbox ccombo with current column names
		/// </summary>
		private void FillFilterbox()
		{
			try
			{
				// get current filtered tbl
				DataTable tblTemp = (DataTable) dtgReport.DataSource;

				// Restores the prompt text because clearing the items does not reset what the
				// combo shows.
				cmbFilterCol.Text = "Bitte Spalte wählen...";
				cmbFilterCol.Items.Clear();

				// Lists the bound table's columns, so hidden columns cannot be chosen as filter
				// targets.
				foreach (DataColumn dcTemp in tblTemp.Columns)
					cmbFilterCol.Items.Add(dcTemp.ColumnName.ToString());
			}
			catch(Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler bei FillFilterbox()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei FillFilterbox() - " + ex.Message + "; Source: " + ex.Source);
			}
		}

		private void btnCopy2Clip_Click(object sender, System.EventArgs e)
		{
			// copy temporary table to dataobject before copying to clipboard
			DataTable tblTemp = (DataTable) this.dtgReport.DataSource;
 
			// Puts the bound DataTable itself into a data object under several format names. The
			// true argument allows conversion to other formats.
			System.Windows.Forms.IDataObject tmp = new System.Windows.Forms.DataObject();

			tmp.SetData(DataFormats.CommaSeparatedValue, true, tblTemp); 
			tmp.SetData(DataFormats.Dif, true, tblTemp);
			tmp.SetData(DataFormats.Html, true, tblTemp);
			tmp.SetData(DataFormats.Riff, true, tblTemp);
			tmp.SetData(DataFormats.Rtf, true, tblTemp);
			tmp.SetData(DataFormats.Serializable, true, tblTemp);
			tmp.SetData(DataFormats.UnicodeText, true, tblTemp);
			tmp.SetData(DataFormats.Rtf, true, tblTemp);

			// The true argument keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject(tmp, true);

			System.Windows.Forms.IDataObject tmpClip = Clipboard.GetDataObject();
			string[] s = tmpClip.GetFormats(true);

			System.Windows.Forms.IDataObject tmpClipCheck = Clipboard.GetDataObject();
		}
	}
}
