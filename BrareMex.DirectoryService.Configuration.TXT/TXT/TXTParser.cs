/*
 * Loads a text file line by line into a typed collection of line objects. The data is read once,
 * in the constructor. Blank lines are dropped, the row count is the number of lines kept, and the
 * column count is the length of the first kept line. Any exception during loading is caught and
 * kept as an error message plus a fixed code instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BrareMex.DirectoryService.Configuration.TXT
{
    #region Class TXTParser
    public class TXTParser
    {
        #region Private Members
        private string m_source_file = "";
        private TXTLines m_content = new TXTLines();
        private string m_last_error = "";
        private uint m_last_error_code;
        private int m_col_count;
        private int m_row_count;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves content empty, both counts at 0, the error text "" and the error code 0.
        /// </summary>
        public TXTParser() { }
        public TXTParser(string SourceFile)
        {
            m_source_file = SourceFile;
            try
            {
                StreamReader objReader = new StreamReader(m_source_file);
                string sLine = "";
                // ReadLine returns null at end of file. A line holding only spaces still has a
                // nonzero length and is kept.
                while ((sLine = objReader.ReadLine()) != null)
                {
                    if (sLine.Length > 0) { m_content.Add(new TXTLine(sLine)); }
                }
                objReader.Close();
                // The counts are set only after the whole file is read. If reading throws, they
                // stay 0 even when some lines were already added to m_content.
                m_row_count = m_content.Count;
                // Counts characters in the first stored line only. For example, lines "abc" and
                // "abcdef" give a ColumnCount of 3.
                if (m_row_count > 0) { m_col_count = m_content[0].Content.Length; }
            }
            catch (Exception e)
            {
                m_last_error = e.Message;
                // The error code is set only here, so it stays 0 after a load that succeeds.
                m_last_error_code = 0x80004005;
            }
        }
        #endregion

        #region Public Properties
        public TXTLines Content
        {
            get { return m_content; }
        }
        public string LastErrorText
        {
            get { return m_last_error; }
        }
        public uint LastErrorCode
        { 
            get { return m_last_error_code; }
        }
        public int RowCount
        {
            get { return m_row_count; }
        }
        public int ColumnCount
        {
            get{ return m_col_count; }
        }
        #endregion
    }
    #endregion

    #region Class TXTLine
    public class TXTLine
    {
        #region Private Members
        private string m_line_content;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Content null.
        /// </summary>
        public TXTLine() { }
        public TXTLine(string SourceLine)
        {
            m_line_content = SourceLine;
        }
        #endregion

        #region Public Properties
        public string Content
        {
            get { return m_line_content; }
        }
        #endregion
    }
    #endregion

    #region Class TXTLines
    /// <summary>
    /// A strongly typed list of TXTLine over CollectionBase, which also supplies Count, Clear and
    /// RemoveAt.
    /// </summary>
    public class TXTLines : System.Collections.CollectionBase
    {
        public TXTLine this[int index]
        {
            // The cast assumes the list holds only TXTLine objects, which the typed Add, Insert
            // and indexer setter keep true.
            get { return (TXTLine)List[index]; }
            set { List[index] = value; }
        }
        public int Add(TXTLine item)
        {
            // Returns the index at which the line was stored.
            return List.Add(item);
        }
        public int IndexOf(TXTLine item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, TXTLine item)
        {
            List.Insert(index, item);
        }
        public void Remove(TXTLine item)
        {
            List.Remove(item);
        }
        public bool Contains(TXTLine item)
        {
            return List.Contains(item);
        }
    }
    #endregion
}
