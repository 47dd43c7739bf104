/*
 * Holds an ordered list of TXTListItemConfig entries and turns it into one XML string and back.
 * The string constructor reads each child of the root element as one entry, and GetXmlData writes
 * the entries under a root element named after SourceTXT.PLUGIN_NAME_TXT, so its output can be
 * passed back to the constructor.
 */
using System;
using System.Xml;
using System.Collections;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	public class TXTListItemConfigCollection : CollectionBase
	{
		public TXTListItemConfigCollection() : base()
		{
		}

		public TXTListItemConfigCollection(string XmlCode) : base()
		{
			XmlDocument xd = new XmlDocument();
			// External resources are not resolved while the configuration string is parsed.
			xd.XmlResolver = null;
			xd.LoadXml(XmlCode);
			// Each child node, including its own tags (OuterXml), becomes one entry, in document
			// order.
			foreach (XmlNode el in xd.DocumentElement.ChildNodes) {
				TXTListItemConfig con = new TXTListItemConfig(el.OuterXml);
				Add(con);
			}
		}

		public string GetXmlData()
		{
			string XmlCode = "";

			XmlCode = string.Format("<{0}>", SourceTXT.PLUGIN_NAME_TXT);
			foreach (TXTListItemConfig con in this.List) {
				// These line breaks are whitespace-only text, which LoadXml drops by default, so
				// they do not become extra entries on reload. An empty collection yields just the
				// opening and closing root tags.
				XmlCode += "\r\n";
				XmlCode += con.XmlCode;
			}
			XmlCode += string.Format("\r\n</{0}>", SourceTXT.PLUGIN_NAME_TXT);

			return XmlCode;
		}

		public TXTListItemConfig this[int index] {
			get {
				return ((TXTListItemConfig)(base.List[index]));
			}
			set {
				base.List[index] = value;
			}
		}

		public int Add(TXTListItemConfig item) {
			return base.List.Add(item);
		}

		public int IndexOf(TXTListItemConfig item) {
			return base.List.IndexOf(item);
		}

		public void Insert(int index, TXTListItemConfig item) {
			base.List.Insert(index, item);
		}

		public void Remove(TXTListItemConfig item) {
			base.List.Remove(item);
		}

		public bool Contains(TXTListItemConfig item) {
			return base.List.Contains(item);
		}
	}
}
