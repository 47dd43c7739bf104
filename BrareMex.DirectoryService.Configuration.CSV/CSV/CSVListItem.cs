using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace BrareMex.DirectoryService.Configuration.CSV
{
    /// <summary>
    /// Csv list item for listview of csv configuration.
    /// </summary>
    public class CSVListItem : ListViewItem
    {
        /// <summary>
        /// Kept so that edit, clone and save read the configuration this row was built from, not
        /// the row text.
        /// </summary>
        CSVListItemConfig m_content;

        /// <summary>
        /// CSV list item
        /// </summary>
        /// <param name="Content">CSV item configuration.</param>
        public CSVListItem(CSVListItemConfig Content)
        {
            m_content = Content;
            // Column 0 shows ConfigName and column 1 shows Description. ImageIndex 0 is the first
            // image added in SourceCSV.InitList.
            this.Text = m_content.ConfigName;
            SubItems.Add(m_content.Description);
            ImageIndex = 0;
        }

        /// <summary>
        /// Csv list item configuration
        /// </summary>
        public CSVListItemConfig Content
        {
            get
            {
                return m_content;
            }
        }
    }

    /// <summary>
    /// The csv list item configuration collection.
    /// </summary>
    public class CSVListItemConfigCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// CSV list item configuration collection
        /// </summary>
        public CSVListItemConfigCollection()
        {
        }
        /// <summary>
        /// CSV list item configuraiton collection
        /// </summary>
        /// <param name="XmlCode">XML code.</param>
        public CSVListItemConfigCollection(string XmlCode)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException on empty or malformed text, and nothing in this
            // constructor catches it.
            doc.LoadXml(XmlCode);

            // away from root
            foreach (XmlNode i in doc.DocumentElement.ChildNodes)
            {
                // Every child node of the root becomes one item, whatever its name. The root's own
                // name is not checked.
                CSVListItemConfig cfg = new CSVListItemConfig(i.OuterXml);

                Add(cfg);
            }
        }
        /// <summary>
        /// Gets xml data of configuration collection.
        /// </summary>
        /// <returns></returns>
        public string GetXmlData()
        {
            // Built by plain concatenation, and each XmlCode goes in as-is, so it must already be
            // a well-formed element. Two items give the root tag, CRLF, item one, CRLF, item two,
            // CRLF and the closing tag. An empty collection gives just the root pair, which reads
            // back as zero items.
            string str = "";

            str = string.Format("<{0}>", SourceCSV.PLUGIN_NAME_CSV);

            foreach (CSVListItemConfig i in List)
            {
                str += "\r\n";
                str += i.XmlCode;
            }

           
            str += string.Format("\r\n</{0}>", SourceCSV.PLUGIN_NAME_CSV);

            return str;
        }

        /// <summary>
        /// Accessor
        /// </summary>
        /// <param name="index">Indexer</param>
        /// <returns>Indexed item.</returns>
        public CSVListItemConfig this[int index]
        {
            get
            {
                return (CSVListItemConfig)(List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Add item
        /// </summary>
        /// <param name="item">Item to add.</param>
        /// <returns>Item position.</returns>
        public int Add(CSVListItemConfig item)
        {
            // Returns the index the item was stored at.
            return (List.Add(item));
        }
        /// <summary>
        /// Retrieve index of item
        /// </summary>
        /// <param name="item">Item to find.</param>
        /// <returns>Index of item.</returns>
        public int IndexOf(CSVListItemConfig item)
        {
            return (List.IndexOf(item));
        }
        /// <summary>
        /// Insert an item at index.
        /// </summary>
        /// <param name="index">Index to insert</param>
        /// <param name="item">Item to add.</param>
        public void Insert(int index, CSVListItemConfig item)
        {
            List.Insert(index, item);
        }
        /// <summary>
        /// Remove item from list
        /// </summary>
        /// <param name="item">Item to remove.</param>
        public void Remove(CSVListItemConfig item)
        {
            List.Remove(item);
        }
        /// <summary>
        /// Check if specified item exists in list.
        /// </summary>
        /// <param name="item">Item to check.</param>
        /// <returns>The result of check.</returns>
        public bool Contains(CSVListItemConfig item)
        {
            return (List.Contains(item));
        }
    }
}
