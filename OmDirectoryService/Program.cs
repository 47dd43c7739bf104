/*
 * Picks how the service runs: from a console it starts, waits for Enter, then stops; under the
 * service control manager it hosts one OMGDIR instance.
 */
using System;
using System.ServiceProcess;

namespace OmDirectoryService
{
    /// <summary>
    /// Startup program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The start main function.
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            bool isInteractive = Environment.UserInteractive;

            // Environment.UserInteractive is false when the process is launched as a Windows
            // service, so only a console start takes this branch.
            if (isInteractive)
            {
                OMGDIR service = new OMGDIR();
                service.TestStartupAndStop(args);
            }
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[]
                    { 
                        new OMGDIR() 
                    };
                ServiceBase.Run(ServicesToRun);
            }

            
        }
    }
}
