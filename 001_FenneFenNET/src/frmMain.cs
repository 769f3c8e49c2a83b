/*
 * The main window of a work-time recorder. Picking a day in dtCalendar loads that day's entries
 * from mainModule.m_oDB into lstOverview, and the form fields are gathered into a FenneFenEntry
 * that btnSave_Click inserts, or updates when m_bUpdateEntry is set.
 * mainModule.m_dtActSelectedYear holds the selected date and is read by the lookups, status-bar
 * sums and entry reads. After every change the same sequence runs: FillEntries reloads the list,
 * FillWorkTimes seeds the next begin time from the last row's end column, and FillWorkHours
 * refreshes the status bar. The list also supports in-place edits and context-menu copy, move,
 * delete and edit, the first two through small dialogs built in code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenneFen.NET.DataTypes;

namespace FenneFen.NET
{
	/// <summary>
	/// Hauptfenster zur Erfassung der Arbeitszeiten.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region member variables
		private System.Windows.Forms.StatusBar statBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuToolsOptions;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.GroupBox grpWorktime;
		private System.Windows.Forms.Label lblVon;
		private System.Windows.Forms.Label lblBis;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox grpDetails;
		private System.Windows.Forms.ComboBox cmbWorkType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RichTextBox rtfDescription;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton rdiInhouse;
		private System.Windows.Forms.RadioButton rdiCustomer;
		private System.Windows.Forms.GroupBox grpActions;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnReset;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbProject;
		private System.Windows.Forms.StatusBarPanel statVacation;
		private System.Windows.Forms.StatusBarPanel statWeekHours;
		private System.Windows.Forms.StatusBarPanel statActUser;
		private System.Windows.Forms.MonthCalendar dtCalendar;
		/// <summary>
		/// Custom list view that raises SubItemClicked and SubItemEndEditing, both wired in the
		/// constructor, and hosts the in-place editors.
		/// </summary>
		private FenneFen.NET.Controls.myListView lstOverview;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExport;
		private System.Windows.Forms.MenuItem mnuFileExportToCSV;
		private System.Windows.Forms.MenuItem mnuFileExportToText;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem mnuReports;
		private System.Windows.Forms.MenuItem mnuReportsCreate;
		private System.Windows.Forms.MenuItem mnuReportsGraph;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuToolsVacation;
		private System.Windows.Forms.MenuItem mnuToolsExpenses;
		private System.Windows.Forms.MenuItem mnuToolsHelp;
		private System.Windows.Forms.MenuItem mnuHelpIndex;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbCountry;
		private System.Windows.Forms.Panel pnlOvernight;
		private System.Windows.Forms.StatusBarPanel statDayHours;
		private System.Windows.Forms.StatusBarPanel statSpacer;
		private System.Windows.Forms.ComboBox cmbWorkBegin;
		private System.Windows.Forms.ComboBox cmbWorkEnd;
		private System.Windows.Forms.ComboBox cmbBreak;
		private System.Windows.Forms.RadioButton rdiWithoutHotel;
		private System.Windows.Forms.RadioButton rdiWithHotel;
		private System.Windows.Forms.RadioButton rdiWithHotelWoBF;
		/// <summary>
		/// Hidden, borderless text box handed to lstOverview.StartEditing as the editor for the
		/// time and details columns.
		/// </summary>
		private System.Windows.Forms.TextBox txtEditListView;
		/// <summary>
		/// Trace switch named "TraceMain"; its level decides whether verbose messages such as the
		/// startup note are written.
		/// </summary>
		private System.Diagnostics.TraceSwitch m_ts;
		/// <summary>
		/// Hidden combo boxes used as in-place editors for the Projekt (5) and Typ (7) columns;
		/// they are data-bound in FillProjects and FillWorkTypes.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbLstProjects;
		private System.Windows.Forms.ComboBox cmbLstWorkType;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuContextEditEntry;
		private System.Windows.Forms.ContextMenu contextOverview;
		private System.Windows.Forms.MenuItem mnuContextDelEntry;
		private System.Windows.Forms.MenuItem mnuContextMoveEntry;
		private System.Windows.Forms.MenuItem mnuAZK;
		private System.Windows.Forms.MenuItem mnuAZKOverview;
		private System.Windows.Forms.MenuItem mnuAZKReduce;
		private System.Windows.Forms.StatusBarPanel statOvertime;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.CheckBox chkRegisterAsOvertime;
		private System.Windows.Forms.MenuItem mnuAZKRefresh;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuContextCopyEntry;
		private System.Windows.Forms.MenuItem mnuToolsPlugins;
		private System.Windows.Forms.MenuItem mnuPluginsConfig;
		private System.Windows.Forms.MenuItem menuItem7;
		/// <summary>
		/// Clock icons next to the end and begin boxes; clicking them puts the current time into
		/// the matching box.
		/// </summary>
		private System.Windows.Forms.PictureBox pictTo;
		private System.Windows.Forms.PictureBox pictFrom;
		#endregion

		#region member variables

		/// <summary>
		/// Member variable for updating entries
		/// </summary>
		private bool m_bUpdateEntry = false;

		/// <summary>
		/// Member variable for Index in listview for tooltip
		/// </summary>
		private string m_sToolTipIndex = "";
		#endregion

		#region constructor
		/// <summary>
		/// Konstruktor
		/// </summary>
		public frmMain()
		{
			Application.EnableVisualStyles();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Application.EnableVisualStyles();
			try
			{
				// The switch is created before anything else in the block so the following trace
				// call can test its level.
				m_ts = new TraceSwitch("TraceMain", "FenneFen.NET Main Dialog Traceswitch");
				Trace.WriteLineIf(m_ts.TraceVerbose, "Initialisiere Anwendung...");

				// erstmal eine kurze DB-verbindung erstellen, damit die connectionstrings zum Profile stimmen.
				cDBConnection Connection = new cDBConnection();

				// ein paar Eventhandler für das listView
				this.lstOverview.SubItemClicked += new FenneFen.NET.Controls.SubItemEventHandler(this.lstOverview_SubItemClicked);
				// These two handlers are attached here in code, not in InitializeComponent, so
				// they exist only if the connection above was created without throwing.
				this.lstOverview.SubItemEndEditing += new FenneFen.NET.Controls.SubItemEndEditingEventHandler(this.lstOverview_SubItemEndEditing);
			}
			catch (Exception ex)
			{
				// Any failure above, including in the connection, lands here: the message is
				// traced and shown, and Close is called while the form is still being constructed.
				Trace.WriteLine("There was a problem reading/accessing the application config file.\r\nPlease verify if there is a FenneFen.NET.exe.config - file in your application directory. Msg: " + ex.Message);
				MessageBox.Show("There was a problem reading/accessing the application config file.\r\nPlease verify if there is a FenneFen.NET.exe.config - file in your application directory. Msg: " + ex.Message);
				this.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container (which owns toolTip1) only on an explicit dispose,
			// then lets the base form release its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.statBar = new System.Windows.Forms.StatusBar();
			this.statActUser = new System.Windows.Forms.StatusBarPanel();
			this.statVacation = new System.Windows.Forms.StatusBarPanel();
			this.statSpacer = new System.Windows.Forms.StatusBarPanel();
			this.statOvertime = new System.Windows.Forms.StatusBarPanel();
			this.statWeekHours = new System.Windows.Forms.StatusBarPanel();
			this.statDayHours = new System.Windows.Forms.StatusBarPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileExport = new System.Windows.Forms.MenuItem();
			this.mnuFileExportToCSV = new System.Windows.Forms.MenuItem();
			this.mnuFileExportToText = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuAZK = new System.Windows.Forms.MenuItem();
			this.mnuAZKOverview = new System.Windows.Forms.MenuItem();
			this.mnuAZKReduce = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuAZKRefresh = new System.Windows.Forms.MenuItem();
			this.mnuReports = new System.Windows.Forms.MenuItem();
			this.mnuReportsCreate = new System.Windows.Forms.MenuItem();
			this.mnuToolsExpenses = new System.Windows.Forms.MenuItem();
			this.mnuReportsGraph = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuToolsVacation = new System.Windows.Forms.MenuItem();
			this.mnuToolsPlugins = new System.Windows.Forms.MenuItem();
			this.mnuPluginsConfig = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
			this.mnuToolsHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpIndex = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.grpWorktime = new System.Windows.Forms.GroupBox();
			this.pictTo = new System.Windows.Forms.PictureBox();
			this.cmbBreak = new System.Windows.Forms.ComboBox();
			this.cmbWorkEnd = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblBis = new System.Windows.Forms.Label();
			this.lblVon = new System.Windows.Forms.Label();
			this.cmbWorkBegin = new System.Windows.Forms.ComboBox();
			this.pictFrom = new System.Windows.Forms.PictureBox();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.chkRegisterAsOvertime = new System.Windows.Forms.CheckBox();
			this.cmbCountry = new System.Windows.Forms.ComboBox();
			this.cmbProject = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.rdiCustomer = new System.Windows.Forms.RadioButton();
			this.rdiInhouse = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.rtfDescription = new System.Windows.Forms.RichTextBox();
			this.cmbWorkType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlOvernight = new System.Windows.Forms.Panel();
			this.rdiWithHotelWoBF = new System.Windows.Forms.RadioButton();
			this.rdiWithoutHotel = new System.Windows.Forms.RadioButton();
			this.rdiWithHotel = new System.Windows.Forms.RadioButton();
			this.txtEditListView = new System.Windows.Forms.TextBox();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.dtCalendar = new System.Windows.Forms.MonthCalendar();
			this.lstOverview = new FenneFen.NET.Controls.myListView();
			this.contextOverview = new System.Windows.Forms.ContextMenu();
			this.mnuContextCopyEntry = new System.Windows.Forms.MenuItem();
			this.mnuContextMoveEntry = new System.Windows.Forms.MenuItem();
			this.mnuContextDelEntry = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuContextEditEntry = new System.Windows.Forms.MenuItem();
			this.cmbLstProjects = new System.Windows.Forms.ComboBox();
			this.cmbLstWorkType = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.statActUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statVacation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statSpacer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statOvertime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statWeekHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statDayHours)).BeginInit();
			this.grpWorktime.SuspendLayout();
			this.grpDetails.SuspendLayout();
			this.pnlOvernight.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// statBar
			// 
			this.statBar.Location = new System.Drawing.Point(0, 515);
			this.statBar.Name = "statBar";
			this.statBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																																							 this.statActUser,
																																							 this.statVacation,
																																							 this.statSpacer,
																																							 this.statOvertime,
																																							 this.statWeekHours,
																																							 this.statDayHours});
			this.statBar.ShowPanels = true;
			this.statBar.Size = new System.Drawing.Size(840, 22);
			this.statBar.TabIndex = 1;
			this.statBar.Text = "statusBar1";
			// 
			// statActUser
			// 
			this.statActUser.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statActUser.Text = "Benutzer:";
			this.statActUser.Width = 63;
			// 
			// statVacation
			// 
			this.statVacation.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statVacation.Text = "Resturlaub";
			this.statVacation.ToolTipText = "Resturlaub für dieses Jahr";
			this.statVacation.Width = 69;
			// 
			// statSpacer
			// 
			this.statSpacer.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statSpacer.Width = 334;
			// 
			// statOvertime
			// 
			this.statOvertime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statOvertime.Text = "Arbeitszeitkonto:";
			this.statOvertime.ToolTipText = "Bis letzte Woche geleistete, unvergütete Überstunden";
			this.statOvertime.Width = 98;
			// 
			// statWeekHours
			// 
			this.statWeekHours.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statWeekHours.Text = "Wochen-Arbeitsstunden";
			this.statWeekHours.ToolTipText = "Geleistete Arbeitsstunden in dieser Woche";
			this.statWeekHours.Width = 135;
			// 
			// statDayHours
			// 
			this.statDayHours.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statDayHours.Text = "Tages-Arbeitsstunden";
			this.statDayHours.ToolTipText = "Geleistete Arbeitsstunden für diesen Tag";
			this.statDayHours.Width = 125;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Einträge für diesen Tag:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuFile,
																																							 this.mnuAZK,
																																							 this.mnuReports,
																																							 this.mnuTools,
																																							 this.mnuToolsHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																						this.mnuFileExport,
																																						this.menuItem3,
																																						this.mnuFileExit});
			this.mnuFile.Text = "&Datei";
			// 
			// mnuFileExport
			// 
			this.mnuFileExport.Index = 0;
			this.mnuFileExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									 this.mnuFileExportToCSV,
																																									 this.mnuFileExportToText});
			this.mnuFileExport.Text = "E&xport";
			// 
			// mnuFileExportToCSV
			// 
			this.mnuFileExportToCSV.Index = 0;
			this.mnuFileExportToCSV.Text = "&CSV / Excel";
			this.mnuFileExportToCSV.Click += new System.EventHandler(this.mnuFileExportToCSV_Click);
			// 
			// mnuFileExportToText
			// 
			this.mnuFileExportToText.Index = 1;
			this.mnuFileExportToText.Text = "&Text / RTF";
			this.mnuFileExportToText.Click += new System.EventHandler(this.mnuFileExportToText_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Index = 2;
			this.mnuFileExit.Text = "Be&enden";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuAZK
			// 
			this.mnuAZK.Index = 1;
			this.mnuAZK.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																						 this.mnuAZKOverview,
																																						 this.mnuAZKReduce,
																																						 this.menuItem2,
																																						 this.mnuAZKRefresh});
			this.mnuAZK.Text = "A&ZK-Verwaltung";
			// 
			// mnuAZKOverview
			// 
			this.mnuAZKOverview.Index = 0;
			this.mnuAZKOverview.Text = "Ü&bersicht";
			this.mnuAZKOverview.Click += new System.EventHandler(this.mnuAZKOverview_Click);
			// 
			// mnuAZKReduce
			// 
			this.mnuAZKReduce.Index = 1;
			this.mnuAZKReduce.Text = "Zeiten &abbauen";
			this.mnuAZKReduce.Click += new System.EventHandler(this.mnuAZKReduce_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// mnuAZKRefresh
			// 
			this.mnuAZKRefresh.Index = 3;
			this.mnuAZKRefresh.Text = "Zeiten a&ktualisieren";
			this.mnuAZKRefresh.Click += new System.EventHandler(this.mnuAZKRefresh_Click);
			// 
			// mnuReports
			// 
			this.mnuReports.Index = 2;
			this.mnuReports.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuReportsCreate,
																																							 this.mnuToolsExpenses,
																																							 this.mnuReportsGraph});
			this.mnuReports.Text = "&Reports";
			// 
			// mnuReportsCreate
			// 
			this.mnuReportsCreate.Index = 0;
			this.mnuReportsCreate.Text = "&Bericht erzeugen";
			this.mnuReportsCreate.Click += new System.EventHandler(this.mnuReportsCreate_Click);
			// 
			// mnuToolsExpenses
			// 
			this.mnuToolsExpenses.Index = 1;
			this.mnuToolsExpenses.Text = "&Spesenabrechnung";
			this.mnuToolsExpenses.Click += new System.EventHandler(this.mnuToolsExpenses_Click);
			// 
			// mnuReportsGraph
			// 
			this.mnuReportsGraph.Index = 2;
			this.mnuReportsGraph.Text = "&Diagramme";
			this.mnuReportsGraph.Click += new System.EventHandler(this.mnuReportsGraph_Click);
			// 
			// mnuTools
			// 
			this.mnuTools.Index = 3;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																						 this.mnuToolsVacation,
																																						 this.mnuToolsPlugins,
																																						 this.menuItem4,
																																						 this.menuItem13,
																																						 this.mnuToolsOptions});
			this.mnuTools.Text = "E&xtras";
			// 
			// mnuToolsVacation
			// 
			this.mnuToolsVacation.Index = 0;
			this.mnuToolsVacation.Text = "&Urlaub eintragen";
			this.mnuToolsVacation.Click += new System.EventHandler(this.mnuToolsVacation_Click);
			// 
			// mnuToolsPlugins
			// 
			this.mnuToolsPlugins.Index = 1;
			this.mnuToolsPlugins.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																										 this.mnuPluginsConfig,
																																										 this.menuItem7});
			this.mnuToolsPlugins.Text = "&PlugIns";
			// 
			// mnuPluginsConfig
			// 
			this.mnuPluginsConfig.Index = 0;
			this.mnuPluginsConfig.Text = "&Konfiguration";
			this.mnuPluginsConfig.Click += new System.EventHandler(this.mnuPluginsConfig_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = false;
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "Backup &Datenbank";
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 3;
			this.menuItem13.Text = "-";
			// 
			// mnuToolsOptions
			// 
			this.mnuToolsOptions.Index = 4;
			this.mnuToolsOptions.Text = "&Optionen...";
			this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
			// 
			// mnuToolsHelp
			// 
			this.mnuToolsHelp.Index = 4;
			this.mnuToolsHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																								 this.mnuHelpIndex,
																																								 this.menuItem5,
																																								 this.menuItem17,
																																								 this.mnuHelpAbout});
			this.mnuToolsHelp.Text = "&Hilfe";
			// 
			// mnuHelpIndex
			// 
			this.mnuHelpIndex.Enabled = false;
			this.mnuHelpIndex.Index = 0;
			this.mnuHelpIndex.Text = "&Index";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "UpdateDB Version 0.4.0 auf 0.5.0";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 2;
			this.menuItem17.Text = "-";
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 3;
			this.mnuHelpAbout.Text = "Üb&er...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// grpWorktime
			// 
			this.grpWorktime.Controls.Add(this.pictTo);
			this.grpWorktime.Controls.Add(this.cmbBreak);
			this.grpWorktime.Controls.Add(this.cmbWorkEnd);
			this.grpWorktime.Controls.Add(this.label2);
			this.grpWorktime.Controls.Add(this.lblBis);
			this.grpWorktime.Controls.Add(this.lblVon);
			this.grpWorktime.Controls.Add(this.cmbWorkBegin);
			this.grpWorktime.Controls.Add(this.pictFrom);
			this.grpWorktime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpWorktime.Location = new System.Drawing.Point(16, 8);
			this.grpWorktime.Name = "grpWorktime";
			this.grpWorktime.Size = new System.Drawing.Size(192, 136);
			this.grpWorktime.TabIndex = 4;
			this.grpWorktime.TabStop = false;
			this.grpWorktime.Text = "Arbeitszeit";
			// 
			// pictTo
			// 
			this.pictTo.Image = ((System.Drawing.Image)(resources.GetObject("pictTo.Image")));
			this.pictTo.Location = new System.Drawing.Point(160, 56);
			this.pictTo.Name = "pictTo";
			this.pictTo.Size = new System.Drawing.Size(16, 16);
			this.pictTo.TabIndex = 23;
			this.pictTo.TabStop = false;
			this.pictTo.Click += new System.EventHandler(this.pictTo_Click);
			// 
			// cmbBreak
			// 
			this.cmbBreak.Location = new System.Drawing.Point(80, 88);
			this.cmbBreak.Name = "cmbBreak";
			this.cmbBreak.Size = new System.Drawing.Size(72, 21);
			this.cmbBreak.TabIndex = 22;
			this.cmbBreak.Leave += new System.EventHandler(this.cmbBreak_Leave);
			// 
			// cmbWorkEnd
			// 
			this.cmbWorkEnd.ItemHeight = 13;
			this.cmbWorkEnd.Location = new System.Drawing.Point(80, 56);
			this.cmbWorkEnd.Name = "cmbWorkEnd";
			this.cmbWorkEnd.Size = new System.Drawing.Size(72, 21);
			this.cmbWorkEnd.TabIndex = 21;
			this.cmbWorkEnd.Leave += new System.EventHandler(this.cmbWorkEnd_Leave);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(24, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 23);
			this.label2.TabIndex = 7;
			this.label2.Text = "Pause:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBis
			// 
			this.lblBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBis.Location = new System.Drawing.Point(24, 56);
			this.lblBis.Name = "lblBis";
			this.lblBis.Size = new System.Drawing.Size(56, 23);
			this.lblBis.TabIndex = 6;
			this.lblBis.Text = "Bis:";
			this.lblBis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVon
			// 
			this.lblVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVon.Location = new System.Drawing.Point(24, 24);
			this.lblVon.Name = "lblVon";
			this.lblVon.Size = new System.Drawing.Size(56, 23);
			this.lblVon.TabIndex = 5;
			this.lblVon.Text = "Von:";
			this.lblVon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbWorkBegin
			// 
			this.cmbWorkBegin.Location = new System.Drawing.Point(80, 24);
			this.cmbWorkBegin.Name = "cmbWorkBegin";
			this.cmbWorkBegin.Size = new System.Drawing.Size(72, 21);
			this.cmbWorkBegin.TabIndex = 20;
			this.cmbWorkBegin.Leave += new System.EventHandler(this.cmbWorkBegin_Leave);
			// 
			// pictFrom
			// 
			this.pictFrom.Image = ((System.Drawing.Image)(resources.GetObject("pictFrom.Image")));
			this.pictFrom.Location = new System.Drawing.Point(160, 24);
			this.pictFrom.Name = "pictFrom";
			this.pictFrom.Size = new System.Drawing.Size(16, 16);
			this.pictFrom.TabIndex = 23;
			this.pictFrom.TabStop = false;
			this.pictFrom.Click += new System.EventHandler(this.pictFrom_Click);
			// 
			// grpDetails
			// 
			this.grpDetails.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.grpDetails.Controls.Add(this.chkRegisterAsOvertime);
			this.grpDetails.Controls.Add(this.cmbCountry);
			this.grpDetails.Controls.Add(this.cmbProject);
			this.grpDetails.Controls.Add(this.label7);
			this.grpDetails.Controls.Add(this.label6);
			this.grpDetails.Controls.Add(this.txtNote);
			this.grpDetails.Controls.Add(this.rdiCustomer);
			this.grpDetails.Controls.Add(this.rdiInhouse);
			this.grpDetails.Controls.Add(this.label5);
			this.grpDetails.Controls.Add(this.label4);
			this.grpDetails.Controls.Add(this.rtfDescription);
			this.grpDetails.Controls.Add(this.cmbWorkType);
			this.grpDetails.Controls.Add(this.label3);
			this.grpDetails.Controls.Add(this.pnlOvernight);
			this.grpDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDetails.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grpDetails.Location = new System.Drawing.Point(216, 8);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(616, 240);
			this.grpDetails.TabIndex = 5;
			this.grpDetails.TabStop = false;
			this.grpDetails.Text = "Arbeitsdetails";
			// 
			// chkRegisterAsOvertime
			// 
			this.chkRegisterAsOvertime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkRegisterAsOvertime.Location = new System.Drawing.Point(440, 208);
			this.chkRegisterAsOvertime.Name = "chkRegisterAsOvertime";
			this.chkRegisterAsOvertime.Size = new System.Drawing.Size(168, 24);
			this.chkRegisterAsOvertime.TabIndex = 7;
			this.chkRegisterAsOvertime.Text = "Als Überstunden erfassen";
			// 
			// cmbCountry
			// 
			this.cmbCountry.Enabled = false;
			this.cmbCountry.Location = new System.Drawing.Point(216, 144);
			this.cmbCountry.Name = "cmbCountry";
			this.cmbCountry.Size = new System.Drawing.Size(208, 21);
			this.cmbCountry.TabIndex = 4;
			this.cmbCountry.Text = "Deutschland";
			// 
			// cmbProject
			// 
			this.cmbProject.Location = new System.Drawing.Point(216, 208);
			this.cmbProject.Name = "cmbProject";
			this.cmbProject.Size = new System.Drawing.Size(208, 21);
			this.cmbProject.TabIndex = 6;
			this.cmbProject.Text = "Projektname";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(96, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 23);
			this.label7.TabIndex = 15;
			this.label7.Text = "Projekt";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 176);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 23);
			this.label6.TabIndex = 14;
			this.label6.Text = "Bezug (Projektplannr., Arbeitspaket)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNote
			// 
			this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNote.Location = new System.Drawing.Point(216, 176);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(376, 20);
			this.txtNote.TabIndex = 5;
			this.txtNote.Text = "";
			// 
			// rdiCustomer
			// 
			this.rdiCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiCustomer.Location = new System.Drawing.Point(112, 64);
			this.rdiCustomer.Name = "rdiCustomer";
			this.rdiCustomer.Size = new System.Drawing.Size(102, 24);
			this.rdiCustomer.TabIndex = 2;
			this.rdiCustomer.Text = "Kunde Vor-Ort";
			this.rdiCustomer.CheckedChanged += new System.EventHandler(this.rdiCustomer_CheckedChanged);
			// 
			// rdiInhouse
			// 
			this.rdiInhouse.Checked = true;
			this.rdiInhouse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiInhouse.Location = new System.Drawing.Point(16, 64);
			this.rdiInhouse.Name = "rdiInhouse";
			this.rdiInhouse.TabIndex = 1;
			this.rdiInhouse.TabStop = true;
			this.rdiInhouse.Text = "Inhaus";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(136, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 23);
			this.label5.TabIndex = 9;
			this.label5.Text = "Land";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(216, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "Beschreibung";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rtfDescription
			// 
			this.rtfDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtfDescription.Location = new System.Drawing.Point(216, 40);
			this.rtfDescription.Name = "rtfDescription";
			this.rtfDescription.Size = new System.Drawing.Size(376, 88);
			this.rtfDescription.TabIndex = 3;
			this.rtfDescription.Text = "";
			// 
			// cmbWorkType
			// 
			this.cmbWorkType.Location = new System.Drawing.Point(16, 40);
			this.cmbWorkType.Name = "cmbWorkType";
			this.cmbWorkType.Size = new System.Drawing.Size(192, 21);
			this.cmbWorkType.TabIndex = 0;
			this.cmbWorkType.Text = "Arbeitstyp";
			this.cmbWorkType.Leave += new System.EventHandler(this.cmbWorkType_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Art der Arbeit";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlOvernight
			// 
			this.pnlOvernight.Controls.Add(this.rdiWithHotelWoBF);
			this.pnlOvernight.Controls.Add(this.rdiWithoutHotel);
			this.pnlOvernight.Controls.Add(this.rdiWithHotel);
			this.pnlOvernight.Enabled = false;
			this.pnlOvernight.Location = new System.Drawing.Point(8, 80);
			this.pnlOvernight.Name = "pnlOvernight";
			this.pnlOvernight.Size = new System.Drawing.Size(200, 64);
			this.pnlOvernight.TabIndex = 20;
			// 
			// rdiWithHotelWoBF
			// 
			this.rdiWithHotelWoBF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiWithHotelWoBF.Location = new System.Drawing.Point(8, 32);
			this.rdiWithHotelWoBF.Name = "rdiWithHotelWoBF";
			this.rdiWithHotelWoBF.Size = new System.Drawing.Size(184, 24);
			this.rdiWithHotelWoBF.TabIndex = 2;
			this.rdiWithHotelWoBF.Text = "mit, aber ohne Frühstück";
			// 
			// rdiWithoutHotel
			// 
			this.rdiWithoutHotel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiWithoutHotel.Location = new System.Drawing.Point(64, 8);
			this.rdiWithoutHotel.Name = "rdiWithoutHotel";
			this.rdiWithoutHotel.Size = new System.Drawing.Size(136, 24);
			this.rdiWithoutHotel.TabIndex = 1;
			this.rdiWithoutHotel.Text = "ohne Übernachtung";
			// 
			// rdiWithHotel
			// 
			this.rdiWithHotel.Checked = true;
			this.rdiWithHotel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdiWithHotel.Location = new System.Drawing.Point(8, 8);
			this.rdiWithHotel.Name = "rdiWithHotel";
			this.rdiWithHotel.TabIndex = 0;
			this.rdiWithHotel.TabStop = true;
			this.rdiWithHotel.Text = "mit";
			// 
			// txtEditListView
			// 
			this.txtEditListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtEditListView.Location = new System.Drawing.Point(576, 312);
			this.txtEditListView.Name = "txtEditListView";
			this.txtEditListView.TabIndex = 17;
			this.txtEditListView.Text = "";
			this.txtEditListView.Visible = false;
			// 
			// grpActions
			// 
			this.grpActions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.grpActions.Controls.Add(this.btnReset);
			this.grpActions.Controls.Add(this.btnSave);
			this.grpActions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpActions.Location = new System.Drawing.Point(216, 256);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(616, 56);
			this.grpActions.TabIndex = 6;
			this.grpActions.TabStop = false;
			this.grpActions.Text = "Aktionen";
			// 
			// btnReset
			// 
			this.btnReset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnReset.Location = new System.Drawing.Point(120, 16);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(88, 23);
			this.btnReset.TabIndex = 1;
			this.btnReset.Text = "Zurücksetzen";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(392, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Speichern";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// dtCalendar
			// 
			this.dtCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtCalendar.Location = new System.Drawing.Point(16, 152);
			this.dtCalendar.MaxDate = new System.DateTime(2198, 12, 31, 0, 0, 0, 0);
			this.dtCalendar.MaxSelectionCount = 1;
			this.dtCalendar.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtCalendar.Name = "dtCalendar";
			this.dtCalendar.ScrollChange = 1;
			this.dtCalendar.ShowWeekNumbers = true;
			this.dtCalendar.TabIndex = 3;
			this.dtCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.dtCalendar_DateChanged);
			// 
			// lstOverview
			// 
			this.lstOverview.AllowColumnReorder = true;
			this.lstOverview.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lstOverview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstOverview.ContextMenu = this.contextOverview;
			this.lstOverview.DoubleClickActivation = true;
			this.lstOverview.FullRowSelect = true;
			this.lstOverview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstOverview.Location = new System.Drawing.Point(8, 336);
			this.lstOverview.MultiSelect = false;
			this.lstOverview.Name = "lstOverview";
			this.lstOverview.Size = new System.Drawing.Size(824, 176);
			this.lstOverview.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstOverview.TabIndex = 15;
			this.lstOverview.View = System.Windows.Forms.View.Details;
			this.lstOverview.SelectedIndexChanged += new System.EventHandler(this.lstOverview_SelectedIndexChanged);
			this.lstOverview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstOverview_MouseMove);
			// 
			// contextOverview
			// 
			this.contextOverview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																										this.mnuContextCopyEntry,
																																										this.mnuContextMoveEntry,
																																										this.mnuContextDelEntry,
																																										this.menuItem1,
																																										this.mnuContextEditEntry});
			// 
			// mnuContextCopyEntry
			// 
			this.mnuContextCopyEntry.Index = 0;
			this.mnuContextCopyEntry.Text = "Eintrag kopieren";
			this.mnuContextCopyEntry.Click += new System.EventHandler(this.mnuContextCopyEntry_Click);
			// 
			// mnuContextMoveEntry
			// 
			this.mnuContextMoveEntry.Index = 1;
			this.mnuContextMoveEntry.Text = "Eintrag verschieben";
			this.mnuContextMoveEntry.Click += new System.EventHandler(this.mnuContextMoveEntry_Click);
			// 
			// mnuContextDelEntry
			// 
			this.mnuContextDelEntry.Index = 2;
			this.mnuContextDelEntry.Text = "Eintrag löschen";
			this.mnuContextDelEntry.Click += new System.EventHandler(this.mnuContextDelEntry_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// mnuContextEditEntry
			// 
			this.mnuContextEditEntry.Index = 4;
			this.mnuContextEditEntry.Text = "Eintrag editieren";
			this.mnuContextEditEntry.Click += new System.EventHandler(this.mnuContextEditEntry_Click);
			// 
			// cmbLstProjects
			// 
			this.cmbLstProjects.Location = new System.Drawing.Point(320, 312);
			this.cmbLstProjects.Name = "cmbLstProjects";
			this.cmbLstProjects.Size = new System.Drawing.Size(121, 21);
			this.cmbLstProjects.Sorted = true;
			this.cmbLstProjects.TabIndex = 18;
			this.cmbLstProjects.Visible = false;
			// 
			// cmbLstWorkType
			// 
			this.cmbLstWorkType.Location = new System.Drawing.Point(448, 312);
			this.cmbLstWorkType.Name = "cmbLstWorkType";
			this.cmbLstWorkType.Size = new System.Drawing.Size(121, 21);
			this.cmbLstWorkType.Sorted = true;
			this.cmbLstWorkType.TabIndex = 19;
			this.cmbLstWorkType.Visible = false;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 500;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnReset;
			this.ClientSize = new System.Drawing.Size(840, 537);
			this.Controls.Add(this.cmbLstWorkType);
			this.Controls.Add(this.cmbLstProjects);
			this.Controls.Add(this.lstOverview);
			this.Controls.Add(this.grpActions);
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.grpWorktime);
			this.Controls.Add(this.dtCalendar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statBar);
			this.Controls.Add(this.txtEditListView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FenneFen.NET";
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.statActUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statVacation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statSpacer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statOvertime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statWeekHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statDayHours)).EndInit();
			this.grpWorktime.ResumeLayout(false);
			this.grpDetails.ResumeLayout(false);
			this.pnlOvernight.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region event handlers (MenuItems)
		private void mnuToolsOptions_Click(object sender, System.EventArgs e)
		{
			frmOptions oOptions = new frmOptions();
			oOptions.StartPosition = FormStartPosition.CenterParent;
			oOptions.ShowInTaskbar = false;
			oOptions.ShowDialog();
			// The options dialog is modal, so these refills run after it closes and show any work
			// types, projects or vacation data it changed.
			this.FillWorkTypes();
			this.FillProjects();
			this.FillVacation(dtCalendar.SelectionStart);
		}

		private void mnuToolsVacation_Click(object sender, System.EventArgs e)
		{
			frmVacation oVacation = new frmVacation();
			oVacation.StartPosition = FormStartPosition.CenterParent;
			oVacation.ShowInTaskbar = false;
			oVacation.ShowDialog();
			// The vacation dialog can add entries, so both the remaining-vacation panel and the
			// day's list are reloaded for the selected date.
			this.FillVacation(dtCalendar.SelectionStart);
			this.FillEntries(dtCalendar.SelectionStart);
			oVacation.Close();
		}

		private void mnuReportsCreate_Click(object sender, System.EventArgs e)
		{
			// Opens the report dialog modally; nothing in the main window is refreshed afterwards.
			frmReport oReport = new frmReport();
			oReport.StartPosition = FormStartPosition.CenterParent;
			oReport.ShowInTaskbar = false;
			oReport.ShowDialog();
			oReport.Close();
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			// Ends the message loop for the whole application, not only this window.
			System.Windows.Forms.Application.Exit();
		}

		private void mnuToolsExpenses_Click(object sender, System.EventArgs e)
		{
			// Opens the expense statement modally; the local reference is dropped afterwards and
			// nothing is reloaded.
			frmExpenses oExpense = new frmExpenses();
			oExpense.ShowInTaskbar = false;
			oExpense.StartPosition = FormStartPosition.CenterParent;
			oExpense.ShowDialog();
			oExpense = null;
		}

		private void mnuFileExportToCSV_Click(object sender, System.EventArgs e)
		{
			// CSV/Excel export dialog, shown modally and centered on the main window.
			FenneFen.NET.Forms.frmExpCSV fExport = new FenneFen.NET.Forms.frmExpCSV();
			fExport.ShowInTaskbar = false;
			fExport.StartPosition = FormStartPosition.CenterParent;
			fExport.ShowDialog();
			fExport = null;
		}

		private void mnuFileExportToText_Click(object sender, System.EventArgs e)
		{
			// Text/RTF export dialog, shown the same way as the CSV export.
			FenneFen.NET.Forms.frmExpTxt fExport = new FenneFen.NET.Forms.frmExpTxt();
			fExport.ShowInTaskbar = false;
			fExport.StartPosition = FormStartPosition.CenterParent;
			fExport.ShowDialog();
			fExport = null;
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			// About box, shown modally without a set start position.
			Forms.frmAbout fAbout = new Forms.frmAbout();
			fAbout.ShowDialog();
			fAbout = null;
		}

		private void mnuAZKOverview_Click(object sender, System.EventArgs e)
		{
			// Shows the overtime account list; it only displays data, so no refresh follows.
			Forms.frmOverHoursList fOverTimes = new Forms.frmOverHoursList();
			fOverTimes.ShowDialog();
			fOverTimes = null;
		}

		private void mnuAZKReduce_Click(object sender, System.EventArgs e)
		{
			Forms.frmOverHours fOverTimes = new Forms.frmOverHours();
			fOverTimes.ShowDialog();
			fOverTimes = null;
			// Hours may have been reduced in the dialog, so the cached overtime and its status
			// panel are recomputed for the selected year.
			this.RefreshOvertime(mainModule.m_dtActSelectedYear);
		}

		private void mnuAZKRefresh_Click(object sender, System.EventArgs e)
		{
			// Recomputes mainModule.m_dOvertime and the status text without opening a dialog.
			this.RefreshOvertime(mainModule.m_dtActSelectedYear);
		}

		private void mnuReportsGraph_Click(object sender, System.EventArgs e)
		{
			FenneFen.NET.Forms.frmSplash oSplash = new Forms.frmSplash();
			// Centers the splash over this window: with X = 100, Width = 840 and a splash width of
			// 300 the left edge is 100 + 420 - 150 = 370; the top is worked out the same way.
			int lft = this.Location.X + (this.Width / 2) - (oSplash.Width / 2);
			int tp=this.Location.Y + (this.Height / 2) - (oSplash.Height/2);

			oSplash.Show();
			oSplash.BringToFront();

			oSplash.Location = new Point(lft, tp);
			// DoEvents lets the splash paint before the frmDiagram constructor runs, which happens
			// while the splash is still on screen.
			System.Windows.Forms.Application.DoEvents();
			Forms.frmDiagram fDiagram = new Forms.frmDiagram();
			// The splash is closed once the diagram form is built, before it is shown modally.
			oSplash.Close();
			oSplash = null;
			fDiagram.ShowDialog();
			fDiagram = null;
		}
		#endregion

		#region event handlers

		private void mnuPluginsConfig_Click(object sender, System.EventArgs e)
		{
			frmPlugins oPlugins = new frmPlugins();
			oPlugins.ShowDialog();
			oPlugins = null;
			// The plugin list may have changed in the dialog, so the dynamic plugin entries under
			// PlugIns are rebuilt from scratch.
			Application.DoEvents();
            // loesche globales Tools Menu
			while (this.mnuToolsPlugins.MenuItems.Count != 2)
			{ 
				// Item 0 is Konfiguration and item 1 the separator; the loop counts on Dispose
				// taking the item out of its parent's collection, so Count drops by one each pass
				// until only those two are left.
				this.mnuToolsPlugins.MenuItems[2].Dispose(); // loesche alle außer Separator und Konfiguration
			}

			// One menu entry per available plugin, labelled with the plugin's Name; the same loop
			// runs in frmMain_Load.
			foreach (FenneFen.NET.DataTypes.AvailablePlugin p in Global.Plugins.AvailablePlugins)
			{
				System.Windows.Forms.MenuItem mnuNew = new MenuItem();
				mnuNew.Text = p.Instance.Name;
				mnuNew.Click += new System.EventHandler(this.oPlugin_Click);
				this.mnuToolsPlugins.MenuItems.Add(mnuNew);
			}
		}

		private void oPlugin_Click(object sender, System.EventArgs e)
		{
			// The clicked item's text is the plugin Name set when the menu was built, and it is
			// used as the lookup key.
			MenuItem sel = (MenuItem)sender;
			string sValue = sel.Text;
			// The plugin's MainInterface form is shown modally, centered on its parent.
			FenneFen.NET.DataTypes.AvailablePlugin oPlugin = Global.Plugins.AvailablePlugins.Find(sValue);
			oPlugin.Instance.MainInterface.StartPosition = FormStartPosition.CenterParent;
			oPlugin.Instance.MainInterface.ShowDialog();
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// füllt alle comboBoxes
			try
			{
				// Countries, the three time boxes, work types and projects are filled before any
				// entry is loaded, because later steps select items in these boxes.
				this.FillCountries();
				this.FillWorkTimes(string.Empty);
				this.FillWorkTypes();
				this.FillProjects();
				// Loads today's entries; the calendar's SelectionStart read below also starts on
				// today.
				this.FillEntries(DateTime.Now);
				this.FillVacation(dtCalendar.SelectionStart);
				// Must be set before GetRemainingOvertimeOfYear and FillWorkHours, which both read
				// the selected date from mainModule.
				mainModule.m_dtActSelectedYear = dtCalendar.SelectionStart;
				mainModule.m_dOvertime = cCalculations.GetRemainingOvertimeOfYear(mainModule.m_dtActSelectedYear);
				string sWorkBegin = string.Empty;
				// With entries present, the next begin time proposed is the Ende column (sub-item
				// 2) of the last row; with none, the boxes fall back to the configured day start.
				if (this.lstOverview.Items.Count != 0)
				{
					// The same last-row seeding also runs after saving and after a date change.
					sWorkBegin = this.lstOverview.Items[this.lstOverview.Items.Count - 1].SubItems[2].Text.ToString().Trim();
					this.FillWorkTimes(sWorkBegin);
				}
				else
				{
					this.FillWorkTimes(string.Empty);
				}
				
				// Marks in bold every day that GetDatesWithEntries returns for the selected date's
				// range.
				dtCalendar.BoldedDates = mainModule.m_oDB.GetDatesWithEntries(dtCalendar.SelectionStart);
				this.FillWorkHours();
				// Eventhandler für listView-controls
				this.cmbLstProjects.SelectedIndexChanged += new System.EventHandler(this.control_SelectedValueChanged);
				this.cmbLstWorkType.SelectedIndexChanged += new System.EventHandler(this.control_SelectedValueChanged);

				// Adds the plugin entries after the two fixed items of the PlugIns menu.
				foreach (FenneFen.NET.DataTypes.AvailablePlugin p in Global.Plugins.AvailablePlugins)
				{
					System.Windows.Forms.MenuItem mnuNew = new MenuItem();
					mnuNew.Text = p.Instance.Name;
					mnuNew.Click += new System.EventHandler(this.oPlugin_Click);
					this.mnuToolsPlugins.MenuItems.Add(mnuNew);
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading is traced and shown, and the window stays open with
				// whatever was filled so far.
				Trace.WriteLine("ERROR: Fehler bei frmMain.Load()! Msg: " + ex.Message);
				MessageBox.Show("Error: Fehler bei frmMain.Load() - " + ex.Message + "; Source: " + ex.Source);
			}
		}
		#endregion

		#region private functions

		private void FillWorkTimes(string sStartTime)
		{
			try
			{
                int iHours,iMinutes;

				// Empty input means no previous entry: all three boxes are built from 00:00, and
				// begin and end select the first item that FindString matches by prefix against
				// DayStartHour's text.
				if (sStartTime == string.Empty)
				{
					iHours = 0;
					iMinutes = 0;
					this.FillWorkBox(cmbWorkBegin, iHours, iMinutes, false, false);
					this.FillWorkBox(cmbWorkEnd, iHours, iMinutes, false, true);
					this.FillWorkBox(cmbBreak, 0, 0, true, false);
					cmbWorkBegin.SelectedIndex = cmbWorkBegin.FindString(Global.GlobalCfg.DayStartHour.ToString());
					cmbWorkEnd.SelectedIndex = cmbWorkEnd.FindString(Global.GlobalCfg.DayStartHour.ToString());
					cmbBreak.SelectedIndex = 0;
				}
				else
				{
					// Requires a colon at index 2, so "17:45" passes while "7:45" throws; a string
					// shorter than three characters makes IndexOf throw as well, and both cases
					// end in the catch below with the boxes unchanged.
					if (sStartTime.IndexOf(":", 2, 1) != 2)
					{
						throw new ArgumentException("Eingabeformat entspricht nicht der Konvention hh:mm!");
					}
					// Begin is rebuilt with the given time inserted and selected, end is rebuilt
					// to start after it, and the break box again covers 00:00 to 02:30.
					iHours = cCalculations.GetWorkHours(sStartTime);
					iMinutes = cCalculations.GetWorkMinutes(sStartTime);
					this.FillWorkBox(cmbWorkBegin, iHours, iMinutes, false, false);
					this.FillWorkBox(cmbWorkEnd, iHours, iMinutes, false, true);
					this.FillWorkBox(cmbBreak, 0, 0, true, false);
					cmbWorkBegin.SelectedIndex = cmbWorkBegin.FindString(sStartTime);
					// Index 0 is the first time the end box offers after the begin time (see
					// FillWorkBox).
					cmbWorkEnd.SelectedIndex = 0;
					cmbBreak.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				// Errors are only traced; the caller gets no sign that the boxes were not
				// refilled.
				Trace.WriteLine("ERROR: Fehler in FillWorkTimes()! Msg: " + ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds a time box as half-hour steps from 00:00 to 23:30 and inserts an odd start time
		/// at its sorted place. For the end box, and only outside edit mode, the list starts one
		/// hour after the start: for 08:15 it is 08:30, 09:00, 09:15, 09:30 … 23:30, 00:00, and for
		/// 17:45 it is 18:00, 18:30, 18:45 … 00:00. The break box (bBreak) stops after 02:30. It is
		/// also called from the begin box's Leave handler and in edit mode.
		/// </summary>
		internal void FillWorkBox(ComboBox cmbWorkHours, int iStartHour, int iStartMinute, bool bBreak, bool bWorkEndBox)
		{
			try
			{
				cmbWorkHours.BeginUpdate();
				cmbWorkHours.Items.Clear();
				string sTime = "";
                // bei Arbeitsende Box muss das erste Zeiteintrag die Anfangszeit + 1 Stunde erhalten
                if (bWorkEndBox && !m_bUpdateEntry)
				{            
					// Before :30 the half hour of the start hour is still a valid end and is added
					// first; the loop then starts at the next hour.
					if (iStartMinute < 30)
					{
						sTime = (iStartHour > 9 ? "" : "0") + iStartHour.ToString();
						cmbWorkHours.Items.Add(sTime + ":30");
						// With minutes below 30 the loop starts at the next hour, but the start
						// minutes are kept, so 08:15 also yields 09:15 inside the loop.
						iStartHour++;
					}
					else
					{
						// From :30 on, the first end choices lie in the next hour; for 17:45 the
						// loop starts at 18 and adds 18:45 after 18:30.
						iStartHour++;
					}
				}

                // Begin and break boxes always start at 00:00; the end box starts at the (possibly
                // moved) start hour.
                int iFirst = !bWorkEndBox?0:iStartHour;
				for (int i = iFirst; i < 24; i++)
				{    
					sTime = (i > 9 ? "" : "0") + i.ToString();
					cmbWorkHours.Items.Add(sTime + ":00");

					string sHalf;
					// An odd start minute (not :00 or :30) is put in at its place in the list, so
					// FindString on the exact stored time can still select it. Exactly :30 is
					// already in the list and is not added twice, nor is :00 in the end box (in
					// the other boxes the first "00:00" is removed below).
					if (i == iStartHour && iStartMinute < 30 && (iStartMinute > 0 || !bWorkEndBox))
					{
						sHalf = (iStartHour > 9 ? "" : "0") + iStartHour.ToString() 
							+ ":"
							+ (iStartMinute > 9 ? "" : "0") + iStartMinute.ToString();
						cmbWorkHours.Items.Add(sHalf);
					}

					// The half-hour step always follows the full hour, so without odd times the
					// list runs 00:00, 00:30, 01:00 … in ascending order.
					cmbWorkHours.Items.Add(sTime + ":30");

					// Minutes above 30 go after the half hour, keeping the list sorted; exactly
					// :30 is skipped because it was just added.
					if (i == iStartHour && iStartMinute > 30)
					{
						sHalf = (iStartHour > 9 ? "" : "0") + iStartHour.ToString() 
							+ ":"
							+ (iStartMinute > 9 ? "" : "0") + iStartMinute.ToString();
						cmbWorkHours.Items.Add(sHalf);
					}

					// Break list: 00:00, 00:30, 01:00, 01:30, 02:00, 02:30 after the removal
					// below, so longer breaks cannot be picked from the list.
					if (bBreak && i == 2)
					{
						break;
					}
				}
				
                // The end box always gets 00:00 as its last choice, so a shift can end at
                // midnight; the other boxes lose their first 00:00, or gain one if none was added.
                if(bWorkEndBox || cmbWorkHours.FindString("00:00")<0)
					cmbWorkHours.Items.Add("00:00");
				else
					cmbWorkHours.Items.Remove("00:00");
				
				cmbWorkHours.EndUpdate();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in FillWorkBox()! Msg: " + ex.Message);
			}
		}

		private void FillWorkTypes()
		{
			this.cmbWorkType.BeginUpdate();
			this.cmbLstWorkType.BeginUpdate();
			
			// The DataSource must be cleared before Items.Clear, because a data-bound ComboBox
			// refuses changes to its Items collection.
			this.cmbWorkType.DataSource = null;
			this.cmbWorkType.Items.Clear();
			// Rebound with a separate GetVisibleWorkTypes call; DisplayMember shows the type name
			// and ValueMember makes SelectedValue return the work-type ID that btnSave_Click casts
			// to int.
			this.cmbWorkType.DataSource = mainModule.m_oDB.GetVisibleWorkTypes();
			this.cmbWorkType.DisplayMember = cConstants.DataBase.WorkTypeName;
			// ValueMember must match the ID column name, or SelectedValue stops being the int ID
			// that btnSave_Click and mnuContextEditEntry_Click rely on.
			this.cmbWorkType.ValueMember = cConstants.DataBase.WorkTypeID;

			this.cmbLstWorkType.DataSource = null;
			this.cmbLstWorkType.Items.Clear();
			this.cmbLstWorkType.DataSource = mainModule.m_oDB.GetVisibleWorkTypes();
			this.cmbLstWorkType.DisplayMember = cConstants.DataBase.WorkTypeName;
			this.cmbLstWorkType.ValueMember = cConstants.DataBase.WorkTypeID;

			this.cmbWorkType.EndUpdate();
			this.cmbLstWorkType.EndUpdate();
		}

		private void FillProjects()
		{
			this.cmbProject.BeginUpdate();
			this.cmbLstProjects.BeginUpdate();
			
			this.cmbProject.DataSource=null;
			// Same binding for projects: name shown, project ID as SelectedValue; the hidden
			// editor combo is bound the same way below.
			this.cmbProject.DataSource=mainModule.m_oDB.GetVisibleProjects();
			this.cmbProject.DisplayMember = cConstants.DataBase.ProjectName;
			this.cmbProject.ValueMember = cConstants.DataBase.ProjectID;

			this.cmbLstProjects.DataSource = null;
			this.cmbLstProjects.DataSource = mainModule.m_oDB.GetVisibleProjects();
			this.cmbLstProjects.DisplayMember = cConstants.DataBase.ProjectName;
			this.cmbLstProjects.ValueMember = cConstants.DataBase.ProjectID;

			this.cmbProject.EndUpdate();
			this.cmbLstProjects.EndUpdate();
		}
		
		private void FillCountries()
		{
			this.cmbCountry.BeginUpdate();
			this.cmbCountry.Items.Clear();
			// Each table in the Countries data set adds the country column of its first row, so a
			// table with no rows throws here.
			foreach(DataTable dt in Global.GlobalCfg.Countries.Tables)
			{
				this.cmbCountry.Items.Add(dt.Rows[0][cConstants.DataBase.Country].ToString());
			}
			this.cmbCountry.EndUpdate();
			// Selects the first country; with no tables the Items list is empty, indexing it
			// throws and, on startup, the error ends up in frmMain_Load's catch.
			this.cmbCountry.SelectedItem = cmbCountry.Items[0];
		}

		private void FillVacation(DateTime dtYear)
		{
			// GetRestOfVacation is evaluated for the year of the given date.
			this.statVacation.Text = "Resturlaub: " + cCalculations.GetRestOfVacation(dtYear) + " Tage.";
			// Resizes the panel to the measured text width plus 5 pixels so the whole text stays
			// visible.
			using (Graphics gra = this.CreateGraphics())
				statVacation.Width = gra.MeasureString(statVacation.Text, statBar.Font).ToSize().Width + 5;
		}

		private void ClearForm()
		{
			// Returns the form to new-entry mode; the time, work-type, project and country boxes
			// keep their selections.
			this.txtNote.Clear();
			this.rtfDescription.Clear();
			this.rdiInhouse.Checked = true;
			this.rdiWithHotel.Checked = true;
			this.btnSave.Text = "Speichern";
			// Clearing this makes btnSave_Click insert instead of update and lets FillWorkBox
			// shift the end box by one hour again.
			m_bUpdateEntry = false;
			chkRegisterAsOvertime.Checked = false;
			this.grpDetails.ForeColor = Color.FromName(System.Drawing.KnownColor.ControlText.ToString());
			// Removes the " - EditModus" suffix that mnuContextEditEntry_Click appends; with no
			// suffix present Replace changes nothing, so calling ClearForm twice is harmless.
			this.grpDetails.Text = this.grpDetails.Text.Replace(" - EditModus", "");
			this.grpActions.ForeColor = Color.FromName(System.Drawing.KnownColor.ControlText.ToString());
			this.grpActions.Text = this.grpActions.Text.Replace(" - EditModus", "");
			this.grpWorktime.ForeColor = Color.FromName(System.Drawing.KnownColor.ControlText.ToString());
			this.grpWorktime.Text = this.grpWorktime.Text.Replace(" - EditModus", "");
		}

		private void FillWorkHours()
		{
			const string HRS = " Stunden";
			// Day and week sums are calculated for the selected date held in mainModule.
			this.statDayHours.Text = "Tagesarbeitsstunden: " + cCalculations.GetWorkHoursPerDay(mainModule.m_dtActSelectedYear);
			this.statWeekHours.Text = "Wochenarbeitsstunden: " + cCalculations.GetWorkHoursPerWeek(mainModule.m_dtActSelectedYear);
            // Shows the cached mainModule.m_dOvertime; only RefreshOvertime and frmMain_Load
            // recompute that value.
            this.statOvertime.Text = "Arbeitszeitkonto: " + mainModule.m_dOvertime.ToString() + HRS;
		}

		/// <summary>
		/// Holt alle relevanten Daten für ein Datum aus der Datenbank per mainDB (Singleton) und schreibt sie in die
		/// ListView lstOverview. Dabei werden verschiedene Formateinstellungen beachtet.
		/// </summary>
		/// <param name="dtDate">Datetime-Value zuzüglel der Einträge zu ermitteln sind</param>
		private void FillEntries(DateTime dtDate)
		{
			try
			{
				// Fetched before the list is cleared, so if the query throws the list keeps its
				// old rows.
				DataTable dtEntries = mainModule.m_oDB.GetEntries(dtDate);

				lstOverview.BeginUpdate();
				lstOverview.Items.Clear();
				// The columns are rebuilt on every call; their order fixes the sub-item indices
				// that the in-place editing code reads.
				lstOverview.Columns.Clear();
				// Width 0 hides the ID column, but its text is the item's Text, which every
				// handler converts to the entry ID.
				lstOverview.Columns.Add("EntryID", 0, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Beginn", 50, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Ende", 50, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Pause", 50, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Urlaub", 53, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Projekt", 80, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Ort", 70, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Typ", 80, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Hotel", 50, HorizontalAlignment.Left);
				lstOverview.Columns.Add("Details", 150, HorizontalAlignment.Left);
				ListViewItem loi = null;

				foreach (DataRow row in dtEntries.Rows)
				{
					// Sub-items: 0 ID, 1 Beginn, 2 Ende, 3 Pause, 4 Urlaub, 5 Projekt, 6 Ort, 7
					// Typ, 8 Hotel, 9 Details.
					loi = new ListViewItem(row[cConstants.DataBase.EntryID].ToString());
					// Turning item-wide styling off is needed so each sub-item's own colors take
					// effect.
					loi.UseItemStyleForSubItems = false;
                    // ColorCoded
					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.WorkBegin].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.WorkBegin].ToString());

					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.WorkEnd].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.WorkEnd].ToString());

					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.Break].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.Break].ToString());

					// Vacation code 1 shows as a full day, 2 or 3 as a half day, and anything else
					// as "Nein".
					if (Convert.ToInt32(row[cConstants.DataBase.Vacation]) == 1)
						loi.SubItems.Add("1 Tag");
					else if (Convert.ToInt32(row[cConstants.DataBase.Vacation]) == 2 || Convert.ToInt32(row[cConstants.DataBase.Vacation]) == 3)
						loi.SubItems.Add("1/2 Tag");
					else
						loi.SubItems.Add("Nein");

					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.ProjectName].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.ProjectName].ToString());

					loi.SubItems.Add(row[cConstants.DataBase.FulfilmentPlace].ToString());

					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.WorkTypeName].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.WorkTypeName].ToString());
					// Hotel code 0 is none, 1 is with breakfast, 2 is without; these are the
					// HotelID values btnSave_Click writes.
					switch (Convert.ToInt32(row[cConstants.DataBase.Hotel]))
					{
						case 0:
							loi.SubItems.Add("Nein");
							break;
						case 1:
							loi.SubItems.Add("Ja, mF");
							break;
						case 2:
							loi.SubItems.Add("Ja, oF");
							break;
					}

					if (Global.GlobalCfg.ColorCodeListView)
						loi.SubItems.Add(row[cConstants.DataBase.Description].ToString(), Color.Black, Color.LemonChiffon, lstOverview.Font);
					else
						loi.SubItems.Add(row[cConstants.DataBase.Description].ToString());

					// Zeile einfügen
					lstOverview.Items.Add(loi);
				}

				// ListViewItemComparer mit der Spalte 1 als Parameter aufrufen
				this.lstOverview.ListViewItemSorter = new Controls.ListViewItemComparer(1);
				// Assigning the sorter above sorts the rows by the Beginn column before drawing
				// resumes, so the last row is the one with the latest begin text.
				this.lstOverview.EndUpdate();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in FillEntries()! Msg: " + ex.Message);
			}
		}

		internal void RefreshOvertime(DateTime dtYear)
		{
			// Caches the recomputed balance in mainModule, where FillWorkHours reads it later, and
			// writes the status text directly.
			mainModule.m_dOvertime = cCalculations.GetRemainingOvertimeOfYear(dtYear);
			statOvertime.Text = "Arbeitszeitkonto: " + mainModule.m_dOvertime.ToString() + " Stunden";
		}

		#endregion		

		#region ListView functions

		private void control_SelectedValueChanged(object sender, EventArgs e)
		{
			// Ends the current edit with true as soon as a project or work type is picked in a
			// hidden editor combo.
			this.lstOverview.EndEditing(true);
		}

		/// <summary>
		/// EventHandler für den SubItemClick im ListView.
		/// Durch Anklicken der einzelnen SubItems kann der Inhalt geändert
		/// werden.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstOverview_SubItemClicked(object sender, Controls.SubItemEventArgs e)
		{
			// Only columns 1, 2, 3, 5, 7 and 9 get an editor; a click on the ID, Urlaub, Ort or
			// Hotel column does nothing.
			switch (e.SubItem)
			{
				case 1: // Beginn
					lstOverview.StartEditing(this.txtEditListView, e.Item, e.SubItem);
					break;
				case 2: // Ende
					lstOverview.StartEditing(this.txtEditListView, e.Item, e.SubItem);
					break;
				case 3: // Pause
					lstOverview.StartEditing(this.txtEditListView, e.Item, e.SubItem);
					break;
				case 5: // Projekt
					lstOverview.StartEditing(this.cmbLstProjects, e.Item, e.SubItem);
					break;
				case 7: // Typ
					lstOverview.StartEditing(this.cmbLstWorkType, e.Item, e.SubItem);
					break;
				case 9: // Details
					lstOverview.StartEditing(this.txtEditListView, e.Item, e.SubItem);
					break;
			}		
		}

		private void lstOverview_SubItemEndEditing(object sender, Controls.SubItemEndEditingEventArgs e)
		{
			// Wenn editing während schließen endet, gibt es einen Trace, Error!
			try
			{
				// A cancelled edit writes nothing back.
				if (e.Cancel) return;
				// Throws when no row is selected; the catch below only traces it.
				ListViewItem selItem = this.lstOverview.SelectedItems[0];

				FenneFenEntry Entry = new FenneFenEntry();

				// da ein editing de facto nur an bestimmten Stellen geht, kann nur dort upgedated werden
				Entry.WorkBegin = selItem.SubItems[1].Text.ToString();
				Entry.WorkEnd = selItem.SubItems[2].Text.ToString();
				Entry.Break = selItem.SubItems[3].Text.ToString();
				Entry.Description = selItem.SubItems[9].Text.ToString().Trim();
				// Project and work type are stored as names in the list, so their IDs are looked
				// up by the displayed text.
				Entry.ProjectID = mainModule.m_oDB.GetProjectID(selItem.SubItems[5].Text.ToString());
				Entry.WorkTypeID = mainModule.m_oDB.GetWorkTypeID(selItem.SubItems[7].Text);
				Entry.EntryID = Convert.ToInt32(selItem.Text);
				// Hours are recomputed from the edited texts so the stored total matches begin,
				// end and break.
				Entry.Hours = cCalculations.CalcWorkHours(Entry.WorkBegin, Entry.WorkEnd, Entry.Break);

				// The entry carries only the fields editable in the list, plus the ID and hours;
				// the returned flag is not checked.
				bool sucEdit = mainModule.m_oDB.UpdateEntry(Entry, true);
				// Only the status sums are refreshed; the list already shows the edited text.
				this.FillWorkHours();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in lstOverview_SubItemEndEditing()! Msg: " + ex.Message);
			}
		}

		private void lstOverview_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListViewItem li;
			// Returns the column under the pointer and the row in li, which is null over empty
			// space.
			int subItemIndex =  lstOverview.GetSubItemAt(e.X, e.Y, out li);
            toolTip1.Active = true;
			// The tooltip is only shown over the Urlaub, Ort and Hotel columns (4, 6, 8). The
			// entry is queried again only when the row under the mouse changes or the mouse comes
			// back from another column, which is tracked in m_sToolTipIndex.
			if (li != null && (subItemIndex == 4 || subItemIndex == 6 || subItemIndex == 8))
			{
				if (li.SubItems[0].Text == m_sToolTipIndex) return;
				m_sToolTipIndex = li.SubItems[0].Text;
				Console.WriteLine(li.SubItems[0].Text);
				FenneFenEntry Entry = mainModule.m_oDB.GetEntry(mainModule.m_dtActSelectedYear,
					Convert.ToInt32(li.SubItems[0].Text));
				Console.WriteLine("DB-Abfrage");
				// The tooltip shows data that has no column of its own: expense flag, notes and
				// the overtime flag, read fresh from the database.
				string msg = "Spesenerfassung: " + (Entry.Expenses ? "Ja" : "Nein");
				msg = msg + "\r\nNotizen: " + Entry.Notes;
				msg = msg + "\r\nÜberstunden: " + (Entry.RegisterAsOvertime ? "Ja" : "Nein");
				toolTip1.SetToolTip(this.lstOverview, msg);
			}
			else
			{
				// forget the row, so coming back to it shows the tooltip again
				m_sToolTipIndex = "";
				toolTip1.SetToolTip(this.lstOverview, null);
			}
		} 
		#endregion

		#region event handlers

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			const string SAVE_ERROR = "Fehlerhafte Eingabe!";
			const string SAVE_ERROR_MSG = "Bitte geben Sie etwas ins Feld \"Beschreibung\" ein!";
			// An empty description blocks saving only when the configuration demands it.
			if (this.rtfDescription.Text.Trim() == "" && Global.GlobalCfg.DenySavingEmptyEntry)
			{
				MessageBox.Show(SAVE_ERROR_MSG, SAVE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			DialogResult dlgRes;
			// The update confirmation appears only in edit mode and only if enabled in the
			// configuration.
			if (m_bUpdateEntry && Global.GlobalCfg.AskBeforeUpdateEntry)
			{
				dlgRes = MessageBox.Show("Sind Sie sicher, dass Sie den Eintrag vom "
					+ mainModule.m_dtActSelectedYear.ToString("dd.MM.yyyy") + " aktualisieren möchten?",
					"Sicherheitsabfrage",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Cancel also leaves edit mode by clearing the form, whereas No keeps the edit
				// state so the user can keep changing the fields.
				if (dlgRes == DialogResult.Cancel)
				{
					this.ClearForm();
					return;
				}
				else if (dlgRes == DialogResult.No)
				{
					// No returns without touching the form; unlike the later return inside try,
					// this is outside the finally block.
					return;
				}
				else if (dlgRes != DialogResult.Yes)
				{
					return;
				}
			}
			try
			{
				// alle Werte in Objekt packen.
				FenneFenEntry Entry = new FenneFenEntry();
				// Place ID 1 is in-house and 3 is on-site at the customer;
				// mnuContextEditEntry_Click reads 1 back as in-house and anything else as
				// customer.
				if (this.rdiInhouse.Checked)
					Entry.FulfilmentPlaceID=1;
				if(this.rdiCustomer.Checked)
					Entry.FulfilmentPlaceID=3;
				// Only on-site work is marked for expenses; the edit code uses this flag to tell
				// "customer without hotel" from "in-house".
				Entry.Expenses = this.rdiCustomer.Checked;
				Entry.WorkBegin = cmbWorkBegin.Text.ToString();
				Entry.WorkEnd = cmbWorkEnd.Text.ToString();
				Entry.Break = cmbBreak.Text.ToString();
				// && binds tighter than ||, so in-house work always gets hotel 0 whatever the
				// hotel radios show, and for customer work the checked hotel radio picks 0, 1 or
				// 2.
				if (this.rdiWithoutHotel.Checked && this.rdiCustomer.Checked || 
					this.rdiInhouse.Checked)
					Entry.HotelID = 0;
				if (this.rdiWithHotel.Checked && this.rdiCustomer.Checked)
					Entry.HotelID = 1;
				if (this.rdiWithHotelWoBF.Checked && this.rdiCustomer.Checked)
					Entry.HotelID = 2;
				// The entry is dated by the calendar selection, not by the current date.
				Entry.Date = dtCalendar.SelectionStart;
				Entry.VacationID = 0;
				Entry.Description = this.rtfDescription.Text.ToString().Trim();
				Entry.Notes = this.txtNote.Text.ToString();
				// The casts throw if no project or work type is selected; the catch reports that
				// the entry was not saved.
				Entry.ProjectID = (int)this.cmbProject.SelectedValue;
				Entry.WorkTypeID = (int)this.cmbWorkType.SelectedValue;
				Entry.EmployeeID = Global.GlobalCfg.LastUsedEmployeeID;
				Entry.RegisterAsOvertime = this.chkRegisterAsOvertime.Checked;
				// Hours are worked out here for the normal case; SplitEntry recomputes them for
				// each half.
				Entry.Hours = cCalculations.CalcWorkHours(Entry.WorkBegin, Entry.WorkEnd, Entry.Break);
				// SelectedItem is null if no country is selected, and ToString then throws into
				// the catch below.
				Entry.Country = this.cmbCountry.SelectedItem.ToString();

				// prüfen ob Anfangs und Endzeit in verschiedenen Tagen sind
				if (cCalculations.GetWorktimeAsDateTime(this.cmbWorkBegin.Text.ToString()) >
					cCalculations.GetWorktimeAsDateTime(this.cmbWorkEnd.Text.ToString()))
				{
					// A begin later than the end, e.g. 22:00 to 02:00, crosses midnight; Yes
					// splits the entry and No discards it.
					dlgRes = MessageBox.Show("Sie wollen einen Eintrag über Mitternacht erstellen.\r\n" +
						"Dies geht nur, wenn Sie den Eintrag splitten.\r\n" +
						"Wollen Sie den Eintrag auf heute und morgen splitten?",
						"Eintrag über Mitternacht",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dlgRes == DialogResult.Yes)
						this.SplitEntry(Entry);
					// The return still runs the finally block, so the form is cleared and the list
					// reloaded in both cases.
					return; // Save/Update entry wurde schon in der SplitEntry-Funktion durchgeführt
				}

				bool nSuccess;
				// daten in die Datenbank einfügen
				if (m_bUpdateEntry)
				{
					// The row to update is the selected one; selecting another row clears edit
					// mode (lstOverview_SelectedIndexChanged), so this is the row the edit started
					// from.
					Entry.EntryID = Convert.ToInt32(this.lstOverview.SelectedItems[0].Text);
					nSuccess = mainModule.m_oDB.UpdateEntry(Entry, false);
				}
				else
				{
					// The returned flag is not checked; success shows only as the new row in the
					// reloaded list.
					nSuccess = mainModule.m_oDB.InsertEntry(Entry);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in btnSave_Click()! Msg: " + ex.Message);
				MessageBox.Show("Der Eintrag wurde nicht gespeichert!\r\n" + ex.Message, "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs after success, failure and the midnight return alike: edit mode ends, the
				// list reloads and the next begin is seeded from the last row's end time.
				ClearForm();
				FillEntries(dtCalendar.SelectionStart);
				string sWorkBegin = string.Empty;
				// Same seeding as in frmMain_Load: the last row's Ende becomes the proposed begin
				// for the next entry.
				if (this.lstOverview.Items.Count != 0)
				{
					sWorkBegin = this.lstOverview.Items[this.lstOverview.Items.Count - 1].SubItems[2].Text.ToString().Trim();
					this.FillWorkTimes(sWorkBegin);
				}
				else
				{
					this.FillWorkTimes(string.Empty);
				}
				FillWorkHours();
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// btnReset is the form's CancelButton, so Escape also discards the form input and
			// reloads the day.
			this.FillEntries(dtCalendar.SelectionStart);
			this.ClearForm();
		}

		private void cmbWorkType_Leave(object sender, System.EventArgs e)
		{
			try
			{
				this.cmbWorkType.BeginUpdate();
				// Apostrophes are removed from the typed name before it is passed to
				// InsertWorkType.
				string sKeyword = this.cmbWorkType.Text.Replace("'", "");
				// Runs every time focus leaves the box, also when an existing type was only
				// picked; the returned int is used as the ID to select.
				int nSucc = mainModule.m_oDB.InsertWorkType(sKeyword, "");
				this.FillWorkTypes();
				// Selects the returned ID after the rebind, so the box shows the type that was
				// just typed or picked.
				this.cmbWorkType.SelectedValue = nSucc;
				this.cmbWorkType.EndUpdate();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in cmbWorkType_Leave()! Msg: " + ex.Message);
			}
		}

		private void cmbWorkBegin_Leave(object sender, System.EventArgs e)
		{
			// An invalid time stops here and leaves the end box unchanged.
			if (!cCalculations.IsValidTime(cmbWorkBegin, true))
			{
				return;
			}
			int hours = 0;
			int minute = 0;
			// If parsing throws, hours and minutes stay 0 and the end box below is built from
			// 00:00.
			try
			{
				hours = cCalculations.GetWorkHours(this.cmbWorkBegin.Text.ToString());
				minute = cCalculations.GetWorkMinutes(this.cmbWorkBegin.Text.ToString());
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in cmbWorkBegin_Leave()! Msg: " + ex.Message);
			}
			// Rebuilds the end choices to follow the new begin time and selects the first one,
			// e.g. 09:00 after a begin of 08:15.
			this.FillWorkBox(cmbWorkEnd, hours, minute, false, true);
			cmbWorkEnd.SelectedIndex = 0;
		}

		private void dtCalendar_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// Setting SelectionStart at the end of this handler raises DateChanged again; this
			// check ends that second call at once.
			if (dtCalendar.SelectionStart == mainModule.m_dtActSelectedYear) return;
			this.dtCalendar.SuspendLayout();
			
			// Only a switch to another year, e.g. from the last day of one year to a day in the
			// next, recomputes the overtime balance.
			if ((mainModule.m_dtActSelectedYear.ToString("yyyy")) != (dtCalendar.SelectionStart.ToString("yyyy")))
			{
				mainModule.m_dtActSelectedYear = this.dtCalendar.SelectionStart;
				this.RefreshOvertime(this.dtCalendar.SelectionStart);
			}
			// Stored before the reload, because FillEntries and FillWorkHours read the selected
			// date through mainModule.
			mainModule.m_dtActSelectedYear = this.dtCalendar.SelectionStart;
			// A pending edit belongs to the old day's row, so edit mode is left before the list
			// changes.
			if (this.m_bUpdateEntry) this.ClearForm();
			this.FillEntries(dtCalendar.SelectionStart);
			this.FillVacation(dtCalendar.SelectionStart);
			string sWorkBegin = string.Empty;
			if (this.lstOverview.Items.Count != 0)
			{
				sWorkBegin = this.lstOverview.Items[this.lstOverview.Items.Count - 1].SubItems[2].Text.ToString().Trim();
				this.FillWorkTimes(sWorkBegin);
			}
			else
			{
				this.FillWorkTimes(string.Empty);
			}
			// Bold days are re-queried for the new date's range.
			this.dtCalendar.BoldedDates = mainModule.m_oDB.GetDatesWithEntries(dtCalendar.SelectionStart);
			this.FillWorkHours();

			// Writes the stored date back as a one-day selection; the early return above keeps
			// this from looping.
			dtCalendar.SelectionStart = mainModule.m_dtActSelectedYear;
			dtCalendar.SelectionEnd = mainModule.m_dtActSelectedYear;
			this.dtCalendar.ResumeLayout();
			this.dtCalendar.Refresh();
			System.Windows.Forms.Application.DoEvents();
		}

		private void rdiCustomer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Overnight options and country only apply to on-site customer work, so both stay
			// disabled for in-house entries.
			this.pnlOvernight.Enabled = this.rdiCustomer.Checked;
			this.cmbCountry.Enabled = this.rdiCustomer.Checked;
		}

		private void mnuContextDelEntry_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Deletion is confirmed only when the configuration asks for it; any answer but
				// Yes cancels.
				if (Global.GlobalCfg.AskBeforeDeleteEntry)
				{
					DialogResult rst = MessageBox.Show(
						"Sind Sie sicher, dass Sie den ausgewählten Eintrag löschen wollen?",
						"Sicherheitsabfrage",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (rst != DialogResult.Yes) return;
				}
				// The ID comes from the hidden column 0 of the selected row; with no row selected
				// this throws into the catch.
				ListViewItem selItem = this.lstOverview.SelectedItems[0];
				bool sucDel = mainModule.m_oDB.DeleteEntry(Convert.ToInt32(selItem.Text));
				ClearForm();
				// The list is reloaded; the bold calendar days and status sums are not refreshed
				// here.
				FillEntries(this.dtCalendar.SelectionStart);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: Fehler in mnuContextDelEntry_Click()! Msg: " + ex.Message);
			}
		}

		private void mnuContextMoveEntry_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A small dialog is built in code; btnMove_Click finds its controls by index, so
				// the order of the Controls.Add calls below matters.
				Label lblPrompt = new Label();
				lblPrompt.Width = 250;
				lblPrompt.Height = 30;
				lblPrompt.Location = new Point(10, 10);
				lblPrompt.Text = "Bitte geben Sie das Datum an, zu welchem Sie den Eintrag verschieben möchten.";

				Label lblDate = new Label();
				lblDate.Width = 90;
				lblDate.Height = 30;
				lblDate.Location = new Point(10, 50);
				lblDate.Text = "Datum:";

				DateTimePicker dpDate = new DateTimePicker();
				dpDate.Location = new Point(100, 50);
				dpDate.Width = 140;

				Button btnMove = new Button();
				btnMove.Location = new Point(190, 90);
				btnMove.Text = "Verschieben";
				// The move itself happens in btnMove_Click, which works on the row still selected
				// in lstOverview.
				btnMove.Click += new System.EventHandler(this.btnMove_Click);

				Form fNewDate = new Form();
				fNewDate.Size = new Size(280, 140);
				fNewDate.Text = "Eintrag verschieben";
				fNewDate.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				fNewDate.AcceptButton = btnMove;
				// Index 0 is the prompt label and index 1 the date picker; btnMove_Click reads
				// Controls[1] as the picker and writes errors into Controls[0].
				fNewDate.Controls.Add(lblPrompt);
				fNewDate.Controls.Add(dpDate);
				fNewDate.Controls.Add(lblDate);
				fNewDate.Controls.Add(btnMove);
				fNewDate.StartPosition = FormStartPosition.CenterParent;
				fNewDate.ShowInTaskbar = false;
				// Modal; runs until btnMove_Click closes the dialog or the user closes it.
				fNewDate.ShowDialog();
				fNewDate.Dispose();
				// Reloads the current day so a moved entry disappears from it.
				FillEntries(dtCalendar.SelectionStart);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error: " + ex.Message + "; Source: " + ex.Source);
				MessageBox.Show("Error: " + ex.Message + "; Source: " + ex.Source);
			}
		}

		private void mnuContextCopyEntry_Click(object sender, System.EventArgs e)
		{
			try
			{
				const string COPYENTRY_MSG = "Bitte geben Sie das Datum an, zu welchem Sie den Eintrag kopieren möchten.";
				// Copying needs exactly one selected row; otherwise nothing happens.
				if (this.lstOverview.SelectedItems.Count == 1)
				{
					ListViewItem selItem = this.lstOverview.SelectedItems[0];
					if (selItem != null)
					{
						// The full entry is read from the database so vacation entries can be
						// refused before the dialog opens.
						FenneFenEntry Entry = mainModule.m_oDB.GetEntry(mainModule.m_dtActSelectedYear,
							Convert.ToInt32(selItem.Text));
						// Ein Urlaubseintrag kann nicht kopiert werden
						if (Entry.VacationID != 0)
						{
							MessageBox.Show("Urlaubseinträge können nicht kopiert werden!\r\nErstellen Sie Urlaubseinträge über den Menüpunkt Extras->Urlaub eintragen.",
								"Kopieren nicht möglich!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
						}

						Label lblPrompt = new Label();
						lblPrompt.Width = 250;
						lblPrompt.Height = 30;
						lblPrompt.Location = new Point(10, 10);
						lblPrompt.Text = COPYENTRY_MSG;

						Label lblDate = new Label();
						lblDate.Width = 90;
						lblDate.Height = 30;
						lblDate.Location = new Point(10, 50);
						lblDate.Text = "Datum:";

						DateTimePicker dpDate = new DateTimePicker();
						dpDate.Location = new Point(100, 50);
						dpDate.Width = 140;
						// The target date defaults to tomorrow.
						dpDate.Value = DateTime.Now.AddDays(1);

						Button btnCopy = new Button();
						btnCopy.Location = new Point(190, 105);
						btnCopy.Text = "Kopieren";
						btnCopy.Click += new System.EventHandler(this.btnCopy_Click);

						Label lblCopies = new Label();
						lblCopies.Width = 120;
						lblCopies.Height = 30;
						lblCopies.Location = new Point(10, 80);
						lblCopies.Text = "Zu kopierende Tage:";
						// Number of consecutive days to copy: at least 1, and at most 100, the
						// NumericUpDown default maximum.
						NumericUpDown nudCopies = new NumericUpDown();
						nudCopies.Value = 1;
						nudCopies.Minimum = 1;
						nudCopies.Increment = 1;
						nudCopies.Width = 40;
						nudCopies.TextAlign = HorizontalAlignment.Right;
						nudCopies.BorderStyle = BorderStyle.FixedSingle;
						nudCopies.Location = new Point(200, 75);

						Form fNewDate = new Form();
						fNewDate.Size = new Size(280, 160);
						fNewDate.Text = "Eintrag kopieren";
						fNewDate.FormBorderStyle = FormBorderStyle.FixedToolWindow;
						fNewDate.AcceptButton = btnCopy;
						// Resulting indices: 0 prompt, 1 picker, 2 date label, 3 button, 4 copies
						// label, 5 counter; btnCopy_Click depends on 1 and 5.
						fNewDate.Controls.Add(lblPrompt);
						fNewDate.Controls.Add(dpDate);
						fNewDate.Controls.Add(lblDate);
						fNewDate.Controls.Add(btnCopy);
						fNewDate.Controls.Add(lblCopies);
						fNewDate.Controls.Add(nudCopies);
						fNewDate.StartPosition = FormStartPosition.CenterParent;
						fNewDate.ShowInTaskbar = false;
						fNewDate.ShowDialog();
						fNewDate.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error: " + ex.Message + "; Source: " + ex.Source);
				MessageBox.Show("Error: " + ex.Message + "; Source: " + ex.Source);
			}
		}

		private void btnMove_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The button's parent is the dialog built in mnuContextMoveEntry_Click.
				Form control = (System.Windows.Forms.Form)((Button)sender).Parent;
				// After a failure the button reads "OK", and a second click only closes the
				// dialog.
				if (((Button)sender).Text == "OK")
				{
					control.Close();
					return;
				}
				const string REPORT_ERROR = "Ein unbekannter Fehler ist aufgetreten!";
				// Index 1 is the picker because of the Add order in mnuContextMoveEntry_Click.
				DateTimePicker dtNewDate = (DateTimePicker)control.Controls[1];
				DateTime oldDate = dtNewDate.Value;
				// Moves the entry whose ID is in the selected row of the main list; the modal
				// dialog keeps that selection from changing.
				bool success = mainModule.m_oDB.MoveEntry(Convert.ToInt32(
					this.lstOverview.SelectedItems[0].Text), dtNewDate.Value);
				if (!success)
				{
					// On failure the picker is removed, so Controls[0] is still the prompt label
					// and now shows the error text.
					control.Controls.Remove(dtNewDate);
					((Button)sender).Text = "OK";
					control.Text = "Fehler!";
					control.Controls[0].Text = REPORT_ERROR;
				}
				else
				{
					// Closes the dialog; mnuContextMoveEntry_Click then reloads the list.
					control.Close();
					return;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error in btnMove_Click: " + ex.Message + "; Source: " + ex.Source);
				MessageBox.Show("Error: " + ex.Message + "; Source: " + ex.Source);
			}
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The parent is the copy dialog built in mnuContextCopyEntry_Click.
				Form control = (System.Windows.Forms.Form)((Button)sender).Parent;
				if (((Button)sender).Text == "OK")
				{
					control.Close();
					return;
				}
				const string REPORT_ERROR = "Ein unbekannter Fehler ist aufgetreten!";
				DateTimePicker dtNewDate = (DateTimePicker)control.Controls[1];
				ListViewItem selItem = this.lstOverview.SelectedItems[0];
				FenneFenEntry oEntry = mainModule.m_oDB.GetEntry(mainModule.m_dtActSelectedYear, 
					Convert.ToInt32(selItem.Text));
				// The copies are booked for mainModule.m_iLastUsedEmployeeID, not for the employee
				// stored with the source entry.
				oEntry.EmployeeID = mainModule.m_iLastUsedEmployeeID;

				bool success = false;

				// Index 5 is the counter, by the Add order in mnuContextCopyEntry_Click.
				int nrCopies = (int)((NumericUpDown)control.Controls[5]).Value;
				for(int i = 0; i < nrCopies; i++)
				{
					// One insert per day from the picked date on: a picked day D with 3 copies
					// gives D, D+1 and D+2.
					oEntry.Date = dtNewDate.Value.AddDays(i);
					success = mainModule.m_oDB.InsertEntry(oEntry);
				}

				// success holds only the last InsertEntry result, so the error view depends on the
				// final copy alone.
				if (!success)
				{
					control.Controls.Remove(dtNewDate);
					((Button)sender).Text = "OK";
					control.Text = "Fehler!";
					control.Controls[0].Text = REPORT_ERROR;
				}
				else
				{
					// Closed, not disposed: the date change below runs DoEvents, and a disposed
					// modal dialog never returns from ShowDialog under Mono.
					control.Close();
					// After the loop oEntry.Date is the last copy's day; moving the calendar there
					// raises DateChanged, which reloads that day.
					this.dtCalendar.SelectionStart = oEntry.Date;
					// Reloads the target day again, whether or not DateChanged already did.
					this.FillEntries(oEntry.Date);
					return;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error in btnMove_Click: " + ex.Message + "; Source: " + ex.Source);
				MessageBox.Show("Error: " + ex.Message + "; Source: " + ex.Source);
			}
		}

		private void mnuContextEditEntry_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lstOverview.SelectedItems.Count == 1)
				{
					// Switching from one edit to another first resets the form and the group
					// titles, so the " - EditModus" suffix is not appended twice.
					if (m_bUpdateEntry) ClearForm();
					ListViewItem selItem = this.lstOverview.SelectedItems[0];
					if (selItem != null)
					{
						FenneFenEntry Entry = mainModule.m_oDB.GetEntry(mainModule.m_dtActSelectedYear,
							Convert.ToInt32(selItem.Text));
						// Ein Urlaubseintrag kann nicht geändert werden
						if (Entry.VacationID != 0)
						{
							// Vacation entries cannot be edited and must be deleted and created
							// again.
							MessageBox.Show("Urlaubseinträge können nicht editiert werden!\r\nLöschen Sie den Eintrag, und erstellen Sie einen neuen.",
								"Editieren nicht möglich!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
						}
						// Must be set before the FillWorkBox calls below, so the end box starts at
						// the stored end hour instead of one hour after it.
						m_bUpdateEntry = true;
						this.grpDetails.Text += " - EditModus"; 
						this.grpActions.Text += " - EditModus";
						this.grpWorktime.Text += " - EditModus";

						// Place ID 1 means in-house; every other value is shown as customer work,
						// and the hotel switch below can still change this.
						if (Entry.FulfilmentPlaceID == 1)
							rdiInhouse.Checked = true;
						else
							rdiCustomer.Checked = true;
						// Each box is rebuilt around the stored time, so odd minutes such as 07:45
						// appear and FindString below can select them.
						FillWorkBox(cmbWorkBegin, cCalculations.GetWorkHours(Entry.WorkBegin),
							cCalculations.GetWorkMinutes(Entry.WorkBegin), false, false);
						FillWorkBox(cmbWorkEnd, cCalculations.GetWorkHours(Entry.WorkEnd),
							cCalculations.GetWorkMinutes(Entry.WorkEnd), false, true);
						// The break box is still capped at 02:30; the stored break's odd minutes
						// are inserted if its hour is 0 to 2.
						FillWorkBox(cmbBreak, cCalculations.GetWorkHours(Entry.Break),
							cCalculations.GetWorkMinutes(Entry.Break), true, false);

						// FindString matches by prefix and returns the first match; -1 (not found)
						// leaves the box without a selection.
						int nID = cmbWorkBegin.FindString(Entry.WorkBegin);
						cmbWorkBegin.SelectedIndex = nID;
						nID = cmbWorkEnd.FindString(Entry.WorkEnd);
						cmbWorkEnd.SelectedIndex = nID;
						nID = cmbBreak.FindString(Entry.Break);
						cmbBreak.SelectedIndex = nID;
                        // The stored country is selected by prefix match, like the times.
                        nID = cmbCountry.FindString(Entry.Country); 
						cmbCountry.SelectedIndex = nID;

						// Hotel 2 and 1 imply customer work; for 0 the expense flag decides
						// between customer without hotel and in-house, mirroring how btnSave_Click
						// writes these values.
						switch (Entry.HotelID)
						{
							case 2:
								rdiCustomer.Checked = true;
								rdiWithHotelWoBF.Checked = true;
								break;
							case 1:
								rdiWithHotel.Checked = true;
								rdiCustomer.Checked = true;
								break;
							case 0:
								if (Entry.Expenses)
								{
									rdiWithoutHotel.Checked = true;
									rdiCustomer.Checked = true;
								}
								else
								{
									rdiInhouse.Checked = true;
								}
								break;
						}
						this.rtfDescription.Text = Entry.Description;
						this.txtNote.Text = Entry.Notes;
						// Project and work type are selected by ID, which works because
						// ValueMember is the ID column.
						this.cmbProject.SelectedValue = Entry.ProjectID;
						this.cmbWorkType.SelectedValue = Entry.WorkTypeID;
						chkRegisterAsOvertime.Checked = Entry.RegisterAsOvertime;
						// The button text signals edit mode; ClearForm sets it back to
						// "Speichern".
						this.btnSave.Text = "Updaten";
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error in lstOverview_SelectedIndexChanged: " + ex.Message + "; Source: " + ex.Source);
				return;
			}
		}
		#endregion

		/// <summary>
		/// Methode um die ComboBox cmbWorkEnd zu validieren.
		/// </summary>
		/// <param name="sender">ComboBox</param>
		/// <param name="e">EventArgs</param>
		private void cmbWorkEnd_Leave(object sender, System.EventArgs e)
		{
			// The return value is ignored; whatever IsValidTime does with the box is the whole
			// effect of leaving it.
			cCalculations.IsValidTime(cmbWorkEnd, true);
		}
		/// <summary>
		/// Methode um die ComboBox cmbBreak zu validieren.
		/// </summary>
		/// <param name="sender">ComboBox</param>
		/// <param name="e">EventArgs</param>
		private void cmbBreak_Leave(object sender, System.EventArgs e)
		{
			// Same check for the break box; unlike leaving the begin box, no other box is rebuilt.
			cCalculations.IsValidTime(cmbBreak, true);
		}

		private void pictTo_Click(object sender, System.EventArgs e)
		{
			// Current time in 24-hour form, appended at the end of the end box's list.
			string time = DateTime.Now.ToString("HH:mm");
			cmbWorkEnd.Items.Add(time);
			// FindString returns the first item starting with the time, so if that time already
			// exists, e.g. 17:30, the earlier item is selected instead of the appended one.
			cmbWorkEnd.SelectedIndex = cmbWorkEnd.FindString(time);
		}

		private void pictFrom_Click(object sender, System.EventArgs e)
		{
			string time = DateTime.Now.ToString("HH:mm");
			cmbWorkBegin.Items.Add(time);
			cmbWorkBegin.SelectedIndex = cmbWorkBegin.FindString(time);
		}

		/// <summary>
		/// Diese Methode teilt einen Eintrag über Mitternacht in zwei Teile:
		/// Der erste Teil endet um 00:00 Uhr am gewählten Tag, der zweite
		/// beginnt um 00:00 Uhr am Folgetag und endet zur eingegebenen Endzeit.
		/// </summary>
		/// <param name="oEntry"></param>
		private void SplitEntry(FenneFenEntry oEntry)
		{
			// Teil 1 einfügen
			oEntry.WorkEnd = "00:00";
			// Part 1 runs from the entered begin to 00:00 on the selected day and keeps the whole
			// break: 22:00–02:00 with a 00:30 break gives 22:00–00:00 with 00:30 here.
			oEntry.Hours = cCalculations.CalcWorkHours(oEntry.WorkBegin, oEntry.WorkEnd, oEntry.Break);
			bool nSuccess;
			if (m_bUpdateEntry)
			{
				// In edit mode the first half replaces the selected row; otherwise it is inserted
				// as a new entry.
				oEntry.EntryID = Convert.ToInt32(this.lstOverview.SelectedItems[0].Text);
				nSuccess = mainModule.m_oDB.UpdateEntry(oEntry, false);
			}
			else
			{
				nSuccess = mainModule.m_oDB.InsertEntry(oEntry);
			}
			
			// Teil 2 einfügen und neuen Eintrag fertig stellen
			oEntry.WorkBegin = "00:00";
			// WorkEnd was overwritten with 00:00 above, so the real end time is read from the box
			// again.
			oEntry.WorkEnd = this.cmbWorkEnd.Text.ToString();
			// The break was already booked on the first day, so the second half has none: in the
			// example, 00:00–02:00 with 00:00 break.
			oEntry.Break = "00:00";
			// The second half is dated one day after the calendar selection.
			oEntry.Date = dtCalendar.SelectionStart.AddDays(1);
			oEntry.Hours = cCalculations.CalcWorkHours(oEntry.WorkBegin, oEntry.WorkEnd, oEntry.Break); 
			// Part 2 is always a new entry on the next day, also in update mode.
			nSuccess = mainModule.m_oDB.InsertEntry(oEntry);
		}

		private void lstOverview_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    // Any change of selection leaves edit mode, so a pending update cannot be saved onto a
		    // different row.
		    if (m_bUpdateEntry) ClearForm();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// The database update runs only after an explicit OK; Cancel or closing the box does
			// nothing.
			DialogResult rst = MessageBox.Show("Diese Funktion updatet ihre bestehende Datenbank!! Bitte erstellen Sie von der Datei Fennefen.net.store im Programmverzeichnis ein Backup!!", "ACHTUNG!!!", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
            if (rst == DialogResult.OK)
			{
				FenneFen.NET.Forms.frmSplash oSplash = new Forms.frmSplash();
				// Same centering of the splash over this window as in mnuReportsGraph_Click.
				int lft = this.Location.X + (this.Width / 2) - (oSplash.Width / 2);
				int tp=this.Location.Y + (this.Height / 2) - (oSplash.Height/2);

				oSplash.Show();
				oSplash.BringToFront();

				oSplash.Location = new Point(lft, tp);
				// Lets the splash paint before the blocking database update starts.
				System.Windows.Forms.Application.DoEvents();
				// The update returns a result text, which is shown after the splash closes.
				string s = mainModule.m_oDB.UpdateDBFrom4To5();
				oSplash.Close();
			    MessageBox.Show(s, "Ergebnis");
			}

		}


	}
}
