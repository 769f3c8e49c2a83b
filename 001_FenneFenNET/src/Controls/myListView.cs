using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenneFen.NET.Controls
{
	/// <summary>
	/// Raised when a sub-item is clicked (single or double click, see DoubleClickActivation).
	/// </summary>
	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

	/// <summary>
	/// Raised after an in-place edit has ended; Cancel is true when the change was discarded.
	/// </summary>
	public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

	/// <summary>
	/// ListView (Details-Ansicht), deren Sub-Items direkt in der Liste bearbeitet werden können.
	/// Der Editor ist ein Control des Formulars, das für die Dauer der Bearbeitung über die Zelle
	/// gelegt wird.
	/// </summary>
	public class myListView : System.Windows.Forms.ListView
	{
		/// <summary>
		/// true: SubItemClicked on double click, false: on single click.
		/// </summary>
		private bool m_bDoubleClickActivation = false;

		/// <summary>
		/// Editor, row and column of the edit in progress; m_oEditor is null when none is.
		/// </summary>
		private Control m_oEditor = null;
		private ListViewItem m_oEditItem = null;
		private int m_iEditSubItem = -1;

		public event SubItemEventHandler SubItemClicked;
		public event SubItemEndEditingEventHandler SubItemEndEditing;

		public myListView()
		{
		}

		public bool DoubleClickActivation
		{
			get { return m_bDoubleClickActivation; }
			set { m_bDoubleClickActivation = value; }
		}

		/// <summary>
		/// Returns the column index under the point (-1 if none) and the row in item (null if none).
		/// Columns are walked in display order, since they can be reordered.
		/// </summary>
		public int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			item = this.GetItemAt(x, y);
			if (item == null)
				return -1;

			int iLeft = item.Bounds.Left;
			foreach (ColumnHeader col in this.GetColumnsInDisplayOrder())
			{
				if (x >= iLeft && x < iLeft + col.Width)
					return col.Index;
				iLeft += col.Width;
			}
			return -1;
		}

		/// <summary>
		/// Lays the editor over the cell, fills it with the cell's text, shows and focuses it.
		/// </summary>
		public void StartEditing(Control editor, ListViewItem item, int subItem)
		{
			// an edit still open on another cell ends with its change
			this.EndEditing(true);

			string sText = item.SubItems[subItem].Text;
			Rectangle rcCell = this.GetCellBounds(item, subItem);
			editor.Bounds = editor.Parent.RectangleToClient(this.RectangleToScreen(rcCell));

			// Set before the edit counts as started: a combo's SelectedIndexChanged calls
			// EndEditing in frmMain and must find nothing to end here.
			editor.Text = sText;
			if (editor is ComboBox)
			{
				ComboBox cmb = (ComboBox)editor;
				cmb.SelectedIndex = cmb.FindStringExact(sText);
			}

			m_oEditor = editor;
			m_oEditItem = item;
			m_iEditSubItem = subItem;

			editor.Leave += new EventHandler(this.editor_Leave);
			editor.PreviewKeyDown += new PreviewKeyDownEventHandler(this.editor_PreviewKeyDown);
			editor.KeyDown += new KeyEventHandler(this.editor_KeyDown);

			editor.BringToFront();
			editor.Visible = true;
			editor.Focus();
		}

		/// <summary>
		/// Hides the editor; when accepted, writes its text into the sub-item. Then raises
		/// SubItemEndEditing. Does nothing when no edit is in progress.
		/// </summary>
		public void EndEditing(bool acceptChange)
		{
			if (m_oEditor == null)
				return;

			// Cleared first: hiding the focused editor raises Leave, which calls back here.
			Control editor = m_oEditor;
			ListViewItem item = m_oEditItem;
			int subItem = m_iEditSubItem;
			m_oEditor = null;
			m_oEditItem = null;
			m_iEditSubItem = -1;

			editor.Leave -= new EventHandler(this.editor_Leave);
			editor.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.editor_PreviewKeyDown);
			editor.KeyDown -= new KeyEventHandler(this.editor_KeyDown);

			string sText = editor.Text;
			// Focus goes back to the list, not to the next control in tab order.
			if (editor.ContainsFocus)
				this.Focus();
			editor.Visible = false;

			if (acceptChange)
				item.SubItems[subItem].Text = sText;

			if (this.SubItemEndEditing != null)
				this.SubItemEndEditing(this, new SubItemEndEditingEventArgs(item, subItem, sText, !acceptChange));
		}

		#region overrides
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!m_bDoubleClickActivation && e.Button == MouseButtons.Left)
				this.RaiseSubItemClicked(e.X, e.Y);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (m_bDoubleClickActivation && e.Button == MouseButtons.Left)
				this.RaiseSubItemClicked(e.X, e.Y);
		}
		#endregion

		#region private functions
		private void RaiseSubItemClicked(int x, int y)
		{
			ListViewItem item;
			int iSubItem = this.GetSubItemAt(x, y, out item);
			if (item != null && iSubItem >= 0 && this.SubItemClicked != null)
				this.SubItemClicked(this, new SubItemEventArgs(item, iSubItem));
		}

		/// <summary>
		/// Rectangle of a cell in list coordinates. SubItems[0].Bounds is the whole row, so the
		/// cell is computed from the row's bounds and the column widths in display order.
		/// </summary>
		private Rectangle GetCellBounds(ListViewItem item, int subItem)
		{
			Rectangle rcRow = item.Bounds;
			int iLeft = rcRow.Left;
			foreach (ColumnHeader col in this.GetColumnsInDisplayOrder())
			{
				if (col.Index == subItem)
					break;
				iLeft += col.Width;
			}
			return new Rectangle(iLeft, rcRow.Top, this.Columns[subItem].Width, rcRow.Height);
		}

		private ColumnHeader[] GetColumnsInDisplayOrder()
		{
			ColumnHeader[] arrCols = new ColumnHeader[this.Columns.Count];
			int[] arrDisplayIndex = new int[this.Columns.Count];
			for (int i = 0; i < this.Columns.Count; i++)
			{
				arrCols[i] = this.Columns[i];
				arrDisplayIndex[i] = this.Columns[i].DisplayIndex;
			}
			Array.Sort(arrDisplayIndex, arrCols);
			return arrCols;
		}

		private void editor_Leave(object sender, EventArgs e)
		{
			this.EndEditing(true);
		}

		// Enter and Escape would otherwise go to the form (Escape to its CancelButton).
		private void editor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				e.IsInputKey = true;
		}

		private void editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				this.EndEditing(true);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this.EndEditing(false);
			}
		}
		#endregion
	}
}
