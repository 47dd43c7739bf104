using System;
using System.Text;

namespace OMBonjour
{
    /// <summary>
    /// Builds a DNS query datagram asking for PTR records of one name.
    /// </summary>
    internal class _dnsDomainNameQuery
    {
        private string[]    m_domain_parts;
        private bool        m_parser_error;

        public _dnsDomainNameQuery(string DomainName)
        {
            SetDomainName(DomainName);
        }

        /// <summary>
        /// Splits the domain name into it's parts
        /// </summary>
        /// <param name="DomainName"></param>
        public void SetDomainName(string DomainName)
        {
            // Empty labels are dropped, so "a..b." gives ["a","b"]. An empty name gives no parts,
            // and GetData then returns null.
            m_domain_parts = DomainName.Split(new string[]{"."}, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Uses the domain parts to construct a datagram for a PTR-query
        /// </summary>
        /// <returns>
        /// The the datagram as byte array.
        /// </returns>
        public byte[] GetData()
        {
            // ParserError is false until GetData runs, and it is false again after every
            // successful build.
            if (m_domain_parts == null)
            {
                m_parser_error = true;
                return null;
            }

            if (m_domain_parts.Length == 0)
            {
                m_parser_error = true;
                return null;
            }




            int TotalDomainByteLength = GetDomainPartLength();

            byte[]  ReturnValue = null;

            // Transaction ID 0 and all-zero flags: a standard query with recursion not requested.
            byte[]  Header  = {0, 0, // Transaction ID
                               0, 0, 0, 1, // tell the domain name server that the request consists of 1 query, none of the other extensions are used
                               0, 0, // Answer RRs: A query has no answers.
                               0, 0, // Authority RRs: A query has no authority records.
                               0, 0}; // Additional RRs: A query has no additional records.
            byte[]  Query   = {0, 12, 0, 1}; // Type: PTR(12), Class: IN(1) 
            byte[]  Domain  = new byte[TotalDomainByteLength];

            // Connect domain-parts as sequence of length-specifier (byte) and the actual name as UTF8
            int Idx         = 0;
            foreach(string part in m_domain_parts)
            {
                byte[]  Part = GetDomainPartAsUTF8Byte(part);
                Array.Copy(Part, 0, Domain, Idx, Part.Length);
                Idx = Idx + Part.Length;
            }

            // Alloc and build datagram from header, domain and the type specifier
            ReturnValue = new byte[Header.Length + Domain.Length + Query.Length +1];
            Idx = 0;
            Array.Copy(Header, 0, ReturnValue, Idx, Header.Length);
            Idx = Idx + Header.Length;
            Array.Copy(Domain, 0, ReturnValue, Idx, Domain.Length);
            // Skips the zero terminator byte, which was left in place by the allocation.
            Idx = Idx + Domain.Length + 1;
            Array.Copy(Query,  0, ReturnValue, Idx, Query.Length);
            Idx = Idx + Query.Length;

            m_parser_error = false;

            return ReturnValue;
        }

        /// <summary>
        /// Converts on domain part to the byte-array representation for the datagram.
        /// </summary>
        /// <param name="DomainPart"></param>
        /// <returns></returns>
        private byte[] GetDomainPartAsUTF8Byte(string DomainPart)
        {
            byte[]  Encoded     = new UTF8Encoding().GetBytes(DomainPart);
            int     NeededLength= 1+Encoded.Length;
            byte[]  ReturnValue = new byte[NeededLength];

            // The length byte counts UTF-8 bytes, not characters. "local" gives 5 followed by the
            // five bytes.
            ReturnValue[0]  = (byte)(NeededLength-1);
            System.Array.Copy(Encoded, 0, ReturnValue, 1, Encoded.Length);

            return ReturnValue;
        }
        /// <summary>
        /// Tells how many bytes all domain-parts will need in total in the datagram.
        /// </summary>
        /// <returns></returns>
        private int GetDomainPartLength()
        {
            int TotalLength = 0;
            foreach(string part in m_domain_parts)
            {
                byte[]  Encoded = GetDomainPartAsUTF8Byte(part);
                TotalLength += Encoded.Length;
            }

            return TotalLength;
        }

        public bool ParserError
        {
            get { return m_parser_error; }
        }
    }
}
