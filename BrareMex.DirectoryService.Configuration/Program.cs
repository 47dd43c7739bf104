using System;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Starts the configuration tool.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainDialog());
        }
    }
}
