namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Turns the ASCII number list (one number a line) into the binary .lst that the gateway box
	/// reads. The .lst holds a 4-byte little-endian count of the numbers, then each number as
	/// one length byte followed by its ASCII characters, in the order of the list. Blank lines
	/// are left out and each line is trimmed.
	/// </summary>
	public class Blacklist
	{
		public bool CreateLST(string AsciiFile, string LstFile)
		{
			try
			{
				List<byte[]> numbers = new List<byte[]>();
				foreach (string line in File.ReadAllLines(AsciiFile))
				{
					string number = line.Trim();
					if (number.Length == 0)
						continue;
					if (number.Length > 255)
						throw new InvalidDataException(String.Format("The number '{0}' is longer than 255 characters.", number));
					numbers.Add(Encoding.ASCII.GetBytes(number));
				}

				using (BinaryWriter writer = new BinaryWriter(File.Create(LstFile)))
				{
					writer.Write((uint)numbers.Count);
					foreach (byte[] number in numbers)
					{
						writer.Write((byte)number.Length);
						writer.Write(number);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
