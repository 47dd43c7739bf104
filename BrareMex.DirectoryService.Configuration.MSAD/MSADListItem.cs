/*
 * ListView row that keeps a config for Content and shows its ConfigName and Description, copied
 * once at construction, so later config changes do not refresh the row.
 */
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class MSADListItem : ListViewItem
    {
        private MSADListItemConfig m_content; 

        public MSADListItem(MSADListItemConfig Content) 
        {
            m_content = Content;
            Text = m_content.ConfigName;
            SubItems.Add(m_content.Description);
            ImageIndex = 0; 
        }

        public MSADListItemConfig Content
        {
            get
            {
                return m_content;
            }
        }
    }
}
