/*
 * Lets the user pick a start and end date, shows the entries of that range as text in a read-only
 * rich text box, and saves that text to a file. The Load handler and both pickers' ValueChanged
 * call FillExport, which fetches the range from the shared database object and rebuilds the whole
 * text. btnSave asks for a file name and hands it to SaveExport, so the file holds the text as
 * currently shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace FenneFen.NET.Forms
{
	/// <summary>
	/// Dialog that shows the entries between two picked dates as text (cExport) and saves it as
	/// a .txt or .rtf file.
	/// </summary>
	public class frmExpTxt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dtRepFrom;
		private System.Windows.Forms.DateTimePicker dtRepTo;
		private System.Windows.Forms.RichTextBox rtfExport;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmExpTxt()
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dtRepFrom = new System.Windows.Forms.DateTimePicker();
			this.dtRepTo = new System.Windows.Forms.DateTimePicker();
			this.rtfExport = new System.Windows.Forms.RichTextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(504, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Geben Sie hier den Zeitraum an, welchen Sie exportieren möchten.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Von";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(256, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "Bis";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.dtRepFrom);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dtRepTo);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(528, 96);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Export-Zeitraum wählen";
			// 
			// dtRepFrom
			// 
			this.dtRepFrom.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepFrom.Location = new System.Drawing.Point(56, 64);
			this.dtRepFrom.Name = "dtRepFrom";
			this.dtRepFrom.Size = new System.Drawing.Size(192, 20);
			this.dtRepFrom.TabIndex = 2;
			this.dtRepFrom.ValueChanged += new System.EventHandler(this.dtRep_ValueChanged);
			// 
			// dtRepTo
			// 
			this.dtRepTo.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtRepTo.Location = new System.Drawing.Point(320, 64);
			this.dtRepTo.Name = "dtRepTo";
			this.dtRepTo.Size = new System.Drawing.Size(192, 20);
			this.dtRepTo.TabIndex = 4;
			this.dtRepTo.ValueChanged += new System.EventHandler(this.dtRep_ValueChanged);
			// 
			// rtfExport
			// 
			this.rtfExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtfExport.Location = new System.Drawing.Point(8, 112);
			this.rtfExport.Name = "rtfExport";
			this.rtfExport.ReadOnly = true;
			this.rtfExport.Size = new System.Drawing.Size(528, 304);
			this.rtfExport.TabIndex = 1;
			this.rtfExport.Text = "";
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(440, 424);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(96, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Speichern...";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(8, 424);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Schließen";
			// 
			// frmExpTxt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(544, 456);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.rtfExport);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmExpTxt";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export als Text / RTF";
			this.Load += new System.EventHandler(this.frmExpTxt_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmExpTxt_Load(object sender, System.EventArgs e)
		{
			this.FillExport();
		}

		/// <summary>
		/// Both pickers share this handler, so changing either date rebuilds the text; the two
		/// values are passed as they are, also when From lies after To.
		/// </summary>
		private void dtRep_ValueChanged(object sender, System.EventArgs e)
		{
			this.FillExport();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// FilterIndex is 1-based, so the dialog opens on the .txt filter; DefaultExt adds
			// ".txt" to a name typed without an extension, which SaveExport then writes as plain
			// text.
			dlg.DefaultExt = "txt";
			dlg.Filter = "Text (*.txt)|*.txt|Rich Text (*.rtf)|*.rtf";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;

			if (dlg.ShowDialog() == DialogResult.OK)
				this.SaveExport(dlg.FileName);
		}

		/// <summary>
		/// Fills the text box with the entries of the picked range.
		/// </summary>
		private void FillExport()
		{
			this.rtfExport.Text = cExport.BuildExportString(
				mainModule.m_oDB.GetRangeOfEntries(this.dtRepFrom.Value, this.dtRepTo.Value));
		}

		/// <summary>
		/// Saves the shown text; a file ending in .rtf as Rich Text, any other as plain text.
		/// </summary>
		internal void SaveExport(string sFileName)
		{
			// GetExtension returns the extension with its dot, and ToLower makes "Bericht.RTF"
			// count as .rtf too.
			if (Path.GetExtension(sFileName).ToLower() == ".rtf")
				this.rtfExport.SaveFile(sFileName, RichTextBoxStreamType.RichText);
			else
				this.rtfExport.SaveFile(sFileName, RichTextBoxStreamType.PlainText);
		}
	}
}
