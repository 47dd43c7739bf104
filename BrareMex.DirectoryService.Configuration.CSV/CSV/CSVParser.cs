/*
 * Reads a whole CSV file in its constructor and stores each non-empty line as a CSVLine, split on
 * one separator chosen from the first line. Failures are not thrown but kept in LastErrorText and
 * LastErrorCode, which callers check after construction. RowCount and ColumnCount are set only
 * when reading finishes.
 */
using System;
using System.IO;

namespace BrareMex.DirectoryService.Configuration.CSV
{
	public class CSVParser
	{
		private uint m_last_error_code;
		private string m_last_error = "";
		private string m_source_file = "";
		private CSVLines m_content = new CSVLines();
		private int m_col_count; // Number of columns
		private int m_row_count; // Number of rows

		public CSVParser()
		{

		}

		public CSVParser(string SourceFile)
		{
			m_source_file = SourceFile;
			StreamReader oStreamReader = null;
			try
			{
				oStreamReader = new StreamReader(m_source_file);

				string sLine = "";
				int iLine = 0;
				string sSeparator = "";
				while ((sLine = oStreamReader.ReadLine()) != null)
				{
					// Only the first line picks the separator. If it is empty, or has no comma,
					// semicolon, tab or space, parsing stops with no rows.
					if (iLine == 0)
					{
						sSeparator = this.GetSeparator(sLine);
						if (sSeparator == "")
						{
							m_last_error = "The CSV separator cannot be retrieved.";
							m_last_error_code = 0x80048005u;
							return;
						}
					}

					if (sLine.Length > 0)
					{
						m_content.Add(new CSVLine(sLine, sSeparator));
					}
				
					 iLine++;
				}

				oStreamReader.Close();

				m_row_count = m_content.Count;
				// The column count comes from the first stored row alone, so a first line of
				// "a;b;c" gives 3.
				if (m_row_count > 0) m_col_count = m_content[0].Content.Length;			
			}
			catch (Exception ex)
			{
				// Rows read before the failure stay in Content, but RowCount and ColumnCount stay
				// zero.
				m_last_error = ex.Message;
				m_last_error_code = 0x80004005u;
			}
			finally
			{
				// Also closes the file after a first line without a separator or a read failure.
				if (oStreamReader != null) oStreamReader.Close();
			}
		}

		private string GetSeparator(string Line)
		{
			string sSeparator = "";

			if (Line == null) return "";
			if (Line == "") return "";

			// The first comma, semicolon or tab wins. A space separates only where the line
			// holds none of them.
			for(int i = 0; i < Line.Length; i++)
			{
				switch(Line[i])
				{
					case ',':
						return ",";
					case ';':
						return ";";
					case (char) 0x09:
						return ((char) 0x09).ToString();
				}
			}

			if (Line.IndexOf(' ') >= 0) return " ";

			// otherwise
			return sSeparator;
		}

		public CSVLines Content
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
			get { return m_col_count; }
		}
	}
}
