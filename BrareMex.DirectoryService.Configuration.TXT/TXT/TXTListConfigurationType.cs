namespace BrareMex.DirectoryService.Configuration.TXT
{
	/// <summary>
	/// Summary description for TXTListConfigurationType.
	/// </summary>
	public enum TXTListConfigurationType
	{
		/// <summary>
		/// The explicit values pin the numbers, so reordering the members cannot change stored or
		/// compared values.
		/// </summary>
		TXTListConfigurationTypeAdd = 0,
		TXTListConfigurationTypeEdit = 1
	}
}
