/*
 * Holds what discovery learned about one box: its five-character id, name, serial, version,
 * reported and sender IP addresses and channel count, each set on its own as replies arrive.
 */
using System;

namespace BrareMex.DirectoryService.Configuration
{
    public class BoxItem
    {
        private string m_id;
        private string m_Name;
        private string m_Serial;
        private string m_Version;
        private string m_ip;
        private string m_remote_ip;
        private int m_channelcount;
        /// <summary>
        /// Every string starts empty and the count at zero, so a box that never answered a given
        /// query reports "" or 0 for that value.
        /// </summary>
        public BoxItem()
        {
            m_Name = "";
            m_Version = "";
            m_ip = "";
            m_remote_ip = "";
            m_channelcount = 0;
            m_id = "";
            m_Serial = "";
        }

        /// <summary>
        /// Key that BoxItems.Add matches replies on; it is five characters, or empty when no id
        /// could be read from the reply.
        /// </summary>
        public string BoxId
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string BoxName
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string Serial
        {
            get
            {
                return m_Serial;
            }
            set
            {
                m_Serial = value;
            }
        }

        public string Version
        {
            get
            {
                return m_Version;
            }
            set
            {
                m_Version = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return m_ip;
            }
            set
            {
                m_ip = value;
            }
        }

        /// <summary>
        /// Sender address of the datagram that first created this item; later replies for the same
        /// id do not change it.
        /// </summary>
        public string RemoteIpAddress
        {
            get
            {
                return m_remote_ip;
            }
            set
            {
                m_remote_ip = value;
            }
        }

        public int Channels
        {
            get
            {
                return m_channelcount;
            }
            set
            {
                m_channelcount = value;
            }
        }
    }
}
