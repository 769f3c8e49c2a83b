using System;
using System.Collections;
using System.Windows.Forms;

namespace FenneFen.NET.Controls
{
	/// <summary>
	/// Sortiert die Zeilen einer ListView nach dem Text einer Spalte, z.B. die Einträge eines
	/// Tages nach der Beginnzeit ("hh:mm").
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_iColumn = 0;

		public ListViewItemComparer(int column)
		{
			m_iColumn = column;
		}

		public int Compare(object x, object y)
		{
			return String.Compare(((ListViewItem)x).SubItems[m_iColumn].Text,
				((ListViewItem)y).SubItems[m_iColumn].Text);
		}
	}
}
