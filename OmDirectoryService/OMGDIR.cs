using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using BrareMex.DirectoryService.Configuration.Common;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;
using System.Threading;
using System.Security.Principal;

namespace OmDirectoryService
{
    /// <summary>
    /// BrareMex CSV Replication Directory Service
    /// </summary>
    public partial class OMGDIR : ServiceBase
    {
        private string m_Source = "BrareMex Directory Service";
        private string m_Log = "Application";
        private string m_logfile = "";
        BackgroundWorker m_worker;
        DateTime m_start_time;
        OmServicePlugins m_plugins;
        bool m_enable_log;
        bool m_busy = false;

        public OMGDIR()
        {
            InitializeComponent();
            // The worker runs the whole processing loop. Progress reports carry plugin error text
            // to the event log, and cancellation is how OnStop ends the loop.
            m_worker = new BackgroundWorker();
            m_worker.WorkerReportsProgress = true;
            m_worker.WorkerSupportsCancellation = true;
            m_worker.DoWork += new DoWorkEventHandler(m_worker_DoWork);
            m_worker.ProgressChanged += new ProgressChangedEventHandler(m_worker_ProgressChanged);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_worker_RunWorkerCompleted);
        }

        
        /// <summary>
        /// Looks the string up in the satellite resource set first, then in the assembly's own
        /// resources. Returns "&lt;?&gt;" only when both lookups throw.
        /// </summary>
        private string GetResourceString(string str)
        {
            try
            {
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("OmCsvReplicationService.Satellite_Resources.Resource", this.GetType().Assembly);
                return rm.GetString(str);
            }
            catch
            {
                System.Resources.ResourceManager rm = OmDirectoryService.Properties.Resources.ResourceManager;
                try
                {
                    return rm.GetString(str);
                }
                catch { }
                return "<?>";
            }
        }

