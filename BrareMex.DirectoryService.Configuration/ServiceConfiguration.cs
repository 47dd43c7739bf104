/*
 * A Windows Forms dialog that shows one Windows service's name, display name, description, image
 * path and state, starts, stops or restarts it, and edits two logging values in its registry key
 * under HKLM\SYSTEM\CurrentControlSet\services. The constructor fills the fields from a
 * ServiceController and that key, then wires a BackgroundWorker. The Start, Stop and Restart
 * handlers lock the controls with EnableButtons(false) and pass a ServiceThreadArg to the worker.
 * DoWork sends the command and polls once a second, ProgressChanged drives the bar, and
 * RunWorkerCompleted unlocks the controls and re-reads the state. Apply writes the logging values
 * back, and OK applies and then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Threading;
using System.Resources;

using Microsoft.Win32;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Payload handed to RunWorkerAsync and read back from DoWorkEventArgs.Argument, so the worker
    /// thread needs no access to the form's fields or controls.
    /// </summary>
    public class ServiceThreadArg
    {
        public ServiceCommand ServiceCommand;
        public string ServiceRegName;
    }

    public class ServiceConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl m_tab_control;
        private System.Windows.Forms.TabPage m_tab;
        private System.Windows.Forms.ProgressBar m_progress;
        private System.Windows.Forms.Button m_browse;
        private System.Windows.Forms.TextBox m_logfile;
        private System.Windows.Forms.Label m_label_logging;
        private System.Windows.Forms.CheckBox m_enable_logging;
        private System.Windows.Forms.Button m_restart;
        private System.Windows.Forms.Button m_stop;
        private System.Windows.Forms.Button m_start;
        private System.Windows.Forms.Label m_label_status;
        private System.Windows.Forms.Label m_status;
        private System.Windows.Forms.Label m_label_executable;
        private System.Windows.Forms.Label m_label_description;
        private System.Windows.Forms.Label m_label_displayname;
        private System.Windows.Forms.Label m_label_servicename;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox m_executable;
        private System.Windows.Forms.TextBox m_description;
        private System.Windows.Forms.TextBox m_displayname;
        private System.Windows.Forms.TextBox m_servicename;
        private System.Windows.Forms.Button m_apply;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox p_pic;
        private System.Windows.Forms.Label m_label_headline;

		//
		//	local variables
		//

        private string m_service_reg_name = "";


        /// <summary>
        /// A single worker serves all three commands; the handlers disable the command buttons
        /// before RunWorkerAsync so a second run cannot be started while one is busy.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_worker = new BackgroundWorker();

        //
        //	Constructor
        //
        public ServiceConfiguration(string RegServicename)
		{
			InitializeComponent();


            //
            //  Init variables
            //

            ServiceController sc = new ServiceController(RegServicename);
            // Kept for UpdateStatus, OnApply and the worker arguments, which each open their own
            // controller or key by this name.
            m_service_reg_name = RegServicename;

            this.m_servicename.Text = RegServicename;
            this.m_displayname.Text = sc.DisplayName;
            this.m_status.Text = GetStatusString(sc.Status);

            // Opened read-only here; OnApply reopens the same key writable.
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + this.m_service_reg_name);
            // Assigning Text raises TextChanged, which calls SetModified and enables Apply.
            this.m_logfile.Text = (string)key.GetValue("LogfilePath", "");
            // Only the exact string "True" checks the box; a missing value falls back to "False".
            // OnApply stores the bool with SetValue, which writes it as the text "True" or
            // "False", so the two sides match.
            this.m_enable_logging.Checked = ((string)key.GetValue("EnableLogFile", "False") == "True");
            sc.Close();
            // Brings the path box and Browse into line with the loaded checkbox state; it also
            // calls SetModified, which is why Apply is disabled again below.
            this.OnEnableLogfile(this, new System.EventArgs());

            //
            //  Read description from service registry key
            //
            try
            {

                // A missing value makes GetValue return null, so ToString throws and the catch
                // leaves the field empty.
                this.m_description.Text = key.GetValue("Description").ToString();
            }
            catch
            {
                this.m_description.Text = "";
            }

            //
            //	Read executable path from service key
            //
            try
            {
                // Same pattern as the description: an absent ImagePath leaves the field blank
                // instead of failing the dialog.
                this.m_executable.Text = key.GetValue("ImagePath").ToString();
            }
            catch
            {
                this.m_executable.Text = "";
            }
            key.Close();


            //
            //	Init Progress
            //
            Point p = this.m_status.Location;
            // Places the progress bar over the status label so the two can swap in the same spot.
            p.X = p.X + 3;
            p.Y = p.Y - 5;
            Point old = this.m_progress.Location;
            this.m_progress.Location = p;
            // Widening by old.X - p.X keeps the bar's right edge where the designer put it: old.X
            // 200, width 100, p.X 120 gives width 180, right edge still at 300.
            this.m_progress.Width = this.m_progress.Width + old.X - p.X;
            this.m_progress.Visible = false;
            this.m_status.Visible = true;

            // Clears the modified state set by the loading steps above, so Apply starts disabled.
            this.m_apply.Enabled = false;

            //
            // Init Worker
            //
            this.m_progress.Maximum = 30;
            // The range 0 to 30 covers the worker's 30 one-second polls, which report 0 through
            // 29.
            this.m_progress.Minimum = 0;
            this.m_progress.Value = 0;



            this.m_worker.WorkerReportsProgress = true;
            this.m_worker.WorkerSupportsCancellation = true;
            this.m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_worker_RunWorkerCompleted);
            this.m_worker.DoWork += new DoWorkEventHandler(this.m_worker_DoWork);
            this.m_worker.ProgressChanged += new ProgressChangedEventHandler(this.m_worker_ProgressChanged);


            //
            //  Set GUI
            //
            this.UpdateStatus();
            this.m_apply.Enabled = false;
        }

        /// <summary>
        /// Zero shows the status text and hides the bar; any other value does the reverse. The
        /// first report of each wait is 0, so the text stays visible for the first second.
        /// </summary>
        void setProgressValue(int Value)
        {
            this.m_progress.Value = Value;
            this.m_progress.Invalidate();
            if (Value == 0)
            {
                this.m_status.Visible = true;
                this.m_progress.Visible = false;
            }
            else
            {
                this.m_status.Visible = false;
                this.m_progress.Visible = true;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the form's UI thread, so the controls can be touched
        /// here.
        /// </summary>
        private void m_worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            setProgressValue(e.ProgressPercentage); 
        }



        /// <summary>
        /// Runs on a pool thread and touches only its argument and a fresh controller. Any
        /// exception is swallowed, so RunWorkerCompleted still runs and re-reads the real state.
        /// </summary>
        private void m_worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker    worker = (BackgroundWorker)sender; 
            ServiceThreadArg    arg = (ServiceThreadArg)e.Argument;

            ServiceController   sc = new ServiceController(arg.ServiceRegName);


            try
            {
                switch (arg.ServiceCommand)
                {
                    case ServiceCommand.ServiceCommandStart:
                        sc.Start();
                        // Waits up to 30 one-second polls, about 30 seconds, and stops early once
                        // Refresh shows Running. The call returns at the timeout even if the
                        // service never reaches Running.
                        for (int i = 0; i < 30; i++)
                        {
                            worker.ReportProgress(i);
                            Thread.Sleep(1000);
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Running)
                            {
                                break;
                            }
                        }
                        break;
                    // Same wait as Start, ending early once the service reports Stopped.
                    case ServiceCommand.ServiceCommandStop:
                        sc.Stop();
                        for (int i = 0; i < 30; i++)
                        {
                            worker.ReportProgress(i);
                            Thread.Sleep(1000);
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Stopped)
                            {
                                break;
                            }
                        }
                        break;
                    // Restart splits the 30-poll budget into 15 for stopping and 15 for starting,
                    // and the bar restarts from 0 for the second phase.
                    case ServiceCommand.ServiceCommandRestart:
                        sc.Stop();
                        for (int i = 0; i < 15; i++)
                        {
                            worker.ReportProgress(i);
                            Thread.Sleep(1000);
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Stopped)
                            {
                                break;
                            }
                        }
                        // Start is issued after the stop wait even if that wait timed out.
                        sc.Start();
                        for (int i = 0; i < 15; i++)
                        {
                            worker.ReportProgress(i);
                            Thread.Sleep(1000);
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Running)
                            {
                                break;
                            }
                        }
                        break;
                }
                sc.Close(); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. UpdateStatus must come after
        /// EnableButtons(true), because that call turns on all three command buttons and
        /// UpdateStatus then narrows them to the ones the current state allows.
        /// </summary>
        private void m_worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            setProgressValue(0);

            EnableButtons(true);
            UpdateStatus();
        }










        //
        //	helper functions
        //

        void SetModified()
        {
            // Enabling Apply is the only change-tracking flag; OnOK checks it after applying.
            m_apply.Enabled = true;
        }


        /// <summary>
        ///		Holt einen String aus den im Assembly eingebundenen
        ///		Ressourcen.
        /// </summary>
        /// <param name="str">Der Lookup-Key.</param>
        /// <returns>Der String aus der Ressource.</returns>
        private string GetResourceString(string str)
        {
            // Looks in the satellite resource table first and falls back to Properties.Resources
            // only when the first lookup throws. A key missing from a table that was found makes
            // GetString return null rather than fall through.
            ResourceManager MyResources
                    = new ResourceManager(
                            "BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources",
                            GetType().Assembly);

            ResourceManager MyResources2
                    = Properties.Resources.ResourceManager;
 

            try
            {
                return MyResources.GetString(str);
            }
            catch
            {
                try
                {
                    return MyResources2.GetString(str); 
                }
                catch
                {
                    // Placeholder shown when both lookups throw.
                    return "<?>";
                }
            }
        }




        /// <summary>
        /// Maps each controller state to a resource key; values outside the seven listed use the
        /// unknown-status string.
        /// </summary>
        private string GetStatusString(ServiceControllerStatus status)
        {
            switch (status)
            {
                case ServiceControllerStatus.ContinuePending:   return GetResourceString("ids_status_continue_pending"); 
                case ServiceControllerStatus.Paused:            return GetResourceString("ids_status_paused"); 
                case ServiceControllerStatus.PausePending:      return GetResourceString("ids_status_pause_pending"); 
                case ServiceControllerStatus.Running:           return GetResourceString("ids_status_running"); 
                case ServiceControllerStatus.StartPending:      return GetResourceString("ids_status_start_pending");
                case ServiceControllerStatus.Stopped:           return GetResourceString("ids_status_stopped"); 
                case ServiceControllerStatus.StopPending:       return GetResourceString("ids_status_stop_pending"); 
                default:                                        return GetResourceString("ids_status_unknown"); 
            }
        }



        /// <summary>
        /// Re-reads the service each time: Start is enabled only when Stopped, and Stop and Restart
        /// only when Running. Paused and every pending state disable all three. Called at
        /// construction and after each worker run.
        /// </summary>
        public void UpdateStatus()
        {
            ServiceController sc = new ServiceController(m_service_reg_name);

            this.m_displayname.Text = sc.DisplayName;
            switch (sc.Status)
            {
                case ServiceControllerStatus.ContinuePending:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = false;
                    break;
                case ServiceControllerStatus.Paused:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = false;
                    break;
                case ServiceControllerStatus.PausePending:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = false;
                    break;
                case ServiceControllerStatus.Running:
                    this.m_stop.Enabled = true;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = true;
                    break;
                case ServiceControllerStatus.StartPending:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = false;
                    break;
                case ServiceControllerStatus.Stopped:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = true;
                    this.m_restart.Enabled = false;
                    break;
                case ServiceControllerStatus.StopPending:
                    this.m_stop.Enabled = false;
                    this.m_start.Enabled = false;
                    this.m_restart.Enabled = false;
                    break;
            }
            this.m_status.Text = GetStatusString(sc.Status);
            sc.Close();
        }



        /// <summary>
        /// Apply's enabled state is saved in its Tag on the false call and restored on the true
        /// call. A true call therefore needs an earlier false call, or the cast of a null Tag
        /// fails.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            if (enable)
            {
                this.m_apply.Enabled = (bool)m_apply.Tag;
            }
            else
            {
                this.m_apply.Tag = this.m_apply.Enabled;
                this.m_apply.Enabled = false;
            }
            
            // All command buttons come back on together; callers rely on UpdateStatus afterwards
            // to disable the ones the state does not allow.
            this.m_start.Enabled = this.m_stop.Enabled = this.m_restart.Enabled = 
            this.m_enable_logging.Enabled = this.m_ok.Enabled =
            this.m_cancel.Enabled = enable; 
            // The path box and Browse also follow the checkbox, as in OnEnableLogfile.
            this.m_logfile.Enabled = this.m_browse.Enabled = enable && this.m_enable_logging.Checked;

        }


        //
        //	event handlers
        //

        private void OnStartService(object sender, System.EventArgs e)
        {
            // Locks the controls before the worker starts so no other command or dialog close can
            // interleave.
            EnableButtons(false);

            ServiceThreadArg arg = new ServiceThreadArg();
            arg.ServiceCommand = ServiceCommand.ServiceCommandStart;
            arg.ServiceRegName = m_service_reg_name;
            m_worker.RunWorkerAsync(arg);
        }


        /// <summary>
        /// Same flow as Start with the stop command; RunWorkerCompleted undoes the lock.
        /// </summary>
        private void OnStopService(object sender, System.EventArgs e)
        {
            this.EnableButtons(false);

            ServiceThreadArg arg = new ServiceThreadArg();
            arg.ServiceCommand = ServiceCommand.ServiceCommandStop;
            arg.ServiceRegName = m_service_reg_name;
            m_worker.RunWorkerAsync(arg);
        }


        /// <summary>
        /// Same flow with the combined stop-then-start command.
        /// </summary>
        private void OnRestartService(object sender, System.EventArgs e)
        {
            this.EnableButtons(false);

            ServiceThreadArg arg = new ServiceThreadArg();
            arg.ServiceCommand = ServiceCommand.ServiceCommandRestart;
            arg.ServiceRegName = m_service_reg_name;
            m_worker.RunWorkerAsync(arg);
        }


        /// <summary>
        /// Wired to the checkbox's Click event. Any toggle marks the dialog modified even if it is
        /// toggled back.
        /// </summary>
        private void OnEnableLogfile(object sender, System.EventArgs e)
        {
            if (this.m_enable_logging.Checked)
            {
                this.m_logfile.Enabled = true;
                this.m_browse.Enabled = true;
            }
            else
            {
                this.m_logfile.Enabled = false;
                this.m_browse.Enabled = false;
            }
            SetModified();
        }

        /// <summary>
        /// Any edit to the path, typed or set by Browse, enables Apply.
        /// </summary>
        private void OnChangeLogfileText(object sender, System.EventArgs e)
        {
            SetModified();
        }


        /// <summary>
        /// CheckFileExists is off so a log file that does not exist yet can be named; the filter
        /// and title come from resources.
        /// </summary>
        private void OnBrowse(object sender, System.EventArgs e)
        {
            string strBrowse = GetResourceString("ids_browse_logfile");
            string strFilter = GetResourceString("ids_log_filter");

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.CheckFileExists = false;
            openFileDialog1.Filter = strFilter;
            openFileDialog1.Title = strBrowse;
            openFileDialog1.Multiselect = false;



            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.m_logfile.Text = openFileDialog1.FileName;
                SetModified();
            }
        }


        /// <summary>
        /// A failed registry write is shown by Apply and leaves Apply enabled, so OK then keeps the
        /// dialog open with the settings.
        /// </summary>
        private void OnOK(object sender, System.EventArgs e)
        {
            // OnApply writes both values even when nothing changed, and Apply being still enabled
            // afterwards is the only failure signal checked here.
            OnApply(sender, e);
            if (this.m_apply.Enabled)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without writing; values applied earlier with Apply stay in the registry.
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }



        /// <summary>
        /// Opens the service key writable under HKLM, which needs write rights there. On success it
        /// disables Apply; on any exception it shows the message, and Apply stays enabled so OnOK
        /// keeps the dialog open.
        /// </summary>
        private void OnApply(object sender, System.EventArgs e)
        {
            try
            {
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + this.m_service_reg_name, true))
                {
                    key.SetValue("LogfilePath", this.m_logfile.Text);
                    // The bool is stored as the text "True" or "False", the form the constructor's
                    // string comparison expects.
                    key.SetValue("EnableLogFile", this.m_enable_logging.Checked);
                }
                this.m_apply.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetResourceString("ids_service_name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null) )
			{
				components.Dispose();
			}
			// The base call disposes the form and the controls it holds.
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code


        /* ************************************************************************* */
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceConfiguration));
            this.m_tab_control = new System.Windows.Forms.TabControl();
            this.m_tab = new System.Windows.Forms.TabPage();
            this.m_label_headline = new System.Windows.Forms.Label();
            this.p_pic = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_progress = new System.Windows.Forms.ProgressBar();
            this.m_browse = new System.Windows.Forms.Button();
            this.m_logfile = new System.Windows.Forms.TextBox();
            this.m_label_logging = new System.Windows.Forms.Label();
            this.m_enable_logging = new System.Windows.Forms.CheckBox();
            this.m_restart = new System.Windows.Forms.Button();
            this.m_stop = new System.Windows.Forms.Button();
            this.m_start = new System.Windows.Forms.Button();
            this.m_label_status = new System.Windows.Forms.Label();
            this.m_status = new System.Windows.Forms.Label();
            this.m_label_executable = new System.Windows.Forms.Label();
            this.m_label_description = new System.Windows.Forms.Label();
            this.m_label_displayname = new System.Windows.Forms.Label();
            this.m_label_servicename = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_executable = new System.Windows.Forms.TextBox();
            this.m_description = new System.Windows.Forms.TextBox();
            this.m_displayname = new System.Windows.Forms.TextBox();
            this.m_servicename = new System.Windows.Forms.TextBox();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_tab_control.SuspendLayout();
            this.m_tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_pic)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tab_control
            // 
            this.m_tab_control.Controls.Add(this.m_tab);
            resources.ApplyResources(this.m_tab_control, "m_tab_control");
            this.m_tab_control.Name = "m_tab_control";
            this.m_tab_control.SelectedIndex = 0;
            // 
            // m_tab
            // 
            this.m_tab.Controls.Add(this.m_label_headline);
            this.m_tab.Controls.Add(this.p_pic);
            this.m_tab.Controls.Add(this.groupBox2);
            this.m_tab.Controls.Add(this.m_progress);
            this.m_tab.Controls.Add(this.m_browse);
            this.m_tab.Controls.Add(this.m_logfile);
            this.m_tab.Controls.Add(this.m_label_logging);
            this.m_tab.Controls.Add(this.m_enable_logging);
            this.m_tab.Controls.Add(this.m_restart);
            this.m_tab.Controls.Add(this.m_stop);
            this.m_tab.Controls.Add(this.m_start);
            this.m_tab.Controls.Add(this.m_label_status);
            this.m_tab.Controls.Add(this.m_status);
            this.m_tab.Controls.Add(this.m_label_executable);
            this.m_tab.Controls.Add(this.m_label_description);
            this.m_tab.Controls.Add(this.m_label_displayname);
            this.m_tab.Controls.Add(this.m_label_servicename);
            this.m_tab.Controls.Add(this.groupBox1);
            this.m_tab.Controls.Add(this.m_executable);
            this.m_tab.Controls.Add(this.m_description);
            this.m_tab.Controls.Add(this.m_displayname);
            this.m_tab.Controls.Add(this.m_servicename);
            resources.ApplyResources(this.m_tab, "m_tab");
            this.m_tab.Name = "m_tab";
            this.m_tab.UseVisualStyleBackColor = true;
            // 
            // m_label_headline
            // 
            resources.ApplyResources(this.m_label_headline, "m_label_headline");
            this.m_label_headline.Name = "m_label_headline";
            // 
            // p_pic
            // 
            resources.ApplyResources(this.p_pic, "p_pic");
            this.p_pic.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.service_icon;
            this.p_pic.Name = "p_pic";
            this.p_pic.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // m_progress
            // 
            resources.ApplyResources(this.m_progress, "m_progress");
            this.m_progress.Name = "m_progress";
            // 
            // m_browse
            // 
            resources.ApplyResources(this.m_browse, "m_browse");
            this.m_browse.Name = "m_browse";
            this.m_browse.UseVisualStyleBackColor = true;
            this.m_browse.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_logfile
            // 
            resources.ApplyResources(this.m_logfile, "m_logfile");
            this.m_logfile.Name = "m_logfile";
            this.m_logfile.TextChanged += new System.EventHandler(this.OnChangeLogfileText);
            // 
            // m_label_logging
            // 
            resources.ApplyResources(this.m_label_logging, "m_label_logging");
            this.m_label_logging.Name = "m_label_logging";
            // 
            // m_enable_logging
            // 
            resources.ApplyResources(this.m_enable_logging, "m_enable_logging");
            this.m_enable_logging.Name = "m_enable_logging";
            this.m_enable_logging.UseVisualStyleBackColor = true;
            this.m_enable_logging.Click += new System.EventHandler(this.OnEnableLogfile);
            // 
            // m_restart
            // 
            resources.ApplyResources(this.m_restart, "m_restart");
            this.m_restart.Name = "m_restart";
            this.m_restart.UseVisualStyleBackColor = true;
            this.m_restart.Click += new System.EventHandler(this.OnRestartService);
            // 
            // m_stop
            // 
            resources.ApplyResources(this.m_stop, "m_stop");
            this.m_stop.Name = "m_stop";
            this.m_stop.UseVisualStyleBackColor = true;
            this.m_stop.Click += new System.EventHandler(this.OnStopService);
            // 
            // m_start
            // 
            resources.ApplyResources(this.m_start, "m_start");
            this.m_start.Name = "m_start";
            this.m_start.UseVisualStyleBackColor = true;
            this.m_start.Click += new System.EventHandler(this.OnStartService);
            // 
            // m_label_status
            // 
            resources.ApplyResources(this.m_label_status, "m_label_status");
            this.m_label_status.Name = "m_label_status";
            // 
            // m_status
            // 
            resources.ApplyResources(this.m_status, "m_status");
            this.m_status.Name = "m_status";
            // 
            // m_label_executable
            // 
            resources.ApplyResources(this.m_label_executable, "m_label_executable");
            this.m_label_executable.Name = "m_label_executable";
            // 
            // m_label_description
            // 
            resources.ApplyResources(this.m_label_description, "m_label_description");
            this.m_label_description.Name = "m_label_description";
            // 
            // m_label_displayname
            // 
            resources.ApplyResources(this.m_label_displayname, "m_label_displayname");
            this.m_label_displayname.Name = "m_label_displayname";
            // 
            // m_label_servicename
            // 
            resources.ApplyResources(this.m_label_servicename, "m_label_servicename");
            this.m_label_servicename.Name = "m_label_servicename";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_executable
            // 
            resources.ApplyResources(this.m_executable, "m_executable");
            this.m_executable.Name = "m_executable";
            this.m_executable.ReadOnly = true;
            // 
            // m_description
            // 
            resources.ApplyResources(this.m_description, "m_description");
            this.m_description.Name = "m_description";
            this.m_description.ReadOnly = true;
            // 
            // m_displayname
            // 
            resources.ApplyResources(this.m_displayname, "m_displayname");
            this.m_displayname.Name = "m_displayname";
            this.m_displayname.ReadOnly = true;
            // 
            // m_servicename
            // 
            resources.ApplyResources(this.m_servicename, "m_servicename");
            this.m_servicename.Name = "m_servicename";
            this.m_servicename.ReadOnly = true;
            // 
            // m_apply
            // 
            resources.ApplyResources(this.m_apply, "m_apply");
            this.m_apply.Name = "m_apply";
            this.m_apply.UseVisualStyleBackColor = true;
            this.m_apply.Click += new System.EventHandler(this.OnApply);
            // 
            // m_cancel
            // 
            resources.ApplyResources(this.m_cancel, "m_cancel");
            this.m_cancel.Name = "m_cancel";
            this.m_cancel.UseVisualStyleBackColor = true;
            this.m_cancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // m_ok
            // 
            resources.ApplyResources(this.m_ok, "m_ok");
            this.m_ok.Name = "m_ok";
            this.m_ok.UseVisualStyleBackColor = true;
            this.m_ok.Click += new System.EventHandler(this.OnOK);
            // 
            // ServiceConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.Controls.Add(this.m_tab_control);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceConfiguration";
            this.m_tab_control.ResumeLayout(false);
            this.m_tab.ResumeLayout(false);
            this.m_tab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p_pic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }




}
