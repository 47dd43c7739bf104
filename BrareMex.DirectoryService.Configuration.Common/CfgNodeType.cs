namespace BrareMex.DirectoryService.Configuration.Common
{
	/// <summary>
	/// Kind of a node in the configuration tree; CfgTreeNode picks its image from it.
	/// </summary>
	public enum CfgNodeType
	{
		CfgNodeTypeDefault = 0,
		CfgNodeTypeHardware,
		CfgNodeTypeSources,
		CfgNodeTypeSourceCSV,
		CfgNodeTypeSourceTXT,
		CfgNodeTypeSourceAD,
		CfgNodeTypeSourceLDAP,
		CfgNodeTypeSourceManual,
		CfgNodeTypeServiceConfig
	}
}
