/*
 * Installs and removes a Windows service by calling the Service Control Manager functions in
 * advapi32 through P/Invoke. Install opens the manager, creates an own-process service with the
 * chosen start type, then sets its description through ChangeServiceConfig2. UnInstallService
 * opens the manager and then the service, and deletes it. Both methods report their outcome as a
 * bool. The Last* properties read the error code saved by the most recent P/Invoke call declared
 * with SetLastError.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ServiceProcess;

namespace BrareMex.DirectoryService.Configuration
{
    class OMServiceInstall
    {
		/// <summary>
		/// Mirrors the Win32 SERVICE_DESCRIPTION structure, which is a single pointer to the
		/// description string, so its layout must stay one IntPtr.
		/// </summary>
		public struct DESCRIPTION_INFORMATION
        {
            public IntPtr desc;
        }



        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int dwDesiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool ChangeServiceConfig2(IntPtr SC_HANDLE, int Infolevel, IntPtr lpInfo);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName,
        int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName,
        string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int StartService(IntPtr SVHANDLE, int dwNumServiceArgs, string lpServiceArgVectors);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwDesiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DeleteService(IntPtr SVHANDLE);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetLastError();

        /// <summary>
        /// Reads the code the runtime saved after the last call declared with SetLastError = true;
        /// any later such call, including CloseServiceHandle, replaces it.
        /// </summary>
        public static int LastWindowsError
        {
            get
            {
                return Marshal.GetLastWin32Error();
            }
        }

        /// <summary>
        /// Win32Exception turns that same code into the system's message text.
        /// </summary>
        public static string LastErrorText
        {
            get
            {
                return (new Win32Exception(Marshal.GetLastWin32Error()).Message);
            }
        }


        public static Win32Exception LastErrorInformation
        {
            get
            {
                return (new Win32Exception(Marshal.GetLastWin32Error()));
            }
        }



        /// <summary>
        /// Installs the service
        /// </summary>
        /// <param name="ServicePath">path to service execultable</param>
        /// <param name="ServiceName">Service name (usually has same name as the service without extension)</param>
        /// <param name="Displayname">Display name for the service in Administrative Tools</param>
        /// <param name="Description">Description of the service</param>
        /// <param name="StartMode">Start mode of the service, eg. automatic, manual or disabled</param>
        /// <returns>boolean value indicating the success of the operation</returns>
        public static bool Install(string ServicePath, string ServiceName, string Displayname, string Description,
        ServiceStartMode StartMode)
        {
            // Win32 access rights and codes defined locally; SERVICE_ALL_ACCESS combines to
            // 0xF01FF.
            int SC_MANAGER_CREATE_SERVICE = 0x0002;
            int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
            int SERVICE_ERROR_NORMAL = 0x00000001;
            int STANDARD_RIGHTS_REQUIRED = 0xF0000;
            int SERVICE_QUERY_CONFIG = 0x0001;
            int SERVICE_CHANGE_CONFIG = 0x0002;
            int SERVICE_QUERY_STATUS = 0x0004;
            int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
            int SERVICE_START = 0x0010;
            int SERVICE_STOP = 0x0020;
            int SERVICE_PAUSE_CONTINUE = 0x0040;
            int SERVICE_INTERROGATE = 0x0080;
            int SERVICE_USER_DEFINED_CONTROL = 0x0100;
            int SERVICE_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG |
            SERVICE_QUERY_STATUS | SERVICE_ENUMERATE_DEPENDENTS | SERVICE_START | SERVICE_STOP | SERVICE_PAUSE_CONTINUE |
            SERVICE_INTERROGATE | SERVICE_USER_DEFINED_CONTROL);
            int SERVICE_AUTO_START = 0x00000002;
            int SERVICE_DEMAND_START = 0x00000003;
            int SERVICE_DISABLED = 0x00000004;
            int SERVICE_CONFIG_DESCRIPTION = 0x01;

            try
            {
                // A zero handle means the manager could not be opened, for example when the
                // process lacks administrator rights.
                IntPtr sc_handle = OpenSCManager(null, null, SC_MANAGER_CREATE_SERVICE);

                if (sc_handle.ToInt64() != 0)
                {
                    // Starts as automatic, so a mode other than the three handled below, such as
                    // Boot or System, installs as auto-start.
                    int dwStartType = SERVICE_AUTO_START;

                    switch (StartMode)
                    {
                        case ServiceStartMode.Automatic:
                            dwStartType = SERVICE_AUTO_START;
                            break;

                        case ServiceStartMode.Disabled:
                            dwStartType = SERVICE_DISABLED;
                            break;

                        case ServiceStartMode.Manual:
                            dwStartType = SERVICE_DEMAND_START;
                            break;
                    }

                    // With a null load-order group, dependencies, account and password, the
                    // service has no dependencies and runs as LocalSystem; the executable path is
                    // stored as given.
                    IntPtr sv_handle = CreateService(sc_handle, ServiceName, Displayname, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
                    dwStartType, SERVICE_ERROR_NORMAL, ServicePath, null, 0, null, null, null);

                    // Creation fails, for instance, when a service of that name already exists;
                    // only the manager handle is open at that point.
                    if (sv_handle.ToInt64() == 0)
                    {
                        CloseServiceHandle(sc_handle);
                        return false;
                    }
                    else
                    {
                        try
                        {
                            // StringToHGlobalAuto matches the CharSet.Auto import, so the string
                            // has the character width of the ChangeServiceConfig2 entry point that
                            // is actually called.
                            DESCRIPTION_INFORMATION descriptionInfo;
                            descriptionInfo.desc = Marshal.StringToHGlobalAuto(Description);

                            IntPtr descriptionPtr = Marshal.AllocHGlobal(Marshal.SizeOf(descriptionInfo));
                            Marshal.StructureToPtr(descriptionInfo, descriptionPtr, false);

                            // Its result is ignored, so a description that cannot be set does not
                            // fail the install.
                            ChangeServiceConfig2(sv_handle, SERVICE_CONFIG_DESCRIPTION, descriptionPtr);

                            // Both blocks are freed only after the call, because the service
                            // manager reads them during it.
                            Marshal.FreeHGlobal(descriptionInfo.desc);
                            Marshal.FreeHGlobal(descriptionPtr);
                        }
                        catch
                        {
                        }

                    }
                    // Reached after creation succeeded, whether or not the description was set;
                    // the service handle is closed before the manager handle.
                    CloseServiceHandle(sv_handle);
                    CloseServiceHandle(sc_handle);
                    return true;

                }
                else
                    return false;
            }
            catch 
			{
                // Exceptions from P/Invoke or marshalling also end in false.
                return false;
            }

        }

        /// <summary>
        /// Unlike Install, this method catches no exceptions, so a failing P/Invoke call propagates
        /// to the caller.
        /// </summary>
        public static bool UnInstallService(string svcName)
        {
            // Requests GENERIC_WRITE on the manager; the service itself is opened with only the
            // DELETE right.
            int GENERIC_WRITE = 0x40000000;
            IntPtr sc_hndl = OpenSCManager(null, null, GENERIC_WRITE);
            if (sc_hndl.ToInt64() != 0)
            {
                int DELETE = 0x10000;
                IntPtr svc_hndl = OpenService(sc_hndl, svcName, DELETE);

                if (svc_hndl.ToInt64() != 0)
                {
                    // A nonzero result means the service is marked for deletion; Windows removes
                    // it once it has stopped and every handle to it is closed.
                    int retVal = DeleteService(svc_hndl);

                    if (retVal != 0)
                    {
                        CloseServiceHandle(svc_hndl);
                        CloseServiceHandle(sc_hndl);
                        return true;
                    }
                    else
                    {
                        CloseServiceHandle(svc_hndl);
                        CloseServiceHandle(sc_hndl);
                        return false;
                    }

                }
                else
                {
                    // The service could not be opened, for example because no service has that
                    // name, so only the manager handle needs closing.
                    CloseServiceHandle(sc_hndl);
                    return false;
                }
            }
            else
                return false;

        }
    }

}
