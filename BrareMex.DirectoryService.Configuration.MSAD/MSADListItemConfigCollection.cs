/*
 * Typed list of MSADListItemConfig that round-trips through XML text. The string constructor turns
 * each child of the root element into one config built from that child's OuterXml. GetXmlData
 * wraps each config's XmlCode in a root element named SourceMSAD.PLUGIN_NAME_MSAD.
 */
using System;
using System.Collections;
using System.Xml;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class MSADListItemConfigCollection : CollectionBase
   {
      public MSADListItemConfigCollection()
      {
      }

      /// <summary>
      /// LoadXml throws XmlException on malformed text. The root element's name is not checked, and
      /// every child node, including comment nodes, is handed to MSADListItemConfig.
      /// </summary>
      public MSADListItemConfigCollection(String XmlCode)
      {
            XmlDocument myXML = new XmlDocument();
            myXML.LoadXml(XmlCode);

            foreach (XmlNode myNode in myXML.DocumentElement.ChildNodes)
            {
                MSADListItemConfig myListItemConfig = new MSADListItemConfig(myNode.OuterXml); 
                this.Add(myListItemConfig);
            }
        }

      /// <summary>
      /// Items go one per line, each after "\r\n"; an empty list yields the opening tag, "\r\n" and
      /// the closing tag.
      /// </summary>
      public String GetXmlData()
      {
            String sRetVal = "";

            sRetVal = String.Format("<{0}>",SourceMSAD.PLUGIN_NAME_MSAD);
            foreach (MSADListItemConfig myConfig in List)
            {
                sRetVal += "\r\n";
                sRetVal += myConfig.XmlCode; 
            }
            sRetVal += String.Format("\r\n</{0}>", SourceMSAD.PLUGIN_NAME_MSAD);
            return sRetVal; 
        }

      public MSADListItemConfig this[int index]
      {
         get { return (MSADListItemConfig)List[index]; }
         set { List[index] = value; }
      }

      public int Add(MSADListItemConfig item)
      {
         return List.Add(item);
      }

      public int IndexOf(MSADListItemConfig item)
      {
         return List.IndexOf(item);
      }

      public void Insert(int index, MSADListItemConfig item)
      {
         List.Insert(index, item);
      }

      public void Remove(MSADListItemConfig item)
      {
         List.Remove(item);
      }

      public Boolean Contains(MSADListItemConfig item)
      {
         return List.Contains(item);
      }
   }
}
