/*
 * Shows one TXTFilterCriterion as a row in a Windows Forms list view. The row text is the
 * criterion's simple text match, or a localized "all" label when that is empty. Two sub-item
 * columns hold the criterion's regular expressions and their replacements, each joined with
 * semicolons in the same order. The constructor and the Content setter both rebuild the columns
 * through UpdateContent, so the row follows whichever criterion was assigned last.
 */
using System.Dynamic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
    public class CSVFilterCriterionListViewItem : ListViewItem
    {
        private TXTFilterCriterion m_content;

        public CSVFilterCriterionListViewItem(TXTFilterCriterion Content)
        {
            ImageIndex = 2;
            m_content = Content;
            // SubItems[0] is the item's own Text, so these two adds create the columns at indexes
            // 1 and 2 that UpdateContent writes to; the placeholder texts are overwritten at once.
            SubItems.Add("<Expressions>");
            SubItems.Add("<Replacements>");
            UpdateContent();
        }

        /// <summary>
        /// A new ResourceManager pair is built on every call. The fallback runs only when the
        /// satellite lookup throws; a lookup that returns without throwing is used as is.
        /// </summary>
        private string GetResourceString(string str)
        {
            ResourceManager ExtResourceManager = new ResourceManager("BrareMex.DirectoryService.Configuration.TXT.Satellite_Resources.Resources", GetType().Assembly);
            ResourceManager ThisResourceManager = Properties.Resources.ResourceManager;

            try
            {
                return ExtResourceManager.GetString(str);
            }
            catch 
            {
                try
                {
                    return ThisResourceManager.GetString(str);
                }
                catch 
                {
                    // Reached only when both resource managers throw.
                    return "<?>";
                }
            }
        }
        /// <summary>
        /// Rebuilds all three columns from m_content.
        /// </summary>
        private void UpdateContent()
        {
            Text = m_content.Selection_SimpleTextMatch;
            if (Text == "") { Text = GetResourceString("ids_all"); }
            // The columns are cleared first, so a criterion with no expression items shows both
            // columns empty.
            SubItems[1].Text = "";
            SubItems[2].Text = "";
            bool first = true;
            foreach (RegularExpressionItem item in m_content.Selection_ExpressionItems)
            {
                // Every item but the first is preceded by a separator, even when an entry is
                // empty, so both columns keep the same count of entries.
                if (first) { SubItems[1].Text = item.Expression; }
                else 
                {
                    SubItems[1].Text += ";";
                    SubItems[1].Text += item.Expression;
                }
                
                // For example, items (a→x) and (b→"") give "a;b" in the expression column and "x;"
                // in the replacement column.
                if (first) { SubItems[2].Text = item.Replacement; }
                else 
                {
                    SubItems[2].Text += ";";
                    SubItems[2].Text += item.Replacement;
                }
                first = false;
            }
        }

        #region Public Properties
        public TXTFilterCriterion Content
        {
            get
            {
                return m_content;
            }
            set
            {
                m_content = value;
                UpdateContent();
            }
        }
        #endregion
    }
}
