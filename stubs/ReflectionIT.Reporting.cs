// Stand-in for the ReflectionIT report library (ReflectionIT.Common.Reporting), which no
// package registry serves. It is written for this program's calls only (frmReport): a Report
// is a PrintDocument holding a list of items that are printed top to bottom. Every page gets
// the title and subtitle, then the header items collected through the NewPage event, then as
// many items as fit. All positions and sizes are in hundredths of an inch; an item's x is
// measured from the page's left margin. Under Mono, or without an installed printer, Preview()
// draws the pages itself and shows them in a plain window.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ReflectionIT.Common.Reporting
{
	/// <summary>
	/// Raised at the top of every page; the handler adds that page's header items to items.
	/// </summary>
	public delegate void NewPageHandler(object sender, ReportItemCollection items, int page);

	/// <summary>
	/// Something the report prints as one row.
	/// </summary>
	public abstract class ReportItem
	{
		/// <summary>Height the item takes on the page.</summary>
		public abstract int Height { get; }

		/// <summary>Draws the item with its top at top; left is the page's left margin.</summary>
		public abstract void Draw(Graphics g, int left, int top);

		internal static readonly Font DefaultFont = new Font("Arial", 8f);
	}

	public class ReportItemCollection : CollectionBase
	{
		public int Add(ReportItem item)
		{
			return List.Add(item);
		}

		public ReportItem this[int index]
		{
			get { return (ReportItem)List[index]; }
		}
	}

	/// <summary>
	/// Abstand eines Elements; nur Top wird verwendet.
	/// </summary>
	public class ReportMargin
	{
		public int Top;
	}

	/// <summary>
	/// Text in a box of its own; text that does not fit is cut off, not wrapped.
	/// </summary>
	public class ReportText : ReportItem
	{
		private readonly string m_sText;
		private readonly int m_iX, m_iWidth, m_iHeight;

		public HorizontalAlignment Alignment = HorizontalAlignment.Left;
		public Font Font = DefaultFont;

		public ReportText(string text, int x, int width, int height)
		{
			m_sText = text;
			m_iX = x;
			m_iWidth = width;
			m_iHeight = height;
		}

		public override int Height
		{
			get { return m_iHeight; }
		}

		public override void Draw(Graphics g, int left, int top)
		{
			if (m_iWidth <= 0 || string.IsNullOrEmpty(m_sText))
				return;

			using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit))
			{
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.LineAlignment = StringAlignment.Center;
				if (Alignment == HorizontalAlignment.Center)
					sf.Alignment = StringAlignment.Center;
				else if (Alignment == HorizontalAlignment.Right)
					sf.Alignment = StringAlignment.Far;
				else
					sf.Alignment = StringAlignment.Near;

				g.DrawString(m_sText, Font, Brushes.Black, new RectangleF(left + m_iX, top, m_iWidth, m_iHeight), sf);
			}
		}
	}

	/// <summary>
	/// A row of items sharing one top; optionally filled and framed.
	/// </summary>
	public class ReportGroup : ReportItem
	{
		private readonly int m_iX, m_iWidth, m_iHeight;

		public ReportItemCollection Items = new ReportItemCollection();
		public Pen BorderPen = null;
		public Brush BackColor = null;
		public ReportMargin Margin = new ReportMargin();

		public ReportGroup() : this(0, 0, 0)
		{
		}

		public ReportGroup(int x, int width, int height)
		{
			m_iX = x;
			m_iWidth = width;
			m_iHeight = height;
		}

		// height of the box, without the top margin
		private int BoxHeight
		{
			get
			{
				int h = m_iHeight;
				foreach (ReportItem item in Items)
					h = Math.Max(h, item.Height);
				return h;
			}
		}

		public override int Height
		{
			get { return Margin.Top + BoxHeight; }
		}

		public override void Draw(Graphics g, int left, int top)
		{
			int boxTop = top + Margin.Top;
			if (m_iWidth > 0)
			{
				Rectangle box = new Rectangle(left + m_iX, boxTop, m_iWidth, BoxHeight);
				if (BackColor != null)
					g.FillRectangle(BackColor, box);
				if (BorderPen != null)
					g.DrawRectangle(BorderPen, box);
			}
			foreach (ReportItem item in Items)
				item.Draw(g, left, boxTop);
		}
	}

	/// <summary>
	/// A horizontal line with a little space above and below.
	/// </summary>
	public class ReportHorizontalLine : ReportItem
	{
		private const int Space = 2;
		private readonly int m_iX, m_iWidth, m_iThickness;

		public ReportHorizontalLine(int x, int width, int thickness)
		{
			m_iX = x;
			m_iWidth = width;
			m_iThickness = thickness;
		}

		public override int Height
		{
			get { return m_iThickness + 2 * Space; }
		}

		public override void Draw(Graphics g, int left, int top)
		{
			if (m_iThickness <= 0)
				return;
			using (Brush b = new SolidBrush(Color.Black))
				g.FillRectangle(b, left + m_iX, top + Space, m_iWidth, m_iThickness);
		}
	}

	/// <summary>
	/// Druckbarer Bericht: Titel, Untertitel, Kopfzeilen je Seite und die Einträge.
	/// </summary>
	public class Report : PrintDocument
	{
		private static readonly Font TitleFont = new Font("Arial", 14f, FontStyle.Bold);
		private static readonly Font SubTitleFont = new Font("Arial", 8f);

		public string Title = string.Empty;
		public string SubTitle = string.Empty;
		public ReportItemCollection Items = new ReportItemCollection();

		public event NewPageHandler NewPage;

		private int m_iPage;
		private int m_iNextItem;

		/// <summary>
		/// Printable width of the page: paper width less the left and right margins.
		/// </summary>
		public int Width
		{
			get
			{
				Rectangle page, margins;
				GetPage(out page, out margins);
				return margins.Width;
			}
		}

		/// <summary>
		/// Paper and margin rectangles of a page (orientation applied). Without an installed
		/// printer the page settings refuse most questions; then the page is A4 with margins of
		/// one inch, and Bounds, which answers even then, tells the orientation.
		/// </summary>
		private void GetPage(out Rectangle page, out Rectangle margins)
		{
			PageSettings ps = DefaultPageSettings;
			int w = 827, h = 1169;
			Margins m = new Margins(100, 100, 100, 100);
			bool bLandscape;
			if (PrinterSettings.IsValid)
			{
				w = ps.PaperSize.Width;
				h = ps.PaperSize.Height;
				m = ps.Margins;
				bLandscape = ps.Landscape;
			}
			else
			{
				Rectangle b = ps.Bounds;
				bLandscape = b.Width > b.Height;
			}
			page = bLandscape ? new Rectangle(0, 0, h, w) : new Rectangle(0, 0, w, h);
			margins = new Rectangle(m.Left, m.Top, page.Width - m.Left - m.Right, page.Height - m.Top - m.Bottom);
		}

		/// <summary>
		/// Prints when the dialog is answered with OK.
		/// </summary>
		public void Print(PrintDialog dlg)
		{
			dlg.Document = this;
			if (dlg.ShowDialog() == DialogResult.OK)
				Print();
		}

		public void Preview()
		{
			// Mono's preview needs an installed printer and draws every page upright, so there
			// (and without a printer) the pages are drawn here and shown in a window of our own.
			if (PrinterSettings.IsValid && Type.GetType("Mono.Runtime") == null)
			{
				using (PrintPreviewDialog dlg = new PrintPreviewDialog())
				{
					dlg.Document = this;
					dlg.ShowDialog();
				}
				return;
			}

			ArrayList pages = RenderPages();
			using (Form frm = new Form())
			{
				frm.Text = "Seitenansicht";
				frm.Size = new Size(940, 720);
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowInTaskbar = false;
				Panel pnl = new Panel();
				pnl.Dock = DockStyle.Fill;
				pnl.AutoScroll = true;
				pnl.BackColor = Color.Gray;
				frm.Controls.Add(pnl);
				int y = 10;
				foreach (Bitmap bmp in pages)
				{
					PictureBox pic = new PictureBox();
					pic.Image = bmp;
					pic.SizeMode = PictureBoxSizeMode.Zoom;
					pic.Bounds = new Rectangle(10, y, bmp.Width * 3 / 4, bmp.Height * 3 / 4);
					pnl.Controls.Add(pic);
					y += pic.Height + 10;
				}
				frm.ShowDialog();
			}
			foreach (Bitmap bmp in pages)
				bmp.Dispose();
		}

		/// <summary>
		/// Draws every page into a bitmap of one pixel per hundredth of an inch.
		/// </summary>
		internal ArrayList RenderPages()
		{
			Rectangle page, margins;
			GetPage(out page, out margins);
			ArrayList pages = new ArrayList();
			PrintEventArgs pe = new PrintEventArgs();
			OnBeginPrint(pe);
			bool bMore = !pe.Cancel;
			while (bMore)
			{
				Bitmap bmp = new Bitmap(page.Width, page.Height);
				bmp.SetResolution(100, 100);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					PrintPageEventArgs e = new PrintPageEventArgs(g, margins, page, DefaultPageSettings);
					OnPrintPage(e);
					bMore = e.HasMorePages && !e.Cancel;
				}
				pages.Add(bmp);
			}
			OnEndPrint(pe);
			return pages;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			// preview and print each start again at page 1
			m_iPage = 0;
			m_iNextItem = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);

			Graphics g = e.Graphics;
			Rectangle bounds = e.MarginBounds;
			float y = bounds.Top;
			m_iPage++;

			if (Title.Length > 0)
			{
				g.DrawString(Title, TitleFont, Brushes.Black, bounds.Left, y);
				y += g.MeasureString(Title, TitleFont, bounds.Width).Height;
			}
			if (SubTitle.Length > 0)
			{
				g.DrawString(SubTitle, SubTitleFont, Brushes.Black, bounds.Left, y);
				y += g.MeasureString(SubTitle, SubTitleFont, bounds.Width).Height;
			}
			y += 10;

			// header items of this page
			ReportItemCollection header = new ReportItemCollection();
			if (NewPage != null)
				NewPage(this, header, m_iPage);
			int top = (int)Math.Ceiling(y);
			foreach (ReportItem item in header)
			{
				item.Draw(g, bounds.Left, top);
				top += item.Height;
			}

			// items until the next one does not fit; at least one per page so printing ends
			bool bDrawn = false;
			while (m_iNextItem < Items.Count)
			{
				ReportItem item = Items[m_iNextItem];
				if (bDrawn && top + item.Height > bounds.Bottom)
					break;
				item.Draw(g, bounds.Left, top);
				top += item.Height;
				m_iNextItem++;
				bDrawn = true;
			}

			e.HasMorePages = m_iNextItem < Items.Count;
		}
	}
}
