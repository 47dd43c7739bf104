using System;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Summary description for HwDebug.
	/// </summary>
	internal class HwDebug
	{
		//
		// constants & variables
		//
		private const string LogFile  = @"c:\Debuglog.txt";

		/// <summary>
		/// Resets debug log file.
		/// </summary>
		public static void Reset ()
		{
			// Deletes the log at its fixed path. File.Delete does not throw when the file is
			// absent.
			System.IO.File.Delete (LogFile);
		}
		
		/// <summary>
		/// Formats a debug log line with the current time.
		/// </summary>
		/// <param name="LogString">string to format</param>
		public static void WriteLine (string LogString)
		{
			// Any failure while formatting is swallowed. The prefix is day.month.year
			// hour:minute:second.millisecond, zero-padded to widths 2, 2, 4, 2, 2, 2 and 3.
			try
			{
				// read time
				System.DateTime today = DateTime.Now.ToLocalTime ();
				// prepend current time in front of log string
				LogString             = String.Format ("[{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}.{6:D3}] ",
					today.Day, today.Month, today.Year, today.Hour, today.Minute, today.Second, today.Millisecond) + LogString;
			}
			catch
			{
			}
		}
	}
}
