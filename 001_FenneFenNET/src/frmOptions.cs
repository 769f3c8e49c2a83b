/*
 * Edits application settings in a tabbed dialog. On Load, FillForm copies values from
 * Global.GlobalCfg and from the database behind mainModule.m_oDB into the controls. FillForm runs
 * again after each project, work type or holiday change, so the lists show the stored state. Those
 * list changes go to the database at once, through small forms built at run time. Most other
 * settings reach GlobalCfg and the config file only when Save is clicked; the color-coding
 * checkbox is the exception and updates GlobalCfg as soon as it changes. Cancel disposes the form
 * without writing the config file.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace FenneFen.NET
{
	/// <summary>
	/// Form for setting various application options.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpUrlaub;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Shared by the database-folder and report-folder browse handlers; the designer turns the
		/// new-folder button off, and only the report-folder handler turns it on, for its own call.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowseDialog;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox grpProjects;
		/// <summary>
		/// Holds the vacation days of the selected year with one decimal place and a step of 0.5,
		/// so half days can be entered; Minimum and Maximum are left at the control defaults of 0
		/// and 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numVacation;
		private System.Windows.Forms.GroupBox grpWorkTypes;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnDelWorkType;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage0;
		private System.Windows.Forms.GroupBox grpLanguage;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnRenWorkType;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnAddWorkType;
		/// <summary>
		/// FillForm rebuilds the rows with the name as item text, then DLA, then the visible flag
		/// as ja/nein. A fourth subitem with no column holds the raw flag text that
		/// btnVisProject_Click parses. Checkboxes, not selection, mark the rows the delete and
		/// visibility buttons act on.
		/// </summary>
		private System.Windows.Forms.ListView lstProjects;
		private System.Windows.Forms.Button btnRenProject;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnDelProject;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnAddProject;
		private System.Windows.Forms.GroupBox grpColorCodeListview;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox chkColorCodeListview;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox grpVacWorkType;
		private System.Windows.Forms.ComboBox cmbVacWorkType;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cmbVacProject;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkVacIncludeSat;
		private System.Windows.Forms.CheckBox chkVacIncludeSun;
		/// <summary>
		/// Its designer text holds the placeholder XXXX, which FillForm replaces with the selected
		/// year; after the first replacement no XXXX is left, so later refills leave the text as it
		/// is.
		/// </summary>
		private System.Windows.Forms.Label lblVacDays;
		private System.Windows.Forms.Button btnVisProject;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Same layout scheme as lstProjects without the DLA column: name, ja/nein, then the raw
		/// visible flag at subitem index 2 for btnVisWorkType_Click.
		/// </summary>
		private System.Windows.Forms.ListView lstWorkTypes;
		private System.Windows.Forms.Button btnVisWorkType;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox cmbDayStartHour;
		private System.Windows.Forms.ComboBox cmbLanguage;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnRenHoliday;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button btnDelHoliday;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Button btnAddHoliday;
		/// <summary>
		/// One row per holiday, with the date text as item text plus the description. Sorting is by
		/// item text as a plain string, so the order follows the stored date text, not calendar
		/// order.
		/// </summary>
		private System.Windows.Forms.ListView lstHolidays;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtExpTplPath;
		private System.Windows.Forms.Button btnBrowseForExpTpl;
		private System.Windows.Forms.GroupBox grpDBPath;
		private System.Windows.Forms.TextBox txtDBPath;
		private System.Windows.Forms.Button btnBrowseForDBPath;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.CheckBox chkGUIAskBeforeUpdateEntry;
		private System.Windows.Forms.CheckBox chkGUIAskBeforeDeleteEntry;
		private System.Windows.Forms.CheckBox chkGUIDenySavingEmptyEntry;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown numWeeklyWorkHours;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox txtExpSavePath;
		private System.Windows.Forms.Button btnBrowseForExpSavePath;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.CheckBox chkHourFactor;
		/// <summary>
		/// Integer factor with no decimal places; Save converts it with Convert.ToInt32.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numHourFactor;

		// error message template shown to the user
		private readonly string c_sErrMsg = "Während der Ausführung ist ein Fehler aufgetreten. \r\n" +
			"Falls dieser Fehler öfter auftritt, wenden Sie sich unter Angabe folgender Informationen an den Support: \r\n" + 
			"ErrSrc: {0}\r\nErrMsg: {1}\r\n\r\nDas Fenster wird geschlossen.";

		// traceSwitch for debugging purposes
		private TraceSwitch m_ts;

		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls first, then creates the trace switch, whose level comes from the
		/// application config file. If creating it throws, the problem is written to the trace,
		/// shown to the user, and Close is called on the not yet shown form.
		/// </summary>
		public frmOptions()
		{
			InitializeComponent();

			// initialize our trace switch
			try
			{
				this.m_ts = new TraceSwitch("TraceOptions", "FenneFen.NET OptionsDialog Traceswitch");
				// write our first trace message
				Trace.WriteLineIf(m_ts.TraceVerbose, "Starte OptionsDialog...");
			}
			catch(Exception e)
			{
				Trace.WriteLine("There was a problem reading/accessing the application config file.\r\n" +
								 "Please verify if there is a FenneFen.NET.exe.config - file in your application directory. Msg: " + e.Message);
				MessageBox.Show("There was a problem reading/accessing the application config file.\r\n" +
								 "Please verify if there is a FenneFen.NET.exe.config - file in your application directory. Msg: " + e.Message);
				this.Close();
			}
		}

		/// <summary>
		/// On an explicit dispose, releases the designer container before handing over to the base
		/// form.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout: six tab pages shown in the order Allgemein I, Allgemein II,
		/// Feiertage, Urlaubsverwaltung, Projektliste, Arbeitstypen, with Save and Cancel below
		/// them. Cancel is the form's CancelButton with DialogResult.Cancel, so Escape also
		/// triggers it. Event wiring for the buttons, the color-coding checkbox and Load is done
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpUrlaub = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numVacation = new System.Windows.Forms.NumericUpDown();
			this.lblVacDays = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.folderBrowseDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.grpProjects = new System.Windows.Forms.GroupBox();
			this.btnVisProject = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnRenProject = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnDelProject = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.btnAddProject = new System.Windows.Forms.Button();
			this.lstProjects = new System.Windows.Forms.ListView();
			this.label7 = new System.Windows.Forms.Label();
			this.grpWorkTypes = new System.Windows.Forms.GroupBox();
			this.btnVisWorkType = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.lstWorkTypes = new System.Windows.Forms.ListView();
			this.label10 = new System.Windows.Forms.Label();
			this.btnRenWorkType = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnDelWorkType = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.btnAddWorkType = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage0 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkGUIDenySavingEmptyEntry = new System.Windows.Forms.CheckBox();
			this.chkGUIAskBeforeDeleteEntry = new System.Windows.Forms.CheckBox();
			this.chkGUIAskBeforeUpdateEntry = new System.Windows.Forms.CheckBox();
			this.label25 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmbDayStartHour = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.grpColorCodeListview = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.chkColorCodeListview = new System.Windows.Forms.CheckBox();
			this.grpLanguage = new System.Windows.Forms.GroupBox();
			this.cmbLanguage = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.numHourFactor = new System.Windows.Forms.NumericUpDown();
			this.chkHourFactor = new System.Windows.Forms.CheckBox();
			this.label29 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtExpSavePath = new System.Windows.Forms.TextBox();
			this.btnBrowseForExpSavePath = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.numWeeklyWorkHours = new System.Windows.Forms.NumericUpDown();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtExpTplPath = new System.Windows.Forms.TextBox();
			this.btnBrowseForExpTpl = new System.Windows.Forms.Button();
			this.grpDBPath = new System.Windows.Forms.GroupBox();
			this.txtDBPath = new System.Windows.Forms.TextBox();
			this.btnBrowseForDBPath = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnRenHoliday = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.btnDelHoliday = new System.Windows.Forms.Button();
			this.label23 = new System.Windows.Forms.Label();
			this.btnAddHoliday = new System.Windows.Forms.Button();
			this.lstHolidays = new System.Windows.Forms.ListView();
			this.label24 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkVacIncludeSun = new System.Windows.Forms.CheckBox();
			this.chkVacIncludeSat = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.grpVacWorkType = new System.Windows.Forms.GroupBox();
			this.cmbVacProject = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.cmbVacWorkType = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.grpUrlaub.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVacation)).BeginInit();
			this.grpProjects.SuspendLayout();
			this.grpWorkTypes.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage0.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grpColorCodeListview.SuspendLayout();
			this.grpLanguage.SuspendLayout();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numHourFactor)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numWeeklyWorkHours)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.grpDBPath.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.grpVacWorkType.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpUrlaub
			// 
			this.grpUrlaub.Controls.Add(this.label2);
			this.grpUrlaub.Controls.Add(this.numVacation);
			this.grpUrlaub.Controls.Add(this.lblVacDays);
			this.grpUrlaub.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpUrlaub.Location = new System.Drawing.Point(8, 8);
			this.grpUrlaub.Name = "grpUrlaub";
			this.grpUrlaub.Size = new System.Drawing.Size(168, 144);
			this.grpUrlaub.TabIndex = 0;
			this.grpUrlaub.TabStop = false;
			this.grpUrlaub.Text = "Urlaubserfassung";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(96, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Tag(e)";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numVacation
			// 
			this.numVacation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.numVacation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numVacation.DecimalPlaces = 1;
			this.numVacation.Increment = new System.Decimal(new int[] {
																		  5,
																		  0,
																		  0,
																		  65536});
			this.numVacation.Location = new System.Drawing.Point(16, 104);
			this.numVacation.Name = "numVacation";
			this.numVacation.Size = new System.Drawing.Size(80, 20);
			this.numVacation.TabIndex = 2;
			this.numVacation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numVacation.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			// 
			// lblVacDays
			// 
			this.lblVacDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblVacDays.Location = new System.Drawing.Point(8, 16);
			this.lblVacDays.Name = "lblVacDays";
			this.lblVacDays.Size = new System.Drawing.Size(152, 72);
			this.lblVacDays.TabIndex = 1;
			this.lblVacDays.Text = "Geben Sie hier die Anzahl der Ihnen im Jahr XXXX zur Verfügung stehenden Urlaubsta" +
				"ge an:";
			this.lblVacDays.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(8, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(384, 360);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(96, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Speichern";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// folderBrowseDialog
			// 
			this.folderBrowseDialog.ShowNewFolderButton = false;
			// 
			// grpProjects
			// 
			this.grpProjects.Controls.Add(this.btnVisProject);
			this.grpProjects.Controls.Add(this.label1);
			this.grpProjects.Controls.Add(this.btnRenProject);
			this.grpProjects.Controls.Add(this.label8);
			this.grpProjects.Controls.Add(this.label3);
			this.grpProjects.Controls.Add(this.btnDelProject);
			this.grpProjects.Controls.Add(this.label4);
			this.grpProjects.Controls.Add(this.btnAddProject);
			this.grpProjects.Controls.Add(this.lstProjects);
			this.grpProjects.Controls.Add(this.label7);
			this.grpProjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpProjects.Location = new System.Drawing.Point(8, 8);
			this.grpProjects.Name = "grpProjects";
			this.grpProjects.Size = new System.Drawing.Size(448, 296);
			this.grpProjects.TabIndex = 11;
			this.grpProjects.TabStop = false;
			this.grpProjects.Text = "Projektliste";
			// 
			// btnVisProject
			// 
			this.btnVisProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVisProject.Location = new System.Drawing.Point(224, 264);
			this.btnVisProject.Name = "btnVisProject";
			this.btnVisProject.Size = new System.Drawing.Size(24, 16);
			this.btnVisProject.TabIndex = 21;
			this.btnVisProject.Text = "%";
			this.btnVisProject.Click += new System.EventHandler(this.btnVisProject_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(256, 264);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 22;
			this.label1.Text = "Sichtbarkeit ändern";
			// 
			// btnRenProject
			// 
			this.btnRenProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRenProject.Location = new System.Drawing.Point(224, 240);
			this.btnRenProject.Name = "btnRenProject";
			this.btnRenProject.Size = new System.Drawing.Size(24, 16);
			this.btnRenProject.TabIndex = 19;
			this.btnRenProject.Text = "#";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(256, 240);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(160, 16);
			this.label8.TabIndex = 20;
			this.label8.Text = "Projekt/DLA umbenennen";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(40, 240);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 16);
			this.label3.TabIndex = 17;
			this.label3.Text = "Projekt hinzufügen";
			// 
			// btnDelProject
			// 
			this.btnDelProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelProject.Location = new System.Drawing.Point(8, 264);
			this.btnDelProject.Name = "btnDelProject";
			this.btnDelProject.Size = new System.Drawing.Size(24, 16);
			this.btnDelProject.TabIndex = 16;
			this.btnDelProject.Text = "-";
			this.btnDelProject.Click += new System.EventHandler(this.btnDelProject_Click);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(40, 264);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(160, 16);
			this.label4.TabIndex = 18;
			this.label4.Text = "Projekt löschen";
			// 
			// btnAddProject
			// 
			this.btnAddProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddProject.Location = new System.Drawing.Point(8, 240);
			this.btnAddProject.Name = "btnAddProject";
			this.btnAddProject.Size = new System.Drawing.Size(24, 16);
			this.btnAddProject.TabIndex = 15;
			this.btnAddProject.Text = "+";
			this.btnAddProject.Click += new System.EventHandler(this.btnAddProject_Click);
			// 
			// lstProjects
			// 
			this.lstProjects.AllowColumnReorder = true;
			this.lstProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstProjects.CheckBoxes = true;
			this.lstProjects.FullRowSelect = true;
			this.lstProjects.GridLines = true;
			this.lstProjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstProjects.Location = new System.Drawing.Point(8, 40);
			this.lstProjects.MultiSelect = false;
			this.lstProjects.Name = "lstProjects";
			this.lstProjects.Size = new System.Drawing.Size(432, 192);
			this.lstProjects.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstProjects.TabIndex = 14;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(432, 24);
			this.label7.TabIndex = 11;
			this.label7.Text = "Verwalten Sie hier Ihre zur Auswahl stehenden Projekte.";
			// 
			// grpWorkTypes
			// 
			this.grpWorkTypes.Controls.Add(this.btnVisWorkType);
			this.grpWorkTypes.Controls.Add(this.label16);
			this.grpWorkTypes.Controls.Add(this.lstWorkTypes);
			this.grpWorkTypes.Controls.Add(this.label10);
			this.grpWorkTypes.Controls.Add(this.btnRenWorkType);
			this.grpWorkTypes.Controls.Add(this.label9);
			this.grpWorkTypes.Controls.Add(this.label5);
			this.grpWorkTypes.Controls.Add(this.btnDelWorkType);
			this.grpWorkTypes.Controls.Add(this.label6);
			this.grpWorkTypes.Controls.Add(this.btnAddWorkType);
			this.grpWorkTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpWorkTypes.Location = new System.Drawing.Point(8, 8);
			this.grpWorkTypes.Name = "grpWorkTypes";
			this.grpWorkTypes.Size = new System.Drawing.Size(448, 296);
			this.grpWorkTypes.TabIndex = 12;
			this.grpWorkTypes.TabStop = false;
			this.grpWorkTypes.Text = "Arbeitstypen";
			// 
			// btnVisWorkType
			// 
			this.btnVisWorkType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVisWorkType.Location = new System.Drawing.Point(240, 272);
			this.btnVisWorkType.Name = "btnVisWorkType";
			this.btnVisWorkType.Size = new System.Drawing.Size(24, 16);
			this.btnVisWorkType.TabIndex = 19;
			this.btnVisWorkType.Text = "%";
			this.btnVisWorkType.Click += new System.EventHandler(this.btnVisWorkType_Click);
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(272, 272);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(160, 16);
			this.label16.TabIndex = 20;
			this.label16.Text = "Sichtbarkeit ändern";
			// 
			// lstWorkTypes
			// 
			this.lstWorkTypes.AllowColumnReorder = true;
			this.lstWorkTypes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstWorkTypes.CheckBoxes = true;
			this.lstWorkTypes.FullRowSelect = true;
			this.lstWorkTypes.GridLines = true;
			this.lstWorkTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstWorkTypes.Location = new System.Drawing.Point(8, 40);
			this.lstWorkTypes.MultiSelect = false;
			this.lstWorkTypes.Name = "lstWorkTypes";
			this.lstWorkTypes.Size = new System.Drawing.Size(432, 192);
			this.lstWorkTypes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstWorkTypes.TabIndex = 18;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(432, 48);
			this.label10.TabIndex = 17;
			this.label10.Text = "Verwalten Sie hier die zur Auswahl stehenden Arbeitstypen.";
			// 
			// btnRenWorkType
			// 
			this.btnRenWorkType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRenWorkType.Location = new System.Drawing.Point(240, 248);
			this.btnRenWorkType.Name = "btnRenWorkType";
			this.btnRenWorkType.Size = new System.Drawing.Size(24, 16);
			this.btnRenWorkType.TabIndex = 15;
			this.btnRenWorkType.Text = "#";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(272, 248);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(160, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Typ umbenennen";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(48, 248);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "Typ hinzufügen";
			// 
			// btnDelWorkType
			// 
			this.btnDelWorkType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelWorkType.Location = new System.Drawing.Point(16, 272);
			this.btnDelWorkType.Name = "btnDelWorkType";
			this.btnDelWorkType.Size = new System.Drawing.Size(24, 16);
			this.btnDelWorkType.TabIndex = 12;
			this.btnDelWorkType.Text = "-";
			this.btnDelWorkType.Click += new System.EventHandler(this.btnDelWorkType_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(48, 272);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(168, 16);
			this.label6.TabIndex = 14;
			this.label6.Text = "Typ löschen";
			// 
			// btnAddWorkType
			// 
			this.btnAddWorkType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddWorkType.Location = new System.Drawing.Point(16, 248);
			this.btnAddWorkType.Name = "btnAddWorkType";
			this.btnAddWorkType.Size = new System.Drawing.Size(24, 16);
			this.btnAddWorkType.TabIndex = 11;
			this.btnAddWorkType.Text = "+";
			this.btnAddWorkType.Click += new System.EventHandler(this.btnAddWorkType_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl1.Controls.Add(this.tabPage0);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(472, 344);
			this.tabControl1.TabIndex = 13;
			// 
			// tabPage0
			// 
			this.tabPage0.Controls.Add(this.groupBox5);
			this.tabPage0.Controls.Add(this.groupBox2);
			this.tabPage0.Controls.Add(this.grpColorCodeListview);
			this.tabPage0.Controls.Add(this.grpLanguage);
			this.tabPage0.Controls.Add(this.groupBox8);
			this.tabPage0.Location = new System.Drawing.Point(4, 25);
			this.tabPage0.Name = "tabPage0";
			this.tabPage0.Size = new System.Drawing.Size(464, 315);
			this.tabPage0.TabIndex = 3;
			this.tabPage0.Text = "Allgemein I";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkGUIDenySavingEmptyEntry);
			this.groupBox5.Controls.Add(this.chkGUIAskBeforeDeleteEntry);
			this.groupBox5.Controls.Add(this.chkGUIAskBeforeUpdateEntry);
			this.groupBox5.Controls.Add(this.label25);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(224, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(232, 176);
			this.groupBox5.TabIndex = 10;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Sicherheitsabfragen";
			// 
			// chkGUIDenySavingEmptyEntry
			// 
			this.chkGUIDenySavingEmptyEntry.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkGUIDenySavingEmptyEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkGUIDenySavingEmptyEntry.Location = new System.Drawing.Point(22, 120);
			this.chkGUIDenySavingEmptyEntry.Name = "chkGUIDenySavingEmptyEntry";
			this.chkGUIDenySavingEmptyEntry.Size = new System.Drawing.Size(204, 28);
			this.chkGUIDenySavingEmptyEntry.TabIndex = 17;
			this.chkGUIDenySavingEmptyEntry.Text = "Speichern von Einträgen mit leerem \"Beschreibung\"-Feld unterbinden";
			// 
			// chkGUIAskBeforeDeleteEntry
			// 
			this.chkGUIAskBeforeDeleteEntry.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkGUIAskBeforeDeleteEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkGUIAskBeforeDeleteEntry.Location = new System.Drawing.Point(22, 88);
			this.chkGUIAskBeforeDeleteEntry.Name = "chkGUIAskBeforeDeleteEntry";
			this.chkGUIAskBeforeDeleteEntry.Size = new System.Drawing.Size(204, 28);
			this.chkGUIAskBeforeDeleteEntry.TabIndex = 16;
			this.chkGUIAskBeforeDeleteEntry.Text = "Sicherheitsabfrage beim Löschen eines Eintrags";
			// 
			// chkGUIAskBeforeUpdateEntry
			// 
			this.chkGUIAskBeforeUpdateEntry.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkGUIAskBeforeUpdateEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkGUIAskBeforeUpdateEntry.Location = new System.Drawing.Point(24, 56);
			this.chkGUIAskBeforeUpdateEntry.Name = "chkGUIAskBeforeUpdateEntry";
			this.chkGUIAskBeforeUpdateEntry.Size = new System.Drawing.Size(204, 28);
			this.chkGUIAskBeforeUpdateEntry.TabIndex = 15;
			this.chkGUIAskBeforeUpdateEntry.Text = "Sicherheitsabfrage bei Update eines Eintrags";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(8, 16);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(216, 40);
			this.label25.TabIndex = 14;
			this.label25.Text = "Hier haben Sie die Möglichkeit, diverse Sicherheitsabfragen abzuschalten.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.cmbDayStartHour);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 208);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 104);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Arbeitsbeginn";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 23);
			this.label19.TabIndex = 4;
			this.label19.Text = "Uhrzeit (hh:mm):";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbDayStartHour
			// 
			this.cmbDayStartHour.Location = new System.Drawing.Point(96, 72);
			this.cmbDayStartHour.Name = "cmbDayStartHour";
			this.cmbDayStartHour.Size = new System.Drawing.Size(96, 21);
			this.cmbDayStartHour.TabIndex = 3;
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label20.Location = new System.Drawing.Point(8, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(192, 56);
			this.label20.TabIndex = 2;
			this.label20.Text = "Geben Sie hier an, mit welcher Uhrzeit Ihr Arbeitstag beginnt. Bitte achten Sie au" +
				"f korrektes 24-Stunden-Format.";
			// 
			// grpColorCodeListview
			// 
			this.grpColorCodeListview.Controls.Add(this.label11);
			this.grpColorCodeListview.Controls.Add(this.chkColorCodeListview);
			this.grpColorCodeListview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpColorCodeListview.Location = new System.Drawing.Point(8, 104);
			this.grpColorCodeListview.Name = "grpColorCodeListview";
			this.grpColorCodeListview.Size = new System.Drawing.Size(208, 104);
			this.grpColorCodeListview.TabIndex = 5;
			this.grpColorCodeListview.TabStop = false;
			this.grpColorCodeListview.Text = "ColorCoding";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(192, 56);
			this.label11.TabIndex = 12;
			this.label11.Text = "Mit dieser Option stellen Sie ein, ob Sie in der Tagesdarstellung die editierbaren" +
				" Spalten farblich hervorgehoben haben möchten.";
			// 
			// chkColorCodeListview
			// 
			this.chkColorCodeListview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkColorCodeListview.Location = new System.Drawing.Point(24, 72);
			this.chkColorCodeListview.Name = "chkColorCodeListview";
			this.chkColorCodeListview.Size = new System.Drawing.Size(176, 24);
			this.chkColorCodeListview.TabIndex = 13;
			this.chkColorCodeListview.Text = "ColorCoding verwenden";
			this.chkColorCodeListview.CheckedChanged += new System.EventHandler(this.chkColorCodeListview_CheckedChanged);
			// 
			// grpLanguage
			// 
			this.grpLanguage.Controls.Add(this.cmbLanguage);
			this.grpLanguage.Controls.Add(this.label17);
			this.grpLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpLanguage.Location = new System.Drawing.Point(8, 8);
			this.grpLanguage.Name = "grpLanguage";
			this.grpLanguage.Size = new System.Drawing.Size(208, 96);
			this.grpLanguage.TabIndex = 4;
			this.grpLanguage.TabStop = false;
			this.grpLanguage.Text = "Sprachauswahl";
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.Location = new System.Drawing.Point(8, 64);
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.Size = new System.Drawing.Size(192, 21);
			this.cmbLanguage.TabIndex = 14;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(192, 56);
			this.label17.TabIndex = 13;
			this.label17.Text = "Bitte wählen Sie hier die für die Darstellung der Oberflächentexte verwendete Spr" +
				"ache.";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.numHourFactor);
			this.groupBox8.Controls.Add(this.chkHourFactor);
			this.groupBox8.Controls.Add(this.label29);
			this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox8.Location = new System.Drawing.Point(224, 184);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(232, 128);
			this.groupBox8.TabIndex = 6;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Faktor für Zeiteinheiten";
			// 
			// numHourFactor
			// 
			this.numHourFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.numHourFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numHourFactor.Location = new System.Drawing.Point(112, 96);
			this.numHourFactor.Name = "numHourFactor";
			this.numHourFactor.Size = new System.Drawing.Size(72, 20);
			this.numHourFactor.TabIndex = 4;
			this.numHourFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numHourFactor.Value = new System.Decimal(new int[] {
																		4,
																		0,
																		0,
																		0});
			// 
			// chkHourFactor
			// 
			this.chkHourFactor.Checked = true;
			this.chkHourFactor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHourFactor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkHourFactor.Location = new System.Drawing.Point(8, 96);
			this.chkHourFactor.Name = "chkHourFactor";
			this.chkHourFactor.TabIndex = 3;
			this.chkHourFactor.Text = "Faktor:";
			// 
			// label29
			// 
			this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label29.Location = new System.Drawing.Point(8, 16);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(216, 80);
			this.label29.TabIndex = 2;
			this.label29.Text = "Falls eingeschaltet wird der angegebene Faktor wird verwendet, um in der Report-An" +
				"sicht eine zusätzliche Spalte mit frei definierbaren Zeiteinheiten zu erstellen." +
				" (Stunden x Faktor)";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox7);
			this.tabPage5.Controls.Add(this.groupBox6);
			this.tabPage5.Controls.Add(this.groupBox4);
			this.tabPage5.Controls.Add(this.grpDBPath);
			this.tabPage5.Location = new System.Drawing.Point(4, 25);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(464, 315);
			this.tabPage5.TabIndex = 5;
			this.tabPage5.Text = "Allgemein II";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtExpSavePath);
			this.groupBox7.Controls.Add(this.btnBrowseForExpSavePath);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Location = new System.Drawing.Point(8, 152);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(448, 64);
			this.groupBox7.TabIndex = 11;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Speicherort von erzeugten Spesenberichten";
			// 
			// txtExpSavePath
			// 
			this.txtExpSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExpSavePath.Location = new System.Drawing.Point(8, 24);
			this.txtExpSavePath.Name = "txtExpSavePath";
			this.txtExpSavePath.Size = new System.Drawing.Size(384, 20);
			this.txtExpSavePath.TabIndex = 2;
			this.txtExpSavePath.Text = "";
			// 
			// btnBrowseForExpSavePath
			// 
			this.btnBrowseForExpSavePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowseForExpSavePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowseForExpSavePath.Location = new System.Drawing.Point(400, 24);
			this.btnBrowseForExpSavePath.Name = "btnBrowseForExpSavePath";
			this.btnBrowseForExpSavePath.Size = new System.Drawing.Size(32, 24);
			this.btnBrowseForExpSavePath.TabIndex = 1;
			this.btnBrowseForExpSavePath.Text = "...";
			this.btnBrowseForExpSavePath.Click += new System.EventHandler(this.btnBrowseForExpSavePath_Click);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label26);
			this.groupBox6.Controls.Add(this.label27);
			this.groupBox6.Controls.Add(this.numWeeklyWorkHours);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(264, 0);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(192, 144);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Wochenarbeitsstunden";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 112);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(64, 23);
			this.label26.TabIndex = 3;
			this.label26.Text = "Stunden";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label27
			// 
			this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label27.Location = new System.Drawing.Point(8, 16);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(176, 96);
			this.label27.TabIndex = 1;
			this.label27.Text = "Geben Sie hier die Anzahl an Wochenstunden an, welche Ihrer vertraglichen Regelarb" +
				"eitszeit entspricht. Der hier angegebene Wert wird u. a. beim Zeichnen der Diagr" +
				"amme verwendet.";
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
			this.numWeeklyWorkHours.Location = new System.Drawing.Point(32, 112);
			this.numWeeklyWorkHours.Name = "numWeeklyWorkHours";
			this.numWeeklyWorkHours.Size = new System.Drawing.Size(72, 20);
			this.numWeeklyWorkHours.TabIndex = 2;
			this.numWeeklyWorkHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label18);
			this.groupBox4.Controls.Add(this.txtExpTplPath);
			this.groupBox4.Controls.Add(this.btnBrowseForExpTpl);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(8, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(248, 144);
			this.groupBox4.TabIndex = 9;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Spesen-Vorlage";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(168, 56);
			this.label18.TabIndex = 14;
			this.label18.Text = "Bitte wählen Sie hier die für die Spesenberechnung zu verwendende Vorlage.";
			// 
			// txtExpTplPath
			// 
			this.txtExpTplPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExpTplPath.Location = new System.Drawing.Point(8, 112);
			this.txtExpTplPath.Name = "txtExpTplPath";
			this.txtExpTplPath.Size = new System.Drawing.Size(232, 20);
			this.txtExpTplPath.TabIndex = 2;
			this.txtExpTplPath.Text = "";
			// 
			// btnBrowseForExpTpl
			// 
			this.btnBrowseForExpTpl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowseForExpTpl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowseForExpTpl.Location = new System.Drawing.Point(208, 80);
			this.btnBrowseForExpTpl.Name = "btnBrowseForExpTpl";
			this.btnBrowseForExpTpl.Size = new System.Drawing.Size(32, 24);
			this.btnBrowseForExpTpl.TabIndex = 1;
			this.btnBrowseForExpTpl.Text = "...";
			this.btnBrowseForExpTpl.Click += new System.EventHandler(this.btnBrowseForExpTpl_Click);
			// 
			// grpDBPath
			// 
			this.grpDBPath.Controls.Add(this.txtDBPath);
			this.grpDBPath.Controls.Add(this.btnBrowseForDBPath);
			this.grpDBPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDBPath.Location = new System.Drawing.Point(8, 224);
			this.grpDBPath.Name = "grpDBPath";
			this.grpDBPath.Size = new System.Drawing.Size(448, 64);
			this.grpDBPath.TabIndex = 8;
			this.grpDBPath.TabStop = false;
			this.grpDBPath.Text = "Pfad zur Datenbank (FenneFen.NET.store)";
			// 
			// txtDBPath
			// 
			this.txtDBPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDBPath.Location = new System.Drawing.Point(8, 24);
			this.txtDBPath.Name = "txtDBPath";
			this.txtDBPath.Size = new System.Drawing.Size(384, 20);
			this.txtDBPath.TabIndex = 2;
			this.txtDBPath.Text = "";
			// 
			// btnBrowseForDBPath
			// 
			this.btnBrowseForDBPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowseForDBPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowseForDBPath.Location = new System.Drawing.Point(400, 24);
			this.btnBrowseForDBPath.Name = "btnBrowseForDBPath";
			this.btnBrowseForDBPath.Size = new System.Drawing.Size(32, 24);
			this.btnBrowseForDBPath.TabIndex = 1;
			this.btnBrowseForDBPath.Text = "...";
			this.btnBrowseForDBPath.Click += new System.EventHandler(this.btnBrowseForDBPath_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox3);
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(464, 315);
			this.tabPage4.TabIndex = 4;
			this.tabPage4.Text = "Feiertage";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnRenHoliday);
			this.groupBox3.Controls.Add(this.label21);
			this.groupBox3.Controls.Add(this.label22);
			this.groupBox3.Controls.Add(this.btnDelHoliday);
			this.groupBox3.Controls.Add(this.label23);
			this.groupBox3.Controls.Add(this.btnAddHoliday);
			this.groupBox3.Controls.Add(this.lstHolidays);
			this.groupBox3.Controls.Add(this.label24);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(448, 288);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Feiertagserfassung";
			// 
			// btnRenHoliday
			// 
			this.btnRenHoliday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRenHoliday.Location = new System.Drawing.Point(224, 240);
			this.btnRenHoliday.Name = "btnRenHoliday";
			this.btnRenHoliday.Size = new System.Drawing.Size(24, 16);
			this.btnRenHoliday.TabIndex = 29;
			this.btnRenHoliday.Text = "#";
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(256, 240);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(160, 16);
			this.label21.TabIndex = 30;
			this.label21.Text = "Feiertag umbenennen";
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(40, 240);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(160, 16);
			this.label22.TabIndex = 27;
			this.label22.Text = "Feiertag hinzufügen";
			// 
			// btnDelHoliday
			// 
			this.btnDelHoliday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelHoliday.Location = new System.Drawing.Point(8, 264);
			this.btnDelHoliday.Name = "btnDelHoliday";
			this.btnDelHoliday.Size = new System.Drawing.Size(24, 16);
			this.btnDelHoliday.TabIndex = 26;
			this.btnDelHoliday.Text = "-";
			this.btnDelHoliday.Click += new System.EventHandler(this.btnDelHoliday_Click);
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label23.Location = new System.Drawing.Point(40, 264);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(160, 16);
			this.label23.TabIndex = 28;
			this.label23.Text = "Feiertag  löschen";
			// 
			// btnAddHoliday
			// 
			this.btnAddHoliday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddHoliday.Location = new System.Drawing.Point(8, 240);
			this.btnAddHoliday.Name = "btnAddHoliday";
			this.btnAddHoliday.Size = new System.Drawing.Size(24, 16);
			this.btnAddHoliday.TabIndex = 25;
			this.btnAddHoliday.Text = "+";
			this.btnAddHoliday.Click += new System.EventHandler(this.btnAddHoliday_Click);
			// 
			// lstHolidays
			// 
			this.lstHolidays.AllowColumnReorder = true;
			this.lstHolidays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstHolidays.CheckBoxes = true;
			this.lstHolidays.FullRowSelect = true;
			this.lstHolidays.GridLines = true;
			this.lstHolidays.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstHolidays.Location = new System.Drawing.Point(8, 40);
			this.lstHolidays.MultiSelect = false;
			this.lstHolidays.Name = "lstHolidays";
			this.lstHolidays.Size = new System.Drawing.Size(432, 192);
			this.lstHolidays.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstHolidays.TabIndex = 24;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 16);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(432, 24);
			this.label24.TabIndex = 23;
			this.label24.Text = "Verwalten Sie hier Ihre Feiertage.";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.grpVacWorkType);
			this.tabPage1.Controls.Add(this.grpUrlaub);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(464, 315);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Urlaubsverwaltung";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkVacIncludeSun);
			this.groupBox1.Controls.Add(this.chkVacIncludeSat);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 160);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(448, 144);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Handling von Wochenenden";
			// 
			// chkVacIncludeSun
			// 
			this.chkVacIncludeSun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkVacIncludeSun.Location = new System.Drawing.Point(232, 104);
			this.chkVacIncludeSun.Name = "chkVacIncludeSun";
			this.chkVacIncludeSun.Size = new System.Drawing.Size(208, 24);
			this.chkVacIncludeSun.TabIndex = 5;
			this.chkVacIncludeSun.Text = "Sonntage einbeziehen";
			// 
			// chkVacIncludeSat
			// 
			this.chkVacIncludeSat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkVacIncludeSat.Location = new System.Drawing.Point(40, 104);
			this.chkVacIncludeSat.Name = "chkVacIncludeSat";
			this.chkVacIncludeSat.Size = new System.Drawing.Size(192, 24);
			this.chkVacIncludeSat.TabIndex = 4;
			this.chkVacIncludeSat.Text = "Samstage einbeziehen";
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label15.Location = new System.Drawing.Point(8, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(432, 80);
			this.label15.TabIndex = 3;
			this.label15.Text = @"Geben Sie hier an, ob Samstage und/oder Sonntage in die Urlaubsberechnung mit einbezogen werden sollen. Beachten Sie, dass bspw. bei einbezogenen Sonntagen jeder übers Wochenende eingetragene Urlaub zur Folge hat, dass ein Sonntag als Urlaubstag markiert wird und vom Gesamturlaub abgezogen wird.";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grpVacWorkType
			// 
			this.grpVacWorkType.Controls.Add(this.cmbVacProject);
			this.grpVacWorkType.Controls.Add(this.label14);
			this.grpVacWorkType.Controls.Add(this.label13);
			this.grpVacWorkType.Controls.Add(this.cmbVacWorkType);
			this.grpVacWorkType.Controls.Add(this.label12);
			this.grpVacWorkType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpVacWorkType.Location = new System.Drawing.Point(184, 8);
			this.grpVacWorkType.Name = "grpVacWorkType";
			this.grpVacWorkType.Size = new System.Drawing.Size(272, 144);
			this.grpVacWorkType.TabIndex = 1;
			this.grpVacWorkType.TabStop = false;
			this.grpVacWorkType.Text = "Projekt && Arbeitstyp für Urlaub";
			// 
			// cmbVacProject
			// 
			this.cmbVacProject.Location = new System.Drawing.Point(72, 112);
			this.cmbVacProject.Name = "cmbVacProject";
			this.cmbVacProject.Size = new System.Drawing.Size(192, 21);
			this.cmbVacProject.TabIndex = 6;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 112);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 23);
			this.label14.TabIndex = 5;
			this.label14.Text = "Projekt";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 80);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 23);
			this.label13.TabIndex = 4;
			this.label13.Text = "Arbeitstyp";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbVacWorkType
			// 
			this.cmbVacWorkType.Location = new System.Drawing.Point(72, 80);
			this.cmbVacWorkType.Name = "cmbVacWorkType";
			this.cmbVacWorkType.Size = new System.Drawing.Size(192, 21);
			this.cmbVacWorkType.TabIndex = 3;
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label12.Location = new System.Drawing.Point(8, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(256, 44);
			this.label12.TabIndex = 2;
			this.label12.Text = "Geben Sie hier an, mit welchem Arbeitstyp und mit welchem Projekt Urlaub in der D" +
				"atenbank verknüpft werden soll.";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.grpProjects);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(464, 315);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Projektliste";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.grpWorkTypes);
			this.tabPage3.Location = new System.Drawing.Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(464, 315);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Arbeitstypen";
			// 
			// frmOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(490, 392);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Einstellungen";
			this.Load += new System.EventHandler(this.frmOptions_Load);
			this.grpUrlaub.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numVacation)).EndInit();
			this.grpProjects.ResumeLayout(false);
			this.grpWorkTypes.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage0.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.grpColorCodeListview.ResumeLayout(false);
			this.grpLanguage.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numHourFactor)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numWeeklyWorkHours)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.grpDBPath.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.grpVacWorkType.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills every control once the form loads; the constructor only builds them.
		/// </summary>
		private void frmOptions_Load(object sender, System.EventArgs e)
		{
			this.FillForm();
		}

		/// <summary>
		/// Reloads every control from GlobalCfg and the database. It clears lists, columns and
		/// combo bindings first so it can run repeatedly, and the add, delete and visibility
		/// handlers call it after each change. Because it rereads all settings, any unsaved edits
		/// in other tabs are reset to the stored values whenever a list is changed.
		/// </summary>
		private void FillForm() 
		{
			// Setting Checked raises CheckedChanged, which writes the same value straight back
			// into GlobalCfg.
			this.chkColorCodeListview.Checked = Global.GlobalCfg.ColorCodeListView;
			
			// A temporary main form is created only to borrow its FillWorkBox routine for filling
			// the start-time combo, and is disposed right after.
			frmMain m = new frmMain();
			m.FillWorkBox(cmbDayStartHour, 0, 0, false, false);
			m.Dispose();
			// FindString matches the first item that starts with the stored text, ignoring case;
			// if none does, it returns -1, which leaves the combo with no selection.
			cmbDayStartHour.SelectedIndex = cmbDayStartHour.FindString(Global.GlobalCfg.DayStartHour);

			chkGUIAskBeforeUpdateEntry.Checked = Global.GlobalCfg.AskBeforeUpdateEntry;
			chkGUIAskBeforeDeleteEntry.Checked = Global.GlobalCfg.AskBeforeDeleteEntry;
			chkGUIDenySavingEmptyEntry.Checked = Global.GlobalCfg.DenySavingEmptyEntry;

			this.chkHourFactor.Checked = Global.GlobalCfg.HourFactorEnabled;
			// NumericUpDown throws on values outside its Minimum and Maximum (left at 0 and 100
			// here), so the stored factor and weekly hours must fall in that range.
			this.numHourFactor.Value = Global.GlobalCfg.HourFactor;
			this.txtExpTplPath.Text = Global.GlobalCfg.ExpensesTemplate;
			this.numWeeklyWorkHours.Value = (Decimal)Global.GlobalCfg.WeeklyWorkHours;
			this.txtDBPath.Text = Global.GlobalCfg.DBPath;
			this.txtExpSavePath.Text = Global.GlobalCfg.ExpensesReportPath;
			this.lblVacDays.Text = lblVacDays.Text.Replace("XXXX", mainModule.m_dtActSelectedYear.ToString("yyyy"));
			// Vacation days are kept per year and per employee; the dialog always edits the
			// currently selected year of the last used employee.
			numVacation.Value = (Decimal)mainModule.m_oDB.GetVacationOfYear(mainModule.m_dtActSelectedYear, mainModule.m_iLastUsedEmployeeID);
			
			// The binding must be dropped before Items.Clear, because a combo bound to a
			// DataSource does not allow its Items to be changed directly.
			cmbVacWorkType.DataSource = null;
			cmbVacWorkType.Items.Clear();
			// Only visible work types are offered, so a configured vacation work type that has
			// been hidden cannot be selected here.
			cmbVacWorkType.DataSource = mainModule.m_oDB.GetVisibleWorkTypes();
			cmbVacWorkType.DisplayMember = cConstants.DataBase.WorkTypeName;
			cmbVacWorkType.ValueMember = cConstants.DataBase.WorkTypeID;
			try 
			{
				// Any exception while selecting the configured ID is caught and replaced by
				// placeholder text, so the rest of the load still runs.
				cmbVacWorkType.SelectedValue = Global.GlobalCfg.WorkTypeIDforVacation;
			} 
			catch 
			{
				cmbVacWorkType.Text = "<WorkType not Visible>";
			}
			cmbVacProject.DataSource = null;
			cmbVacProject.Items.Clear();
			cmbVacProject.DataSource = mainModule.m_oDB.GetVisibleProjects();
			cmbVacProject.DisplayMember = cConstants.DataBase.ProjectName;
			cmbVacProject.ValueMember = cConstants.DataBase.ProjectID;
			try 
			{
				cmbVacProject.SelectedValue = Global.GlobalCfg.ProjectIDforVacation;
			} 
			catch 
			{
				cmbVacProject.Text = "<Project not Visible>";
			}

			chkVacIncludeSat.Checked = Global.GlobalCfg.IncSaturdayAsVacation;
			chkVacIncludeSun.Checked = Global.GlobalCfg.IncSundayAsVacation;

			DataTable dt = mainModule.m_oDB.GetHolidays();	
			// BeginUpdate and EndUpdate suppress repainting while the list is rebuilt.
			lstHolidays.BeginUpdate();
			lstHolidays.Items.Clear();						
			lstHolidays.Columns.Clear();
			lstHolidays.View = System.Windows.Forms.View.Details;
			lstHolidays.FullRowSelect = true;				

			//create the layout
			lstHolidays.Columns.Add("Datum", -2, HorizontalAlignment.Left);
			// A width of -2 sizes each column to fit its header text.
			lstHolidays.Columns.Add("Feiertag", -2, HorizontalAlignment.Left);
					
			// add the concrete list
			ListViewItem it = null;
			foreach(DataRow dr in dt.Rows) 
			{
				it = new ListViewItem(dr[cConstants.DataBase.HolidayDate].ToString(),0);
				// Every row starts unchecked; checking rows is how the user picks holidays for
				// deletion.
				it.Checked = false;
				it.SubItems.Add(dr[cConstants.DataBase.HolidayDesc].ToString());
				lstHolidays.Items.Add(it);
			}
			lstHolidays.EndUpdate();


			//get all the Projects
			dt = mainModule.m_oDB.GetAllProjects();
			// All projects are loaded regardless of visibility, so hidden ones can be made visible
			// again from here.
			lstProjects.BeginUpdate();
			lstProjects.Items.Clear();						//empty the list
			lstProjects.Columns.Clear();
			lstProjects.View = System.Windows.Forms.View.Details;
			lstProjects.FullRowSelect = true;				//select the full row

			//create the layout
			lstProjects.Columns.Add("Projekt", -2, HorizontalAlignment.Left);
			lstProjects.Columns.Add("DLA", -2, HorizontalAlignment.Left);
			lstProjects.Columns.Add("sichtbar", -2, HorizontalAlignment.Left);
					
			// add the concrete list
			it = null;
			foreach(DataRow dr in dt.Rows) 
			{
				it = new ListViewItem(dr[cConstants.DataBase.ProjectName].ToString(),0);
				it.Checked = false;
				it.SubItems.Add(dr[cConstants.DataBase.DLA].ToString());
				// Convert.ToBoolean accepts only the strings True or False (any case, surrounding
				// spaces ignored), so any other stored text throws and ends FillForm at this row.
				it.SubItems.Add(Convert.ToBoolean(dr[cConstants.DataBase.ProjectVisible].ToString()) == true ? "ja" : "nein");
				// Extra subitem beyond the three columns, so it is not displayed;
				// btnVisProject_Click reads it at index 3 to learn the current state.
				it.SubItems.Add(dr[cConstants.DataBase.ProjectVisible].ToString());
				lstProjects.Items.Add(it);
			}
			lstProjects.EndUpdate();
			
			//get all the WorkTypes
			dt = mainModule.m_oDB.GetAllWorkTypes();
			this.lstWorkTypes.BeginUpdate();
			this.lstWorkTypes.Items.Clear();						//empty the list
			this.lstWorkTypes.Columns.Clear();
			this.lstWorkTypes.View = System.Windows.Forms.View.Details;
			this.lstWorkTypes.FullRowSelect = true;					//select the full row

			//create the layout
			this.lstWorkTypes.Columns.Add("WorkType", -2, HorizontalAlignment.Left);
			this.lstWorkTypes.Columns.Add("sichtbar", -2, HorizontalAlignment.Left);
					
			// add the concrete list
			it = null;
			foreach(DataRow dr in dt.Rows) 
			{
				it = new ListViewItem(dr[cConstants.DataBase.WorkTypeName].ToString(),0);
				it.Checked = false;
				it.SubItems.Add(Convert.ToBoolean(dr[cConstants.DataBase.WorkTypeVisible].ToString()) == true ? "ja" : "nein");
				// Hidden raw flag at subitem index 2, read back by btnVisWorkType_Click.
				it.SubItems.Add(dr[cConstants.DataBase.WorkTypeVisible].ToString());
				this.lstWorkTypes.Items.Add(it);
			}
			this.lstWorkTypes.EndUpdate();
		}

		private void chkColorCodeListview_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes to GlobalCfg on every change, so this setting takes effect in memory without
			// Save and Cancel does not undo it; the config file is still written only on Save.
			Global.GlobalCfg.ColorCodeListView = chkColorCodeListview.Checked;
		}

		private void btnBrowseForDBPath_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				this.folderBrowseDialog.Description = "Datenbankverzeichnis wählen...";
				DialogResult dr = this.folderBrowseDialog.ShowDialog();
				if(dr == DialogResult.OK) 
				{
					// Only the text box is updated; the path reaches GlobalCfg.DBPath when Save is
					// clicked.
					txtDBPath.Text = this.folderBrowseDialog.SelectedPath;
				}
			} 
			catch (Exception exp) 
			{
				Trace.WriteLineIf(m_ts.TraceError, "Während dem Browsen nach dem DB-Pfad trat ein Fehler auf. \r\nMsg: ", exp.Message);
				MessageBox.Show(String.Format(c_sErrMsg, exp.Source, exp.Message));
			}
		}

		private void btnBrowseForExpSavePath_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				this.folderBrowseDialog.Description = "Spesenberichts-Verzeichnis wählen...";
				// Allowed only for this dialog call and set back to false afterwards, so the
				// database browse keeps its designer setting.
				this.folderBrowseDialog.ShowNewFolderButton = true;
				DialogResult dr = this.folderBrowseDialog.ShowDialog();
				if(dr == DialogResult.OK) 
				{
					txtExpSavePath.Text = this.folderBrowseDialog.SelectedPath;
				}
				this.folderBrowseDialog.ShowNewFolderButton = false;
			} 
			catch (Exception exp) 
			{
				Trace.WriteLineIf(m_ts.TraceError, "Während dem Browsen nach dem Spesenberichts-Pfad trat ein Fehler auf. \r\nMsg: ", exp.Message);
				MessageBox.Show(String.Format(c_sErrMsg, exp.Source, exp.Message));
			}
		}

		private void btnBrowseForExpTpl_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				// The properties are set on every click because the same OpenFileDialog instance
				// is reused.
				this.openFileDialog1.Title = "Spesen-Vorlage wählen...";
				this.openFileDialog1.Multiselect = false;
				this.openFileDialog1.RestoreDirectory = true;
				this.openFileDialog1.DereferenceLinks = true;
				this.openFileDialog1.CheckPathExists = true;
				// With both checks on, the dialog refuses names of missing files or folders, so
				// the text box only gets paths that existed when they were picked.
				this.openFileDialog1.CheckFileExists = true;

				DialogResult dr = this.openFileDialog1.ShowDialog();
				if(dr == DialogResult.OK) 
				{
					txtExpTplPath.Text = this.openFileDialog1.FileName;
				}
			} 
			catch (Exception exp) 
			{
				Trace.WriteLineIf(m_ts.TraceError, "Während dem Browsen nach dem Spesenvorlagen-Pfad trat ein Fehler auf. \r\nMsg: ", exp.Message);
				MessageBox.Show(String.Format(c_sErrMsg, exp.Source, exp.Message));
			}
		}

		/// <summary>
		/// Builds a small modal form at run time for entering a project name and DLA number;
		/// btnAddProjectToDB_Click handles its button. After the form closes, the lists are
		/// refilled so a new project appears.
		/// </summary>
		private void btnAddProject_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Label lblInfo = new Label();
				lblInfo.Width = 250;
				lblInfo.Height = 30;
				lblInfo.Location = new Point(10,10);
				lblInfo.Text = "Bitte geben Sie den Namen des Projekts und die Auftragsnr an, welche Sie hinzufügen möchten.";
			
				Label lblPrjName = new Label();
				lblPrjName.Width = 90;
				lblPrjName.Height = 30;
				lblPrjName.Location = new Point(10,50);
				lblPrjName.Text = "Projektname:";
			
				Label lblPrjDLA = new Label();
				lblPrjDLA.Width = 90;
				lblPrjDLA.Height = 30;
				lblPrjDLA.Location = new Point(10,80);
				lblPrjDLA.Text = "DLA-Nummer:";

				TextBox txtPrjName = new TextBox();
				txtPrjName.Location = new Point(100,50);
				txtPrjName.Width = 140;

				TextBox txtPrjDLA = new TextBox();
				txtPrjDLA.Location = new Point(100,80);
				txtPrjDLA.Width = 140;

				Button btnOK = new Button();
				btnOK.Location = new Point (190,110);
				btnOK.Text = "Hinzu";
		
				btnOK.Click += new System.EventHandler(this.btnAddProjectToDB_Click);
				
				Form frmTemp = new Form();
				frmTemp.Size = new System.Drawing.Size(280,160);
				frmTemp.Text = "Projekt hinzufügen";

				frmTemp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				// AcceptButton makes Enter in either text box act like clicking the button.
				frmTemp.AcceptButton = btnOK;

				// The add order fixes the indexes btnAddProjectToDB_Click relies on: Controls[0]
				// is the info label, [1] the name box and [2] the DLA box. Reordering these lines
				// breaks that lookup.
				frmTemp.Controls.Add(lblInfo);
				frmTemp.Controls.Add(txtPrjName);
				frmTemp.Controls.Add(txtPrjDLA);
				frmTemp.Controls.Add(lblPrjName);
				frmTemp.Controls.Add(lblPrjDLA);
				frmTemp.Controls.Add(btnOK);

				frmTemp.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				frmTemp.ShowInTaskbar = false;
				// ShowDialog blocks until the handler or the user closes the form, so disposing
				// and refilling happen afterwards.
				frmTemp.ShowDialog();
				frmTemp.Dispose();

				//Fill Form
				FillForm();
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		/// <summary>
		/// Two-state button handler. While the button text is Hinzu, it validates and inserts;
		/// after a duplicate, the button becomes an OK button whose next click only closes the
		/// form.
		/// </summary>
		private void btnAddProjectToDB_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				// The button sits directly on the temporary form, so its Parent is that form.
				Form f = (Form)((Button)sender).Parent;
				if(((Button)sender).Text == "OK") 
				{
					f.Close();
					return;
				}

				TextBox t1 = (TextBox)f.Controls[1];
				TextBox t2 = (TextBox)f.Controls[2];
		
				// The name is taken as typed, without trimming; an empty name passes the duplicate
				// check unless an existing project also has an empty name.
				string p1 = t1.Text.ToString();
				string p2 = t2.Text.ToString();
				bool bIsUsed = false;

				// check if this project is already in the list, ignoring case as for work types
				foreach (ListViewItem lvi in this.lstProjects.Items)
				{
					// Compares against the names shown in lstProjects, which hold all projects,
					// visible or not. ToUpper on both sides makes Alpha and ALPHA collide. The DLA
					// number is not compared.
					if (lvi.Text.ToUpper() == p1.ToUpper())
						bIsUsed = true;
				}

				// Removing the name box shifts the later controls down by one, but the info label
				// stays at index 0, which is the control the message is written into.
				if(bIsUsed == true) 
				{
					//remove textbox and inform user
					f.Controls.Remove(t1);
					((Button)sender).Text = "OK";	
					f.Text = "Ungültige Eingabe!";
					f.Controls[0].Text = "Dieses Projekt gibt es schon!";
				} 
				else 
				{
					//insert if not
					mainModule.m_oDB.InsertProject(p1, p2, "Insert Description");						
					f.Close();
				}
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		/// <summary>
		/// For each checked project, looks up its ID by name and deletes it only if no entries
		/// reference it; a used project is reported with its entry count and kept. The list is
		/// refilled once after the loop, so CheckedItems stays stable while iterating.
		/// </summary>
		private void btnDelProject_Click(object sender, System.EventArgs e) 
		{
			for(int count1 = 0; count1 < lstProjects.CheckedItems.Count; count1++) 
			{
				int iProjectID = mainModule.m_oDB.GetProjectID(lstProjects.CheckedItems[count1].Text.ToString());
				int iEntries = mainModule.m_oDB.IsProjectUsed(iProjectID);
				if(iEntries != 0) 
				{
					string s = "Mit dem Projekt " + lstProjects.CheckedItems[count1].Text.ToString() + " sind " + iEntries.ToString();
					s += " Einträge assoziiert. \r\n Löschen Sie alle Einträge mit diesem Projekt, erst dann kann das Projekt gelöscht werden.";
					MessageBox.Show(s, "Projekt nicht löschbar!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				} 
				else 
				{
					mainModule.m_oDB.DeleteProject(iProjectID);
				}
			}
			this.FillForm();
		}

		private void btnVisProject_Click(object sender, System.EventArgs e) 
		{
			for(int count1 = 0; count1 < lstProjects.CheckedItems.Count; count1++) 
			{
				int iProjectID = mainModule.m_oDB.GetProjectID(lstProjects.CheckedItems[count1].Text.ToString());
				// Toggles visibility from the hidden raw flag; for example, a stored True leads to
				// SetProjectVisible(id, false).
				bool bProjectVisible = Convert.ToBoolean(lstProjects.CheckedItems[count1].SubItems[3].Text.ToString());
				mainModule.m_oDB.SetProjectVisible(iProjectID, !bProjectVisible);
			}
			this.FillForm();
		}

		/// <summary>
		/// Same run-time dialog pattern as btnAddProject_Click with a single text box: Controls[0]
		/// is the info label, [1] the name box, [2] the caption and [3] the button. btnAddWT_Click
		/// handles the button.
		/// </summary>
		private void btnAddWorkType_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Label lblInfo = new Label();
				lblInfo.Width = 250;
				lblInfo.Height = 30;
				lblInfo.Location = new Point(10,10);
				lblInfo.Text = "Bitte geben Sie den Namen des Arbeitstyps an, welchen Sie hinzufügen möchten.";
			
				Label lblWTName = new Label();
				lblWTName.Width = 90;
				lblWTName.Height = 30;
				lblWTName.Location = new Point(10,50);
				lblWTName.Text = "Arbeitstyp:";

				TextBox txtWTName = new TextBox();
				txtWTName.Location = new Point(100,50);
				txtWTName.Width = 140;

				Button btnOK = new Button();
				btnOK.Location = new Point (190,90);
				btnOK.Text = "Hinzu";
		
				btnOK.Click += new System.EventHandler(this.btnAddWT_Click);
				
				Form frmTemp = new Form();
				frmTemp.Size = new System.Drawing.Size(280,140);
				frmTemp.Text = "Arbeitstyp hinzufügen";

				frmTemp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				frmTemp.AcceptButton = btnOK;

				frmTemp.Controls.Add(lblInfo);
				frmTemp.Controls.Add(txtWTName);
				frmTemp.Controls.Add(lblWTName);
				frmTemp.Controls.Add(btnOK);

				frmTemp.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				frmTemp.ShowInTaskbar = false;
				frmTemp.ShowDialog();
				frmTemp.Dispose();

				//Fill Form
				FillForm();
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		private void btnAddWT_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				Form f = (Form)((Button)sender).Parent;
				if(((Button)sender).Text == "OK") 
				{
					f.Close();
					return;
				}

				TextBox t1 = (TextBox)f.Controls[1];
		
				string p1 = t1.Text.ToString();
				bool bIsUsed = false;

				// check if this worktype is already in the list
				string wt = string.Empty;
				foreach (ListViewItem lvi in this.lstWorkTypes.Items)
				{
					wt = lvi.Text;
					// Case-insensitive match against all work types in the list, hidden ones
					// included, so Meeting is rejected when MEETING exists.
					if (wt.ToUpper() == p1.ToUpper())
						bIsUsed = true;
				}

				if(bIsUsed == true) 
				{
					//remove textbox and inform user
					f.Controls.Remove(t1);
					((Button)sender).Text = "OK";	
					f.Text = "Ungültige Eingabe!";
					f.Controls[0].Text = "Diesen Arbeitstyp gibt es schon!";
				} 
				else 
				{
					//insert if not
					mainModule.m_oDB.InsertWorkType(p1, "Insert Description");						
					f.Close();
				}
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		/// <summary>
		/// Same rule as for projects: a work type is deleted only when IsWorkTypeUsed reports zero
		/// entries; otherwise its count is shown and it stays.
		/// </summary>
		private void btnDelWorkType_Click(object sender, System.EventArgs e) 
		{
			for(int count1 = 0; count1 < lstWorkTypes.CheckedItems.Count; count1++) 
			{
				int i = mainModule.m_oDB.GetWorkTypeID(lstWorkTypes.CheckedItems[count1].Text.ToString());
				int c = mainModule.m_oDB.IsWorkTypeUsed(i);
				if(c != 0) 
				{
					string s = "Mit dem Arbeitstyp " + lstWorkTypes.CheckedItems[count1].Text.ToString() + " sind " + c.ToString();
					s += " Einträge assoziiert. \r\n Löschen Sie alle Einträge mit diesem Arbeitstyp, erst dann kann der Arbeitstyp gelöscht werden.";
					MessageBox.Show(s, "Arbeitstyp nicht löschbar!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				} 
				else 
				{
					mainModule.m_oDB.DeleteWorkType(i);
				}
			}
			this.FillForm();
		}

		private void btnVisWorkType_Click(object sender, System.EventArgs e) 
		{
			for(int count1 = 0; count1 < lstWorkTypes.CheckedItems.Count; count1++) 
			{
				int i = mainModule.m_oDB.GetWorkTypeID(lstWorkTypes.CheckedItems[count1].Text.ToString());
				// Reads the hidden raw flag at subitem index 2 and stores its inverse.
				bool v = Convert.ToBoolean(lstWorkTypes.CheckedItems[count1].SubItems[2].Text.ToString());
				mainModule.m_oDB.SetWorkTypeVisible(i, !v);
			}
			this.FillForm();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Disposes the form without copying any control back; database changes made through
			// the list buttons and the color-coding setting remain as already stored.
			this.Dispose();
		}

		/// <summary>
		/// Copies control values into GlobalCfg, stores the vacation days in the database, writes
		/// the config file and closes. The settings reach the file only through this path.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Store some stuff
			Global.GlobalCfg.ExpensesTemplate = this.txtExpTplPath.Text;
			Global.GlobalCfg.ExpensesReportPath = this.txtExpSavePath.Text;
			Global.GlobalCfg.DBPath = this.txtDBPath.Text;
			// Takes the combo text rather than the selected item, so a time typed into the edit
			// box is stored as entered.
			Global.GlobalCfg.DayStartHour = cmbDayStartHour.Text.ToString();

			// Store Security Settings
			Global.GlobalCfg.AskBeforeUpdateEntry = chkGUIAskBeforeUpdateEntry.Checked;
			Global.GlobalCfg.AskBeforeDeleteEntry = chkGUIAskBeforeDeleteEntry.Checked;
			Global.GlobalCfg.DenySavingEmptyEntry = chkGUIDenySavingEmptyEntry.Checked;

			// Store the stuff for the report chart so we can change it later
			Global.GlobalCfg.WeeklyWorkHours = Convert.ToDouble(Math.Round(this.numWeeklyWorkHours.Value,2));
			Global.GlobalCfg.HourFactorEnabled = this.chkHourFactor.Checked;
			// numHourFactor has no decimal places, so the conversion yields the integer shown.
			Global.GlobalCfg.HourFactor = Convert.ToInt32(this.numHourFactor.Value);
		
			// Store the Vacation stuff here; a hidden or missing work type or project leaves no
			// selection, and the configured ID is kept.
			if (cmbVacWorkType.SelectedValue != null)
				Global.GlobalCfg.WorkTypeIDforVacation = (int)cmbVacWorkType.SelectedValue;
			if (cmbVacProject.SelectedValue != null)
				Global.GlobalCfg.ProjectIDforVacation = (int)cmbVacProject.SelectedValue;			
			// Written to the database right away, for the same year and employee FillForm read it
			// from, before the config file is written.
			mainModule.m_oDB.SetVacationOfYear(mainModule.m_dtActSelectedYear, 
											   mainModule.m_iLastUsedEmployeeID, 
											   Convert.ToDouble(this.numVacation.Value));
			Global.GlobalCfg.IncSaturdayAsVacation = this.chkVacIncludeSat.Checked;
			Global.GlobalCfg.IncSundayAsVacation = this.chkVacIncludeSun.Checked;

			// Write the file
			Global.GlobalCfg.WriteConfigFile();
			// Quit properly
			this.Close();
		}

		/// <summary>
		/// Builds the holiday entry form with Controls[0] as the info label, [1] the name box, [2]
		/// the date picker, [3] and [4] the captions and [5] the button. btnAddHoldidayToDB_Click
		/// depends on this order.
		/// </summary>
		private void btnAddHoliday_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Label lblInfo = new Label();
				lblInfo.Width = 250;
				lblInfo.Height = 30;
				lblInfo.Location = new Point(10,10);
				lblInfo.Text = "Bitte geben Sie den Feiertag an, welchen Sie hinzufügen möchten.";
			
				Label lblPrjName = new Label();
				lblPrjName.Width = 90;
				lblPrjName.Height = 30;
				lblPrjName.Location = new Point(10,50);
				lblPrjName.Text = "Feiertagsname:";

				Label lblDate = new Label();
				lblDate.Width = 90;
				lblDate.Height = 30;
				lblDate.Location = new Point(10,80);
				lblDate.Text = "Datum:";

				TextBox txtPrjName = new TextBox();
				txtPrjName.Location = new Point(100,50);
				txtPrjName.Width = 140;
				DateTimePicker dtpDatum = new DateTimePicker();
				// Limits the picker to the selected year, from the first of January to the
				// thirty-first of December, parsed from yyyy-MM-dd strings.
				dtpDatum.MinDate = Convert.ToDateTime(mainModule.m_dtActSelectedYear.Year.ToString() + "-01-01");
				dtpDatum.MaxDate = Convert.ToDateTime(mainModule.m_dtActSelectedYear.Year.ToString() + "-12-31");
				dtpDatum.Location = new Point(100,80);
				dtpDatum.Width = 140;

				Button btnOK = new Button();
				btnOK.Location = new Point (190,110);
				btnOK.Text = "Hinzu";

				btnOK.Click += new System.EventHandler(this.btnAddHoldidayToDB_Click);
				
				Form frmTemp = new Form();
				frmTemp.Size = new System.Drawing.Size(280,160);
				frmTemp.Text = "Projekt hinzufügen";

				frmTemp.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				frmTemp.AcceptButton = btnOK;

				frmTemp.Controls.Add(lblInfo);
				frmTemp.Controls.Add(txtPrjName);
				frmTemp.Controls.Add(dtpDatum);
				frmTemp.Controls.Add(lblPrjName);
				frmTemp.Controls.Add(lblDate);
				frmTemp.Controls.Add(btnOK);

				frmTemp.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				frmTemp.ShowInTaskbar = false;
				frmTemp.ShowDialog();
				frmTemp.Dispose();

				//Fill Form
				FillForm();
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		/// <summary>
		/// Inserts a holiday keyed only by day and month, or switches the form into the
		/// duplicate-message state.
		/// </summary>
		private void btnAddHoldidayToDB_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				Form f = (Form)((Button)sender).Parent;
				if(((Button)sender).Text == "OK") 
				{
					f.Close();
					return;
				}

				TextBox t1 = (TextBox)f.Controls[1];
				DateTimePicker d = (DateTimePicker)f.Controls[2];
		
				string p1 = t1.Text.ToString();
				// The year is dropped: the third of October becomes 03.10., so the same holiday
				// matches in any year.
				string s = d.Value.ToString("dd.MM.");
				bool bIsUsed = false;

				// check if this holiday is already in DB
				DataTable dt = mainModule.m_oDB.GetHolidays();
				// Compares the second column of every stored holiday with the new date text; once
				// a match sets bIsUsed, later rows keep it true. The name is not compared.
				foreach(DataRow dr in dt.Rows) 
					bIsUsed = dr[1].ToString() == s ? true : bIsUsed;

				if(bIsUsed == true) 
				{
					//remove textbox and inform user
					f.Controls.Remove(t1);
					((Button)sender).Text = "OK";	
					f.Text = "Ungültige Eingabe!";
					f.Controls[0].Text = "Diesen Feiertag gibt es schon!";
                    #region Remove Controls
                    // After t1 is removed, the controls are info label, picker, name caption, date
                    // caption and button. Removing index 1, then 2, then 1 takes out the picker,
                    // the date caption and the name caption, leaving only the info label and the
                    // OK button.
                    f.Controls.Remove(f.Controls[1]);
					f.Controls.Remove(f.Controls[2]);
					f.Controls.Remove(f.Controls[1]);
                    #endregion
                } 
				else 
				{
					//insert if not
					mainModule.m_oDB.InsertHoliday(p1, s);						
					f.Close();
				}
			} 
			catch (Exception exp) 
			{
				Trace.WriteLine("Error: " + exp.Message + "; Source: " + exp.Source);
				MessageBox.Show("Error: " + exp.Message + "; Source: " + exp.Source);
			}
		}

		/// <summary>
		/// Looks up each checked holiday by its date text. A result of -1 from GetHolidayID means
		/// no match and is reported; otherwise the row is deleted. The list is refilled once
		/// afterwards.
		/// </summary>
		private void btnDelHoliday_Click(object sender, System.EventArgs e) 
		{
			for(int count1 = 0; count1 < lstHolidays.CheckedItems.Count; count1++) 
			{
				int i = mainModule.m_oDB.GetHolidayID(lstHolidays.CheckedItems[count1].Text.ToString());
				if (i == -1)
				{
					string str = "Der Feiertag " + lstHolidays.CheckedItems[count1].Text.ToString() + " wurde nicht gefunden.";
					str += "\r\n Der Eintrag kann nicht gelöscht werden.";
					MessageBox.Show(str, "Feiertag nicht gefunden!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					mainModule.m_oDB.DeleteHoliday(i);
				}
			}
			this.FillForm();
		}
	}
}
