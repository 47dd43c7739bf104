/*
 * Finds source plugins among the DLLs in the application's startup folder. Each DLL is loaded by
 * path and searched for a type with the fixed full name in OMDS_PLUGIN_NAMESPACE, whose static
 * IsSourcePlugin method is then called. DLLs that answer true are wrapped in OmServicePlugin and
 * collected. Failures are logged when a CsLog is given and otherwise skipped, so one bad DLL does
 * not stop the scan.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration.Common
{
    public class PluginInformation
    {
        public const string OMDS_PLUGIN_NAMESPACE = "BrareMex.DirectoryService.Configuration.DLLInformation";

        public static OmServicePlugins RetrievePlugins()
        {
            // Passing null turns off all logging in the overload.
            return PluginInformation.RetrievePlugins(null);
        }

        public static OmServicePlugins RetrievePlugins(CsLog logcallback)
        {
            OmServicePlugins  plugins = new OmServicePlugins();
            // Only the top-level startup folder is searched with the *.dll pattern; subfolders are
            // ignored.
            string[] dlls = System.IO.Directory.GetFiles(Application.StartupPath, "*.dll");

            if (logcallback != null)
            {
                logcallback.LogFormat("RetrievePlugins: Using dll path '{0}' as startup.", Application.StartupPath);
            }
		
            foreach (string dll in dlls)
            {
                if (logcallback != null)
                    logcallback.LogFormat("RetrievePlugins: Dll '{0}'...", dll);

                try
                {
                    if (logcallback != null)
                        logcallback.LogFormat("RetrievePlugins: Load assembly.");

                    // Every DLL is loaded, plugin or not, and a file that is not a .NET assembly
                    // throws and is logged by the catch.
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(dll);
                
                    if (logcallback != null)
                        logcallback.LogFormat("RetrievePlugins: Get Namespace.");
                    
                    System.Type type = assembly.GetType(OMDS_PLUGIN_NAMESPACE);
                
                    if (type != null)
                    {                
                        // A name-only GetMethod finds public methods only. Invoke(null, null)
                        // needs the method to be static and parameterless, and a result that is
                        // not bool fails the cast and lands in the catch.
                        MethodInfo myinfo = type.GetMethod("IsSourcePlugin");
                    
                        if (myinfo != null)
                        {
                            if ((bool)myinfo.Invoke(null, null) == true)
                            {
                                OmServicePlugin	plugin = new OmServicePlugin(dll);
                        
                                plugins.Add(plugin);

                                if (logcallback != null)
                                    logcallback.LogFormat("RetrievePlugins: Add Dll '{0}' as plugin.", dll);
                            }
                            else
                            {
                                if (logcallback != null)
                                    logcallback.LogFormat("RetrievePlugins: Invoke rejected.");
                            }
                        }
                        else
                        {
                            if (logcallback != null)
                                logcallback.LogFormat("RetrievePlugins: Dll '{0}' is no source plugin.", dll);
                        }
                    }
                    else
                    {
                        if (logcallback != null)
                            logcallback.LogFormat("RetrievePlugins: Dll '{0}' has no valid plugin type.", dll);
                    }
                }
                catch (Exception ex)
                {
                    // Logs only the exception message and then continues with the next DLL.
                    if (logcallback != null)
                        logcallback.LogFormat("RetrievePlugins: {0}", ex.Message);
                }

            } //foreach

            if (logcallback != null)
                logcallback.LogFormat("RetrievePlugins: Plugins retrieved.");

            return plugins;
            
        } //func
    }
}
