/*
 * Shows one MSADFilterCriterion as a list row, with its display name as the item text and two
 * subitems that join the criterion's expressions and replacements with semicolons.
 */
using BrareMex.DirectoryService.Configuration.Common;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class MSADFilterCriterionListViewItem : ListViewItem
    {
        private MSADFilterCriterion m_content;

        public MSADFilterCriterionListViewItem(MSADFilterCriterion Content)
        {
            ImageIndex = 2;
            m_content = Content;
            // The two placeholder subitems make SubItems[1] and SubItems[2] exist, so
            // UpdateContent can overwrite them by index.
            SubItems.Add("<Expressions>");
            SubItems.Add("<Replacements>");
            UpdateContent();
        }

        private void UpdateContent()
        {
            Text = m_content.Displayname;
            SubItems[1].Text = "";
            SubItems[2].Text = "";
            // For expressions "a" and "b", column 1 becomes "a;b". An empty column text means "no
            // separator yet", so a leading empty value gets no separator before the next one.
            foreach (RegularExpressionItem item in m_content.Selection_ExpressionItems)
            {
                if (SubItems[1].Text == "")
                {
                    SubItems[1].Text = item.Expression;
                }
                else
                {
                    SubItems[1].Text += ";";
                    SubItems[1].Text += item.Expression;
                }
                if (SubItems[2].Text == "")
                {
                    SubItems[2].Text = item.Replacement;
                }
                else
                {
                    SubItems[2].Text += ";";
                    SubItems[2].Text += item.Replacement;
                }
            }
        }

        public MSADFilterCriterion Content
        {
            get
            {
                return m_content;
            }
            set
            {
                // Assigning new content redraws the row text, so the row cannot show a stale
                // criterion.
                m_content = value;
                UpdateContent();
            }
        }
    }
}