        /// <summary>
        /// Retrieves the registered name of the service hosted by the current process.
        /// </summary>
        /// <returns></returns>
        protected string GetServiceName()
        {
            // Get the Current Processes Id
            int CurrentProcessObjectId = Process.GetCurrentProcess().Id;

            try
            {
                // Prepare a Management Object Searcher Queary
                var Searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Service where ProcessId = " + CurrentProcessObjectId.ToString());

                // Itterate on Results
                foreach (ManagementObject result in Searcher.Get())
                {
                    // Only the first matching service is used. When there is no match, as when started
                    // from a console, or the lookup fails (Mono has no WMI), this returns an empty string.
                    return result["Name"].ToString();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Console entry point. It runs the service start, blocks until Enter is pressed, then
        /// stops the service.
        /// </summary>
        internal void TestStartupAndStop(string[] args)
        {
            this.OnStart(args);
            Console.ReadLine();
            this.OnStop();
        }
        /// <summary>
        /// The process callback from the service start.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Create the source, if it does not already exist.
            if (!EventLog.SourceExists(m_Source))
            {
                //An event log source should not be created and immediately used.
                //There is a latency time to enable the source, it should be created
                //prior to executing the application that uses the source.
                //Execute this sample a second time to use the new source.
                EventLog.CreateEventSource(m_Source, m_Log);
            }

            EventLogInfo(GetResourceString("ids_service_started"));

            CsLog log = null;
            m_start_time = DateTime.Now;

            try
            {
                string service_name = GetServiceName();
                if (service_name == "")
                {
                    // This falls back to ServiceName, which the designer sets to "OMGDIR".
                    service_name = this.ServiceName;
                    EventLogWarning("The service registry name cannot be retrieved. The name '{0}' will be used by default.", service_name);
                }

                // OpenSubKey yields null for a missing key, and a non-string value fails the cast.
                // Either exception lands in the catch below and leaves the file log disabled.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\" + service_name))
                {
                    m_logfile = (String)key.GetValue("LogfilePath", "");
                    // Only the exact text "True" enables the file log. "true" or a DWORD value
                    // does not.
                    m_enable_log = (String)key.GetValue("EnableLogFile", "False") == "True";
                }

                if (m_enable_log)
                {
                    if (m_logfile != "")
                    {
                        EventLogInfo("The service logs additional information to the logfile '{0}'.", m_logfile);
                    }
                    else
                    {
                        EventLogWarning("The service log is enabled. There is no logfile defined.");
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogError("The service startup traced an error. {0}", ex.Message);
            }

            // This writes nothing unless the registry enabled the log. Each Log call opens the
            // file itself, independent of the CsLog created below.
            Log("Service started.");

            // Create the log if is enables. Log reopen for every line...
            if (m_enable_log)
            {
                log = new CsLog(m_logfile);
            }
            // log stays null when file logging is disabled, and that null is handed to the plugins
            // and to the worker.
            m_plugins = PluginInformation.RetrievePlugins(log);

            //
            //  Start the worker thread and let it do the job.
            //

            // The plugins' controls made this thread's context the WinForms one, which nothing
            // pumps here: the worker reports to the thread pool instead.
            SynchronizationContext.SetSynchronizationContext(null);
            m_worker.RunWorkerAsync(log);
            // OnStop waits only while both this flag and IsBusy are true. RunWorkerCompleted
            // clears the flag.
            this.m_busy = true;

            Log("Started asynchrounous processing cycle.");
        }

        /// <summary>
        /// Worker thread progress report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only plugin failures are reported, so every progress report becomes an Error entry.
            EventLog.WriteEntry(m_Source, (string)e.UserState, EventLogEntryType.Error, 0);
        }

        private void DumpMemoryInfo()
        {
            Log(" Memory Dump ********************************************************************");
            // The division is integral, so F1 always ends in .0. For example, 1,572,864 bytes /
            // 1,048,576 = 1, which is logged as "1.0 MB".
            Log("Current working set: {0:F1} MB", Process.GetCurrentProcess().WorkingSet64 / (1024 * 1024));
            Log("Current private set: {0:F1} MB", Process.GetCurrentProcess().PrivateMemorySize64 / (1024 * 1024));
            Log("Paged memory set: {0:F1} MB", Process.GetCurrentProcess().PagedMemorySize64 / (1024 * 1024));
            Log("Max paged memory: {0:F1} MB", Process.GetCurrentProcess().PeakPagedMemorySize64 / (1024 * 1024));
            Log("Nonpaged memory : {0:F1} MB", Process.GetCurrentProcess().NonpagedSystemMemorySize64 / (1024 * 1024));
            Log("Paged system mem: {0:F1} MB", Process.GetCurrentProcess().PagedSystemMemorySize64 / (1024 * 1024));
            Log("Virtual memory  : {0:F1} MB", Process.GetCurrentProcess().VirtualMemorySize64 / (1024 * 1024));
            Log("Max virt memory : {0:F1} MB", Process.GetCurrentProcess().PeakVirtualMemorySize64 / (1024 * 1024));
            Log("*********************************************************************************");
        }


        /// <summary>
        /// Worker thread process function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool MemoryDump = false;
            BackgroundWorker worker = (BackgroundWorker)sender;
            CsLog log = (CsLog)e.Argument;

            Log(" ");
            Log("*********************************************************************************");
            Log(" -- Start Service -- ");
            Log("*********************************************************************************");

            while (true)
            {
                Log(" ");
                Log("Enter job processing cycle.");
                long cycle_minute = DateTime.Now.Ticks / TimeSpan.TicksPerMinute;
                // Cancellation is checked only here and during the wait below, never while a
                // plugin runs. A plugin that runs long can outlast OnStop's wait.
                if (worker.CancellationPending)
                {
                    Log("Processing shutdown.");
                    System.Windows.Forms.Application.DoEvents();
                    return;
                }

                foreach (OmServicePlugin plugin in m_plugins)
                {
                    Log("Executing plugin : " + plugin.PluginName);
                    if (MemoryDump)
                    {
                        DumpMemoryInfo();
                    }

                    // Every run receives the service start time, not the start of the current
                    // cycle. A plugin that throws is reported as one that returns an error, and
                    // the cycle goes on with the next plugin.
                    JobExecutionInfo ji = new JobExecutionInfo();
                    try
                    {
                        ji = plugin.Execute(m_start_time, log);
                    }
                    catch (Exception ex)
                    {
                        ji.ErrorCode = JobExecutionInfo.E_FAIL;
                        ji.ErrorTextFormat("The plugin '{0}' failed. {1}", plugin.PluginName, ex.GetBaseException().Message);
                    }
                    if (ji.ErrorCode != 0)
                    {
                        // This needs WorkerReportsProgress, which the constructor sets. Without
                        // it, ReportProgress throws.
                        worker.ReportProgress(0, ji.ErrorText);
                        Log("Plugin {0}: {1}", plugin.PluginName, ji.ErrorText);
                    }

                    try
                    {
                        Log("Garbage collection triggert...");
                        GC.Collect();
                        Log("Garbage collection forced to cleanup memory.");
                        if (MemoryDump)
                        {
                            DumpMemoryInfo();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log("Garbage collection failed. " + ex.Message);
                    }
                }

                Log("Thread is healthy. Waiting for next job queue processing.");
                // The wait ends when the next minute begins, so each minute is checked once, and a
                // stop request is noticed within 100 ms.
                while (DateTime.Now.Ticks / TimeSpan.TicksPerMinute == cycle_minute)
                {
                    if (worker.CancellationPending)
                    {
                        Log("Processing shutdown.");
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Worker thread process completion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Log("Job processing cycle completed.");
            this.m_busy = false;
        }

        /// <summary>
        /// End of Service.
        /// </summary>
        protected override void OnStop()
        {
            int DelayTimeOut = 0;
            EventLog.WriteEntry(m_Source, GetResourceString("ids_service_stopped"), EventLogEntryType.Information, 0);
            m_worker.CancelAsync();
            Log("Waiting for worker shutdown.");
            // This waits at most 201 rounds of 100 ms, about 20 s. OnStop then returns even if the
            // worker is still running.
            while (m_worker.IsBusy && this.m_busy)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                DelayTimeOut++;
                if (DelayTimeOut > 200)
                {
                    Log("Sorry, have to stop due to timeout.");
                    break;
                }
            }
            Log("Service stopped.");
        }

        /// <summary>
        /// File logging function with a similar interface to the printf function.
        /// </summary>
        /// <param name="Format"></param>
        /// <param name="args"></param>
        protected void Log(string Format, params object[] args)
        {
            // Formatting happens even with logging off, and every message goes through
            // string.Format. A literal brace in Format, including one inside a concatenated plugin
            // name, must be doubled or the call throws.
            string msg = string.Format(Format, args);
            if (m_enable_log)
            {
                new CsLog(m_logfile).LogString(msg);
            }
        }

        /// <summary>
        /// Event log function writing an informational event.
        /// </summary>
        /// <param name="Format"></param>
        /// <param name="args"></param>
        protected void EventLogInfo(string Format, params object[] args)
        {
            // Each helper creates the source if it is missing, so it also works when called before
            // OnStart has created it.
            if (!EventLog.SourceExists(m_Source))
                EventLog.CreateEventSource(m_Source, m_Log);
            string msg = string.Format(Format, args);
            EventLog.WriteEntry(m_Source, msg, EventLogEntryType.Information, 0);
        }

        /// <summary>
        /// Event log function writing an error event.
        /// </summary>
        /// <param name="Format"></param>
        /// <param name="args"></param>
        protected void EventLogError(string Format, params object[] args)
        {
            if (!EventLog.SourceExists(m_Source))
                EventLog.CreateEventSource(m_Source, m_Log);
            string msg = string.Format(Format, args);
            EventLog.WriteEntry(m_Source, msg, EventLogEntryType.Error, 0);
        }

        /// <summary>
        /// Event log function writing a warning event.
        /// </summary>
        /// <param name="Format"></param>
        /// <param name="args"></param>
        protected void EventLogWarning(string Format, params object[] args)
        {
            if (!EventLog.SourceExists(m_Source))
                EventLog.CreateEventSource(m_Source, m_Log);
            string msg = string.Format(Format, args);
            EventLog.WriteEntry(m_Source, msg, EventLogEntryType.Warning, 0);
        }

        /// <summary>
        /// Service dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            { 
                components.Dispose(); 
            } 
            base.Dispose(disposing); 
        }
    }
}
