/*
 * Builds one of three ZedGraph charts for the year in mainModule.m_dtActSelectedYear and paints it
 * straight onto the form. The constructor loads all figures once: 52 weekly hour totals, their
 * sum, the year's overtime and a per-project table. Switching charts then only rebuilds the
 * GraphPane from these fields. Load builds the weekly bar chart, each radio button change goes
 * through rdiHandler to rebuild myPane, and Paint draws whichever pane is current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace FenneFen.NET.Forms
{
	public class frmDiagram : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rdiHoursPerWeek;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rdiProportionalOvertime;
		private System.Windows.Forms.RadioButton radioButton4;
		/// <summary>
		/// The chart now shown. Each builder method replaces it as a whole and Paint draws it, so
		/// it must exist before the first Paint, which Load ensures.
		/// </summary>
		private ZedGraph.GraphPane myPane;
		private System.Windows.Forms.RadioButton rdiHoursPerProjekt;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//-----
		private double[] m_arDblWorkHoursAYear = null;
		/// <summary>
		/// Fetched for the same selected date as the weekly values. The overtime chart subtracts it
		/// from m_dAllWorkTimeOfYear to size the regular-hours slice.
		/// </summary>
		private double m_dOvertimeOfYear = 0.0;
		/// <summary>
		/// Sum of the 52 weekly values accumulated in the constructor loop, not a separately
		/// fetched figure.
		/// </summary>
		private double m_dAllWorkTimeOfYear = 0.0;
		/// <summary>
		/// Read by ProjectsProportional through the keys cConstants.ColsLocalized.WorkHours and
		/// cConstants.DataBase.ProjectName; the hours cell is cast directly to double.
		/// </summary>
		private DataTable dtProjectTable = null;
		//-----
			
		//=============================================================================
		public frmDiagram()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//- Anteil Ueberstunden: neu laden
			m_arDblWorkHoursAYear = new double[52];	
			// Week i is dated January 1 plus 7·i days, so index 51 falls on day 358, which is 24
			// December in a non-leap year. The date string keeps only the year of the selected
			// date.
			for (int i = 0; i < 52; i ++)
			{
				double dValue = cCalculations.GetWorkHoursPerWeek(
					Convert.ToDateTime(mainModule.m_dtActSelectedYear.ToString("yyyy") + "-01-01").AddDays(i * 7));
				m_arDblWorkHoursAYear[i] = dValue;
				m_dAllWorkTimeOfYear += dValue;
			}
			m_dOvertimeOfYear = cCalculations.GetOvertimePerYear(mainModule.m_dtActSelectedYear);

			//- Stunden/Projekt: neu laden 
			dtProjectTable = cCalculations.GetWorkHoursPerProjectAndYear(mainModule.m_dtActSelectedYear);
		}

		//=============================================================================
		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdiHoursPerWeek = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.rdiProportionalOvertime = new System.Windows.Forms.RadioButton();
			this.rdiHoursPerProjekt = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rdiHoursPerWeek
			// 
			this.rdiHoursPerWeek.Checked = true;
			this.rdiHoursPerWeek.Location = new System.Drawing.Point(16, 440);
			this.rdiHoursPerWeek.Name = "rdiHoursPerWeek";
			this.rdiHoursPerWeek.Size = new System.Drawing.Size(152, 24);
			this.rdiHoursPerWeek.TabIndex = 0;
			this.rdiHoursPerWeek.TabStop = true;
			this.rdiHoursPerWeek.Text = "Arbeitsstunden/Woche";
			this.rdiHoursPerWeek.CheckedChanged += new System.EventHandler(this.rdiHoursPerWeek_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 424);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Diagrammtyp wählen:";
			// 
			// rdiProportionalOvertime
			// 
			this.rdiProportionalOvertime.Location = new System.Drawing.Point(168, 440);
			this.rdiProportionalOvertime.Name = "rdiProportionalOvertime";
			this.rdiProportionalOvertime.Size = new System.Drawing.Size(152, 24);
			this.rdiProportionalOvertime.TabIndex = 2;
			this.rdiProportionalOvertime.Text = "Anteil Ü-Stunden";
			this.rdiProportionalOvertime.CheckedChanged += new System.EventHandler(this.rdiProportionalOvertime_CheckedChanged);
			// 
			// rdiHoursPerProjekt
			// 
			this.rdiHoursPerProjekt.Location = new System.Drawing.Point(296, 440);
			this.rdiHoursPerProjekt.Name = "rdiHoursPerProjekt";
			this.rdiHoursPerProjekt.Size = new System.Drawing.Size(144, 24);
			this.rdiHoursPerProjekt.TabIndex = 3;
			this.rdiHoursPerProjekt.Text = "Stunden/Projekt";
			this.rdiHoursPerProjekt.CheckedChanged += new System.EventHandler(this.rdiHoursPerProjekt_CheckedChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(480, 440);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(144, 24);
			this.radioButton4.TabIndex = 4;
			this.radioButton4.Text = "radioButton4";
			this.radioButton4.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(48, 432);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmDiagram
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(622, 464);
			this.Controls.Add(this.radioButton4);
			this.Controls.Add(this.rdiHoursPerProjekt);
			this.Controls.Add(this.rdiProportionalOvertime);
			this.Controls.Add(this.rdiHoursPerWeek);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmDiagram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Diagramme";
			this.Load += new System.EventHandler(this.frmDiagram_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDiagram_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		#region ---------------- Formular ereignis --------------------------------------
		private void frmDiagram_Load(object sender, System.EventArgs e)
		{
			// Checked is set to true in InitializeComponent before the CheckedChanged handler is
			// attached, so no handler has run yet and Load must build the first chart itself.
			HoursPerWeek();
		}

		//=============================================================================
		private void frmDiagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Every builder sets the pane rectangle to 10,10,600,400, which keeps the chart above
			// the controls placed at y 424 and below.
			myPane.Draw(e.Graphics);
		}
		#endregion
		#region ---------------- Hilfsroutinen ------------------------------------------

		//=============================================================================
		private void HoursPerWeek()
		{
			//-- Diagrammrahmen erzeugen
			myPane = new ZedGraph.GraphPane();

			//-Einstellung: Arbeitsstunden / Woche
			myPane.Title.Text = "Arbeitsstunden-Verlauf\n(h/Woche)";

			myPane.YAxis.Title.Text = "Arbeitsstunden";
			myPane.XAxis.Title.Text = "Kalenderwoche";

			//- Rechteck der Grafik
			myPane.Rect = new Rectangle(10, 10, 600, 400);

			//- Wochen + Arbeitsstunden eintragen
			double X, Y, Z;
			PointPairList list1 = new PointPairList();
			// Bars sit at x = 1 to 52, so week numbers start at 1 while the array index starts at
			// 0.
			for (int i = 0; i < 52; i++)
			{
				X = (double)(i + 1);
				Y = m_arDblWorkHoursAYear[i];

				list1.Add(X, Y);
			}


			//-- Balkendiagramm erstellen
			ZedGraph.BarItem item = myPane.AddBar("Verlauf in Stunden/Woche", list1, Color.Blue);

	
			//- Stundengrenze zeigen
			if (Global.GlobalCfg.WeeklyWorkHours != 0)
			{
				// Drawn only when a contractual weekly hours value is configured; zero omits the
				// line. It spans x 0 to 53, the same range the X axis is fixed to below, so it
				// crosses the whole chart.
				Z = (double)Global.GlobalCfg.WeeklyWorkHours;
				LineItem curve = myPane.AddCurve("Wochenarbeitsstunden (vertraglich)", new double[] {0, 53}, new double[] {Z, Z}, Color.Red, SymbolType.Default);
			}
		 

			//- Rest al Randformat
			using (Graphics gra = this.CreateGraphics()) myPane.AxisChange( gra );
			// AxisChange works out the automatic scales with a temporary Graphics that is disposed
			// at once. The X scale settings below come afterwards and fix that axis's range and
			// steps instead of the automatic values.
			myPane.Title.FontSpec.FontColor = Color.Blue;

			myPane.XAxis.MajorGrid.IsVisible = true;
			myPane.YAxis.MajorGrid.IsVisible = true;
			myPane.XAxis.MajorGrid.Color = Color.LightGray;
			myPane.YAxis.MajorGrid.Color = Color.LightGray;

			//- X-Achse: Min = 0 + Max = 53 + Step = 5
			myPane.XAxis.Scale.MaxAuto = false;
			// Bars sit at weeks 1 to 52, so a maximum of 53 leaves a margin after the last week.
			myPane.XAxis.Scale.Max = 53;
			myPane.XAxis.Scale.Min = 0;
			myPane.XAxis.Scale.MinorStepAuto = false;
			myPane.XAxis.Scale.MinorStep = 1;
			myPane.XAxis.Scale.MajorStepAuto = false;
			myPane.XAxis.Scale.MajorStep = 5;

			myPane.Legend.Position = ZedGraph.LegendPos.InsideTopLeft;

			myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 210), -45);
		}
		
		//=============================================================================
		private void OvertimeProportional()
		{
			// Builds a two-slice pie: overtime, pulled out by 0.1 of the radius, and the remaining
			// hours, taken as the 52-week total minus overtime. Example: 2000 h total and 150 h
			// overtime give slices of 150 and 1850, a 7.5 % overtime share. Any exception is shown
			// in a message box and myPane keeps whatever was assigned before it.
			try
			{
				myPane = new GraphPane();
			
				//---
				myPane.Title.Text = "Verhältnis Arbeitsstunden / Überstunden";
				myPane.Title.FontSpec.Size = 20f;
				myPane.Title.FontSpec.Family = "Arial";
				myPane.Title.IsVisible = true;

                myPane.Fill = new Fill(Color.White, Color.RoyalBlue, 45);
				myPane.Chart.Fill.Type = ZedGraph.FillType.None;
				myPane.Rect = new System.Drawing.Rectangle( 10, 10, 600, 400 );
		
				//- Ueberstunden
				PieItem myCurve1 = myPane.AddPieSlice( 
					m_dOvertimeOfYear, Color.Red, Color.White, -45f, 0.1, "Überstunden" );


				//- Arbeitsstunden
				PieItem myCurve2 = myPane.AddPieSlice( 
					m_dAllWorkTimeOfYear - m_dOvertimeOfYear, Color.Green, Color.White, -45f, 0.0, "Arbeitsstunden" );

				myPane.Legend.Position = ZedGraph.LegendPos.InsideBotLeft;
				myPane.Legend.IsHStack = false;

				//- Überstunden
				myCurve1.Label.Text = "Überstunden";
                myCurve1.LabelType = PieLabelType.Name_Value_Percent;
                myCurve1.LabelDetail.FontSpec.FontColor = Color.Red;

                //- Arbeitsstunden
                myCurve2.Label.Text = "Arbeitsstunden";
                myCurve2.LabelType = PieLabelType.Name_Value_Percent;


				//- Text: Summe aller Angaben
				CurveList objCurveList = myPane.CurveList;
				// Adds up the Value of every curve in the pane. Here those are the two slices, so
				// the total equals m_dAllWorkTimeOfYear (150 + 1850 = 2000 in the example). The
				// cast to PieItem holds because only pie slices are added.
				double dAllHours = 0.0;
				for (int i = 0; i < objCurveList.Count; i ++)
					dAllHours += ((PieItem)objCurveList[i]).Value;


				//TextObj --
				TextObj objText = new TextObj(" Insgesamt: \n"
					+ dAllHours + " Stunden", 0.85f, 0.25f , CoordType.PaneFraction);
				// The box is placed at 85 % across and 25 % down the pane, with its bottom centre
				// on that point.
				objText.Location.AlignH = AlignH.Center;
				objText.Location.AlignV = AlignV.Bottom;
				objText.FontSpec.Border.IsVisible = true;
				objText.FontSpec.Fill = new Fill(Color.White, Color.Red, 45);
				objText.FontSpec.StringAlignment = StringAlignment.Center;
				objText.FontSpec.IsBold = true;
				myPane.GraphObjList.Add(objText);


				//TextObj - Schatten
				TextObj objText1 = new TextObj(objText);
				// The copy keeps the original's text and position but gets a black fill and is
				// shifted slightly right and down in pane-fraction units, so it reads as a drop
				// shadow.
				objText1.FontSpec.Fill = new Fill(Color.Black);
				objText1.Location.X += 0.008f;
				objText1.Location.Y += 0.01f;
				myPane.GraphObjList.Add(objText1);


				using (Graphics gra = this.CreateGraphics()) myPane.AxisChange( gra );
			
			} 
			catch(Exception E)
			{
				MessageBox.Show("Fehler! Msg: " + E.Message);
			}
		}

		//=============================================================================
		private void ProjectsProportional()
		{
			// Adds one slice per row of dtProjectTable, labelled with the project name and showing
			// name, value and percent. The legend is hidden because these labels carry the names.
			try
			{
				myPane = new GraphPane();
			
				//--
				myPane.Title.Text = "Arbeitsstunden / Projekt";
				myPane.Title.FontSpec.Size = 20f;
				myPane.Title.FontSpec.Family = "Arial";
				myPane.Title.IsVisible = true;

				myPane.Legend.IsVisible = false;
			
				myPane.Fill = new Fill(Color.White, Color.RoyalBlue, 45);
				myPane.Chart.Fill.Type = ZedGraph.FillType.None;
				myPane.Rect = new System.Drawing.Rectangle( 10, 10, 600, 400 );
			
				//- Projektstunden
				PieItem myCurve = null;

				//--
				Color[] arColor = {Color.Violet, Color.PowderBlue, Color.Orange, Color.Brown, Color.Silver};
				int nColorIndex = 0;
				foreach (DataRow row in dtProjectTable.Rows)
				{																
					// The index advances before it is used, so colours go 1, 2, 3, 4, 0, 1 and so
					// on: the first project gets PowderBlue, the fourth Silver, the fifth Violet.
					nColorIndex = (nColorIndex == arColor.Length -1 ? 0 : nColorIndex + 1);		

					myCurve = myPane.AddPieSlice( 
						(double)row[cConstants.ColsLocalized.WorkHours], arColor[nColorIndex], Color.White, -45f, 0.05, "Projekte" );
                    myCurve.Label.Text = row[cConstants.DataBase.ProjectName].ToString();
                    myCurve.LabelType = PieLabelType.Name_Value_Percent;
                    myCurve.LabelDetail.FontSpec.FontColor = Color.Black;
				}



				//- Text: Summe aller Angaben
				CurveList objCurveList = myPane.CurveList;
				// Total of all project slices. With an empty table no slice is added, the sum
				// stays 0 and the box shows 0 hours.
				double dAllHours = 0.0;
				for (int i = 0; i < objCurveList.Count; i ++)
					dAllHours += ((PieItem)objCurveList[i]).Value;


				//TextObj --
				TextObj objText = new TextObj(" Insgesamt: \n"
					+ dAllHours + " Stunden", 0.85f, 0.25f , CoordType.PaneFraction);
				objText.Location.AlignH = AlignH.Center;
				objText.Location.AlignV = AlignV.Bottom;
				objText.FontSpec.Border.IsVisible = true;
				objText.FontSpec.Fill = new Fill(Color.White, Color.Red, 45);
				objText.FontSpec.StringAlignment = StringAlignment.Center;
				objText.FontSpec.IsBold = true;
				myPane.GraphObjList.Add(objText);


				//TextObj - Schatten
				TextObj objText1 = new TextObj(objText);
				objText1.FontSpec.Fill = new Fill(Color.Black);
				objText1.Location.X += 0.008f;
				objText1.Location.Y += 0.01f;
				myPane.GraphObjList.Add(objText1);
			

				using (Graphics gra = this.CreateGraphics()) myPane.AxisChange( gra );
			} 
			catch(Exception E)
			{
				MessageBox.Show("Fehler! Msg: " + E.Message);
			}
		}
		#endregion

		#region ---------------- Diagrammtyp-Optionsbutton ------------------------------

		//=============================================================================
		private void rdiHoursPerWeek_CheckedChanged(object sender, System.EventArgs e)
		{
			rdiHandler();
		}
		
		//=============================================================================
		private void rdiProportionalOvertime_CheckedChanged(object sender, System.EventArgs e)
		{
			rdiHandler();
		}
		
		//=============================================================================
		private void rdiHoursPerProjekt_CheckedChanged(object sender, System.EventArgs e)
		{
			rdiHandler();
		}
		
		//=============================================================================
		private void rdiHandler()
		{
			// A switch raises CheckedChanged on both the button losing and the one gaining the
			// check, so this can run twice. It reads only the Checked states, so both runs build
			// the chart of the newly checked button. Radio buttons in one container allow a single
			// check, so only one of these branches runs.
			if (rdiHoursPerWeek.Checked == true)
			{
				HoursPerWeek();
			}
			if (rdiProportionalOvertime.Checked == true) 
			{
				OvertimeProportional();
			}
			if (rdiHoursPerProjekt.Checked == true) 
			{
				ProjectsProportional();
			}


			// Invalidate queues a repaint so Paint draws the new myPane. DoEvents processes it
			// immediately, before the form is brought to the front.
			this.Invalidate();
			Application.DoEvents();
			this.BringToFront();
		}
		#endregion

		
		//=============================================================================
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Disposing the form closes it. CancelButton maps Escape to this button, so Escape
			// closes the form too.
			this.Dispose();
		}

	}
}
