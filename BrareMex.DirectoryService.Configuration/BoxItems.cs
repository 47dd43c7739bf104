/*
 * Keeps the discovered boxes as a typed list and merges each incoming reply into the box it names.
 * Add(string, ...) reads the five-character id from the reply, finds or creates the matching
 * BoxItem, then stores one value chosen by the reply type: the text after the 18-character header
 * for hostname, version and serial, or the IP_ADDRESS and CHANNELS lines for channel info. A new
 * item is appended only after its value is set, and the returned index is the item's position in
 * both cases.
 */
using System;
using System.Collections;

namespace BrareMex.DirectoryService.Configuration
{
    public class BoxItems : CollectionBase
    {
        public BoxItem this[int index]
        {
            get { return (BoxItem)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Example: "12345" is returned as is; a reply "OMCA 12345..." of at least ten characters
        /// gives characters 5–9, "12345"; anything else gives "", so all such replies share one
        /// item with an empty id.
        /// </summary>
        private string GetBoxId(string IdString)
        {
            if (IdString.Length == 5)
                return IdString;

            if (IdString.Contains("OMCA") && IdString.Length >= 10)
                return IdString.Substring(5, 5);

            return "";
        }

        /// <summary>
        /// Skips the 18-character header, as GetValue does, then looks for "Attribute=" at the start
        /// of each line. Any exception returns the default.
        /// </summary>
        private string GetSubValue(string ChannelInfo, string Attribute, string DefaultValue)
        {
            try
            {
                string[] items = ChannelInfo.Substring(18).Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

                foreach (string ss in items)
                {
                    // The appended "=" keeps an attribute from matching a longer name that merely
                    // starts with it; the first matching line wins.
                    if (ss.StartsWith(Attribute + "=", StringComparison.Ordinal))
                    {
                        return ss.Substring(Attribute.Length + 1);
                    }
                }
            }
            catch
            {
            }

            return DefaultValue;
        }

        private string GetValue(string ResponseString, string DefaultValue)
        {
            // A length over 17 means the 18-character header is complete; an 18-character reply
            // yields "" and a shorter one yields the default.
            if (ResponseString.Length > 17)
                return ResponseString.Substring(18);

            return DefaultValue;
        }

        public int Add(string ResponseText, string RemoteIPAddress, ResponseType Type)
        {
            // Debug output
            HwDebug.WriteLine(string.Format("Text: {0} IP: {1} Type: {2}", ResponseText, RemoteIPAddress, Type.ToString()));

            bool item_exists = false;

            BoxItem item = null;

            int index = 0;

            // Linear search by id; on a match the loop stops with index at that item, which is
            // what an existing item returns.
            for (index = 0; index < List.Count; index++)
            {
                BoxItem i = (BoxItem)List[index];
                if (i.BoxId == GetBoxId(ResponseText))
                {
                    item_exists = true;
                    item = i;
                    break;
                }
            }

            if (!item_exists)
            {
                item = new BoxItem();
                item.BoxId = GetBoxId(ResponseText);
                item.RemoteIpAddress = RemoteIPAddress;
            }

            // A reply type with no case here still creates an item that holds only its id.
            switch (Type)
            {
                case ResponseType.ResponseTypeHostname:
                    item.BoxName = GetValue(ResponseText, "");
                    break;

                case ResponseType.ResponseTypeVersion:
                    item.Version = GetValue(ResponseText, "");
                    break;

                case ResponseType.ResponseTypeSerial:
                    item.Serial = GetValue(ResponseText, "");
                    break;

                case ResponseType.ResponseTypeChannelInfo:
                    // Falls back to the sender address when the reply has no IP_ADDRESS line or is
                    // shorter than 18 characters.
                    item.IpAddress = GetSubValue(ResponseText, "IP_ADDRESS", RemoteIPAddress);

                    // A missing CHANNELS line yields "0", which parses and resets Channels to
                    // zero; a value that does not parse leaves Channels as it was.
                    string channels = GetSubValue(ResponseText, "CHANNELS", "0");

                    int channelCount;
                    if (int.TryParse(channels, out channelCount))
                    {
                        item.Channels = channelCount;
                    }
                    break;
            }

            if (!item_exists)
            {
                // List.Add returns the new item's index, e.g. 3 when three items were already
                // held.
                return List.Add(item);
            }

            return index;
        }

        private string GetSessionId(string ResponseText)
        {
            if (ResponseText.Length >= 16)
                return ResponseText.Substring(11, 4);

            return "";
        }

        public int Add(BoxItem item)
        {
            return List.Add(item);
        }
        public int IndexOf(BoxItem item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, BoxItem item)
        {
            List.Insert(index, item);
        }
        public void Remove(BoxItem item)
        {
            List.Remove(item);
        }
        public bool Contains(BoxItem item)
        {
            return List.Contains(item);
        }

        public void Dump()
        {
            HwDebug.WriteLine("************ Boxitem Collection dump ***************");

            HwDebug.WriteLine(string.Format("Dumping {0} box items.", List.Count));

            int i = 0;
            // Items are numbered from 1 because ++i increments before the value is formatted.
            foreach (BoxItem item in List)
            {
                HwDebug.WriteLine(string.Format("Item {0}: Id {1}/Name {2}/Channels {3}/Ip {4}/Real IP {5}/Serial {6}/Version {7}",
                    ++i,
                    item.BoxId,
                    item.BoxName,
                    item.Channels,
                    item.IpAddress,
                    item.RemoteIpAddress,
                    item.Serial,
                    item.Version));
            }
        }
    } // end class
} // end namespace
