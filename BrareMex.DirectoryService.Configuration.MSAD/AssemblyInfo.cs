using System;
using BrareMex.DirectoryService.Configuration;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class AssemblyInfo
    {
        public String GetResourceString(String str)
        {
            System.Resources.ResourceManager myOneResourceManager = 
                new System.Resources.ResourceManager(
                "BrareMex.DirectoryService.Configuration.MSAD.Satellite_Resources.Resources",
                GetType().Assembly);

            System.Resources.ResourceManager myBackupResourceManager =
                BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.ResourceManager;

            try
            {
                return myOneResourceManager.GetString(str);
            }
            catch
            {
                try
                {
                    return myBackupResourceManager.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }
    }

}
