namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.IO;
	using Renci.SshNet;

	/// <summary>
	/// Upload to a gateway box over SFTP (port 22). The file is written under a temporary name in
	/// the remote folder and renamed to its own name only once it is whole, so the box never
	/// reads a half-written list.
	/// </summary>
	public class SFTP
	{
		public string ErrorText = "";

		public bool AtomicTransferCopy(string LocalFile, string RemoteDirectory, string Address, string User, string Password)
		{
			try
			{
				string name = Path.GetFileName(LocalFile.Replace('\\', '/'));
				string target = RemoteDirectory.TrimEnd('/') + "/" + name;
				string part = target + ".part";

				using (SftpClient client = new SftpClient(Address, User, Password))
				{
					client.Connect();
					using (FileStream stream = File.OpenRead(LocalFile))
					{
						client.UploadFile(stream, part, true);
					}
					if (client.Exists(target))
						client.DeleteFile(target);
					client.RenameFile(part, target);
					client.Disconnect();
				}
				return true;
			}
			catch (Exception ex)
			{
				ErrorText = ex.Message;
				return false;
			}
		}
	}
}
