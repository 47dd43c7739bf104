/*
 * Shows one CSV filter criterion as a list row. The item text names its two source columns, and
 * two subitems join the expressions and the replacements of its selection items. Setting Content
 * redraws the row.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.CSV
{
	public class CSVFilterCriterionListViewItem: ListViewItem
	{
		private CSVFilterCriterion m_content;

		public CSVFilterCriterionListViewItem(CSVFilterCriterion Content)
		{
			this.ImageIndex = 2;

			m_content = Content;
			// These placeholders create subitems 1 and 2, which UpdateContent indexes directly.
			this.SubItems.Add("<Expressions>");
			this.SubItems.Add("<Replacements>");

			this.UpdateContent();
		}

		private void UpdateContent()
		{
			// Columns are shown one-based, so source columns 0 and 3 read as "1 / 4".
			this.Text = String.Format("{0} / {1}", m_content.Selection_SourceColumn + 1, m_content.Number_SourceColumn + 1);
			this.SubItems[1].Text = "";
			this.SubItems[2].Text = "";
			foreach (RegularExpressionItem oItem in m_content.Selection_ExpressionItems)
			{
				// An empty text counts as nothing written yet, so an empty first expression lets
				// the next follow with no leading semicolon.
				if (this.SubItems[1].Text == "")
				{
					this.SubItems[1].Text = oItem.Expression;
				}
				else
				{
					this.SubItems[1].Text += ";";
					this.SubItems[1].Text += oItem.Expression;
				}

				if (this.SubItems[2].Text == "")
				{
					this.SubItems[2].Text = oItem.Replacement;
				}
				else
				{
					this.SubItems[2].Text += ";";
					this.SubItems[2].Text += oItem.Replacement;
				}
			}
		}

		public CSVFilterCriterion Content
		{
			get { return m_content; }
			set 
			{ 
				m_content = value;
				this.UpdateContent();
			}
		}
	}
}
