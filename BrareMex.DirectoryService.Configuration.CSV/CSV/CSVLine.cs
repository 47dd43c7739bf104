/*
 * Splits one text line into fields, on a separator that is either given or detected from the line.
 * Content stays null when no separator is found or the default constructor is used.
 */
using System;

namespace BrareMex.DirectoryService.Configuration.CSV
{
	public class CSVLine
	{
		private string[] m_line_content;
		private string m_separator = "";

		public CSVLine()
		{
		}

		public CSVLine(string SourceLine)
		{
			m_separator = this.GetSeparator(SourceLine);

			if (m_separator != "")
			{
				m_line_content = SourceLine.Split(new string[] { m_separator }, StringSplitOptions.None);
			}
		}

		public CSVLine(string SourceLine, string Separator)
		{
			m_separator = Separator;
			
			m_line_content = SourceLine.Split(new string[] { m_separator }, StringSplitOptions.None);
		}

		public string[] Content
		{
			get { return m_line_content; }
		}

		private string GetSeparator(string Line)
		{
			string sSeparator = "";

			if (Line == null) return "";
			if (Line == "") return "";

			// Scans left to right and returns the first comma, semicolon, tab or space, so "a b,c"
			// yields a space.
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
					case ' ':
						return " ";
				}
			}

			// otherwise
			return sSeparator;
		}
	}
}
