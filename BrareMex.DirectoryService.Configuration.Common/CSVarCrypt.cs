namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Text;

	/// <summary>
	/// Password encoding of the configuration file: the UTF-8 bytes of the text, each combined
	/// with a rolling key byte, written as Base64. With the check flag a check byte follows the
	/// text, so that text that was never encoded is refused. Decode throws (FormatException) for
	/// text that is not an encoding; its callers catch that and keep the text as it is.
	/// </summary>
	public class CSVarCrypt
	{
		private static readonly byte[] Key = Encoding.ASCII.GetBytes("BrareMex.DirectoryService");

		public string Encode(string Text)
		{
			return Encode(Text, false);
		}

		public string Encode(string Text, bool WithCheck)
		{
			byte[] plain = Encoding.UTF8.GetBytes(Text);
			byte[] data = new byte[plain.Length + (WithCheck ? 1 : 0)];
			byte check = 0;
			for (int i = 0; i < plain.Length; i++)
			{
				data[i] = (byte)(plain[i] ^ Key[i % Key.Length] ^ i);
				check += plain[i];
			}
			if (WithCheck)
				data[plain.Length] = (byte)(check ^ 0xA5);
			return Convert.ToBase64String(data);
		}

		public string Decode(string Text)
		{
			return Decode(Text, false);
		}

		public string Decode(string Text, bool WithCheck)
		{
			byte[] data = Convert.FromBase64String(Text);
			int length = data.Length - (WithCheck ? 1 : 0);
			if (length < 0)
				throw new FormatException("The text is no encoded password.");
			byte[] plain = new byte[length];
			byte check = 0;
			for (int i = 0; i < length; i++)
			{
				plain[i] = (byte)(data[i] ^ Key[i % Key.Length] ^ i);
				check += plain[i];
			}
			if (WithCheck && data[length] != (byte)(check ^ 0xA5))
				throw new FormatException("The text is no encoded password.");
			// Strict UTF-8: bytes that no encoding gave are refused.
			return new UTF8Encoding(false, true).GetString(plain);
		}
	}
}
