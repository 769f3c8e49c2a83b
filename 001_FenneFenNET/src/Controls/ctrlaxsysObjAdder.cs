/*
 * Event arguments that carry a ListView item and the index of one of its subitems. The end-editing
 * variant adds display text and a cancel flag. Both start from the constructor's values, and a
 * handler may overwrite them.
 */
using System;
using System.Windows.Forms;

namespace FenneFen.NET.Controls
{
	public class SubItemEventArgs : System.EventArgs
	{
		private int _subItemIndex = -1;
		private ListViewItem _item = null;

		public SubItemEventArgs( ListViewItem item, int subItem )
		{
			_subItemIndex = subItem;
			_item = item;
		}
		public int SubItem
		{
			get{ return _subItemIndex; }
			}
		public ListViewItem Item
		{
			get{ return _item; }
		}
	}

	public class SubItemEndEditingEventArgs : SubItemEventArgs 
	{
		private string _text = string.Empty;
		private bool _cancel = true;

		public SubItemEndEditingEventArgs( ListViewItem item, int subItem, string display, bool cancel )
			: base( item, subItem )
		{
			_text = display;
			_cancel = cancel;
		}
		public string DisplayText
		{
			get{ return _text; }
			set{ _text = value; }
		}
		/// <summary>
		/// Settable, so a handler can change the cancel decision.
		/// </summary>
		public bool Cancel
		{
			get{ return _cancel; }
			set { _cancel = value; }
		}
	}
}
