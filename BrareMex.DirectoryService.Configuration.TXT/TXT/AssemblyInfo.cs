using System.Resources;

using BrareMex.DirectoryService.Configuration.TXT.Properties;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	public class AssemblyInfo
	{
		public string GetResourceString( string str )
		{
			ResourceManager RM = new ResourceManager( "BrareMex.DirectoryService.Configuration.TXT.Satellite_Resources.Resources" , GetType().Assembly );
			ResourceManager RM2 = Properties.Resources.ResourceManager;

			try
			{
				return RM.GetString( str );
			}
			catch
			{
				try
				{
					return RM2.GetString( str );
				}
				catch
				{
					return "<?>";
				}
			}
		}
					
	}
}
