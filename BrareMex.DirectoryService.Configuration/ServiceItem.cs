using System;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using BrareMex.DirectoryService;
using System.Resources;
using BrareMex.DirectoryService.Configuration.Properties;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// This class takes a service name, queries the real service and acts as a datacontainer and
    /// controller. Any control action results in real service-controls.
    /// </summary>
    public class ServiceItem : ListViewItem
    {
        /// <summary>
        /// Cached snapshot of the service. It is refreshed only by UpdateStatus or by reading
        /// Status, so CanBePaused can be stale.
        /// </summary>
        private string                  m_name;
        private string                  m_displayname;
        private string                  m_description;
        private bool                    m_pausable;
        private ServiceControllerStatus m_status;

        /// <summary>
        /// Constructor for the class. Uses the specified service.
        /// </summary>
        /// <param name="ServiceRegistryName">Name of the registry key of the service.</param>
        public ServiceItem(string ServiceRegistryName)
        {
            // DisplayName throws InvalidOperationException for an unknown service name, so the
            // item is never created for such a name.
            ServiceController SCtrl = new ServiceController(ServiceRegistryName);

            m_name      = ServiceRegistryName;
            m_displayname = SCtrl.DisplayName;
            m_status    = SCtrl.Status;
            m_pausable  = SCtrl.CanPauseAndContinue;
            SCtrl.Close();

            // Read service description from registry
            try
            {
                using (RegistryKey RK = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\"+ServiceRegistryName))
                {
                    // A missing key gives a null RegistryKey, and a missing value gives null, so
                    // either one throws here and leaves the description empty.
                    m_description = RK.GetValue("Description").ToString();
                }
            }
            catch(Exception)
            {
                m_description = "";
            }

            // Column order is display name, description, status. UpdateStatus writes SubItems[1]
            // and SubItems[2] by index, so this order must stay.
            ImageIndex = 0;
            Text = m_displayname;
            this.SubItems.Add(m_description);
            this.SubItems.Add(GetStatusString());
        }

        /// <summary>
        /// This function takes a resource-id and returns the coresponding string,
        /// first macthing resourcefile is the satellite resources of this assembly and if that fails,
        /// the project's Properties resources
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetResourceString(string str)
        {
            ResourceManager ResMan = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources",
                                                this.GetType().Assembly);


            ResourceManager ResManData = BrareMex.DirectoryService.Configuration.Properties.Resources.ResourceManager;

            // The fallback runs only when GetString throws, for example when no resource set is
            // found. A key missing from an existing set returns null without falling back.
            try
            {
                return ResMan.GetString(str);
            }
            catch(Exception)
            {
                try
                {
                    return ResManData.GetString(str);
                }
                catch(Exception)
                {
                    return "<?>";
                }

            }

        }

        /// <summary>
        /// Returns the registry name of the service.
        /// </summary>
        public string ServiceRegistryName
        {
            get{ return m_name; }
        }

        /// <summary>
        /// Function recodes the status enum to a readable status text.
        /// </summary>
        /// <returns></returns>
        private string GetStatusString()
        {
            switch(m_status)
            {
                case ServiceControllerStatus.ContinuePending:   return GetResourceString("ids_status_continue_pending");
                case ServiceControllerStatus.Paused:            return GetResourceString("ids_status_paused");
                case ServiceControllerStatus.PausePending:      return GetResourceString("ids_status_pause_pending");
                case ServiceControllerStatus.Running:           return GetResourceString("ids_status_running");
                case ServiceControllerStatus.StartPending:      return GetResourceString("ids_status_start_pending");
                case ServiceControllerStatus.Stopped:           return GetResourceString("ids_status_stopped");
                case ServiceControllerStatus.StopPending:       return GetResourceString("ids_status_stop_pending");
                // Also covers values outside the listed enum members.
                default:                                        return GetResourceString("ids_status_unknown");
            }

        }

        /// <summary>
        /// Updates display values (Text and SubItems).
        /// </summary>
        /// <param name="service">ServiceController instance to take the values from.</param>
        public void UpdateStatus(ServiceController service)
        {
            // ServiceController keeps Status after its first read until Refresh is called, so a
            // reused controller needs a Refresh first to report the current state.
            m_status        = service.Status;
            m_displayname   = service.DisplayName;
            // Read service description from registry
            try
            {
                using (RegistryKey RK = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\"+m_name))
                {
                    m_description = RK.GetValue("Description").ToString();
                }
            }
            catch(Exception)
            {
                m_description = "";
            }


            m_pausable      = service.CanPauseAndContinue;
            Text            = m_displayname;
            SubItems[1].Text= m_description;
            SubItems[2].Text= GetStatusString();
        }

        /// <summary>
        /// Updates display values (Text and SubItems).
        /// </summary>
        public void UpdateStatus()
        {
            // A fresh controller, so the status read here is current.
            ServiceController service = new ServiceController(m_name);

            m_status        = service.Status;
            m_displayname   = service.DisplayName;
            // Read service description from registry
            try
            {
                using (RegistryKey RK = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\"+m_name))
                {
                    m_description = RK.GetValue("Description").ToString();
                }
            }
            catch(Exception)
            {
                m_description = "";
            }

            m_pausable      = service.CanPauseAndContinue;
            service.Close();
            Text            = m_displayname;
            SubItems[1].Text= m_description;
            SubItems[2].Text= GetStatusString();
        }

        /// <summary>
        /// Starts the service and waits for it to run.
        /// </summary>
        public void Start()
        {
            ServiceController service = new ServiceController(m_name);
            // Unlike Stop and Restart, Start and Pause let exceptions escape. That includes the
            // timeout from WaitForStatus after 30 seconds.
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, new System.TimeSpan(0, 0, 30));
        }

        /// <summary>
        /// Pauses the service.
        /// </summary>
        public void Pause()
        {

            // Callers should check CanBePaused first, because Pause throws for services that do
            // not support it.
            ServiceController service = new ServiceController(m_name);
            service.Pause();
            service.WaitForStatus(ServiceControllerStatus.Paused, new System.TimeSpan(0, 0, 30));
        }

        /// <summary>
        /// Restarts the service.
        /// </summary>
        public void Restart()
        {
            ServiceController service = new ServiceController(m_name);

            // Each phase swallows its own errors, so a start is still attempted when the service
            // was already stopped. The calling thread can block for up to 60 seconds.
            try
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, new System.TimeSpan(0, 0, 30));
            }
            catch(Exception) {}

            try
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, new System.TimeSpan(0, 0, 30));
            }
            catch(Exception) {}
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public void Stop()
        {
            try
            {
                // All errors are swallowed. Read Status afterwards to learn the outcome.
                ServiceController service = new ServiceController(m_name);
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, new System.TimeSpan(0, 0, 30));
            }
            catch (Exception){}
        }
        /// <summary>
        /// Uninstalls the service. Returns true on success.
        /// </summary>
        /// <returns></returns>
        public bool DeleteService()
        {
            return OMServiceInstall.UnInstallService(m_name);
        }
        /// <summary>
        /// Provides the real service status. Queries the service and updates display values.
        /// </summary>
        public ServiceControllerStatus Status
        {
            // Each read queries the service and rewrites the item's texts, so it touches the
            // ListView.
            get{ UpdateStatus();return m_status; }
        }

        /// <summary>
        /// CanBePaused property returns true if the service support pausing.
        /// </summary>
        public bool CanBePaused
        {
            get{ return m_pausable; }
        }

        /// <summary>
        /// Returns last Windows system status code. This code represents the last
        /// API-call  - regardless if signalling a success or not.
        /// </summary>
        public int LastWindowsError
        {
            // Reflects only the last platform call made with SetLastError on this thread, not the
            // ServiceController calls.
            get{ return System.Runtime.InteropServices.Marshal.GetLastWin32Error(); }
        }
        /// <summary>
        /// Returns the human-readable text to a Windows system error. Usefull while debugging, or
        /// presenting error messages to the user.
        /// </summary>
        public string LastErrorText
        {
            get
            {
                System.ComponentModel.Win32Exception err =
                    new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                return err.Message;
            }
        }
        /// <summary>
        /// Returns the Win32 exception with the last system status code.
        /// </summary>
        public System.ComponentModel.Win32Exception LastErrorInformation
        {
            get
            {
                return new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            }
        }


    }
}
