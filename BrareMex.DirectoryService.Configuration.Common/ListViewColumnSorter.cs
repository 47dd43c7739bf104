/*
 * Compares two ListView rows by the text of SortColumn, and the list applies the comparison when
 * it sorts. Order only sets the sign of the result.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System.Collections;
	using System.Windows.Forms;

	/// <summary>
	/// Sorts the rows of a ListView by the text of one column, case-insensitively.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public int SortColumn = 0;
		public SortOrder Order = SortOrder.None;

		private CaseInsensitiveComparer m_comparer = new CaseInsensitiveComparer();

		public int Compare(object x, object y)
		{
			ListViewItem itemX = (ListViewItem)x;
			ListViewItem itemY = (ListViewItem)y;

			// A row with fewer subitems compares as empty text. For example, with SortColumn 2, a
			// row holding two cells sorts before any nonempty third cell when ascending.
			string textX = SortColumn < itemX.SubItems.Count ? itemX.SubItems[SortColumn].Text : "";
			string textY = SortColumn < itemY.SubItems.Count ? itemY.SubItems[SortColumn].Text : "";
			int result = m_comparer.Compare(textX, textY);

			if (Order == SortOrder.Ascending)
				return result;
			if (Order == SortOrder.Descending)
				return -result;
			// With Order None every pair counts as equal.
			return 0;
		}
	}
}
