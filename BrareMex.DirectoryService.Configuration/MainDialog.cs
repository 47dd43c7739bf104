/*
 * Builds and runs the main window of a configuration tool, in which a tree on the left chooses
 * which settings page is updated in the right pane of a splitter. The constructor creates a fixed
 * root node with hardware, service and sources children. It adds one child under sources for each
 * plugin returned by PluginInformation and places every page in the same right panel. Selecting a
 * node asks the matching page to update for it, and the selected node's path is stored in
 * MainConfigurationData and read back at startup to select it again. Menu and toolbar commands
 * copy the stored configuration to another file, import a file over it, or build hardware and
 * schedule entries from registry values, and then make the plugin and core pages reload.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using BrareMex.DirectoryService.Configuration.Properties;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Main window for configuration tool
	/// </summary>
	public class MainDialog : Form
	{
		/// <summary>
		/// Namespace for plugin assemblies
		/// </summary>
		public const string OMDS_PLUGIN_NAMESPACE = "BrareMex.DirectoryService.Configuration.DLLInformation";
        /// <summary>
        /// Names given to the four fixed tree nodes, so they can be found again with
        /// TreeNodeCollection.Find, as GetTreeNode does for the sources node.
        /// </summary>
        public const string OMDS_ROOT_NODE = "RootNode";
        public const string OMDS_HARDWARE_NODE = "HardwareNode";
        public const string OMDS_SOURCES_NODE = "SourcesNode";
        public const string OMDS_SERVICE_NODE = "ServiceNode";
        
        /// <summary>
        /// The three built-in pages in the splitter's right panel; each is bound to its own tree
        /// node in the constructor and updated by OnSelectTreeNode.
        /// </summary>
        private DefaultList m_default_dlg;
        private HardwareList m_hardware_dlg;
        private ServiceSchedule m_service_dlg;
        /// <summary>
        /// Shared by all tree nodes: six built-in images at indices 0 to 5, then one image per
        /// plugin appended in load order.
        /// </summary>
        private ImageList m_Imagelist;
        /// <summary>
        /// Plugins found at startup; OnAdsnr iterates them again to pass each one the new schedule
        /// id.
        /// </summary>
        private OmServicePlugins m_plugins;
        /// <summary>
        /// Created in the constructor from GetLogFile's result, which may be an empty name.
        /// </summary>
        private CsLog m_log;

        /// <summary>
        /// Holds designer-created components and is disposed in Dispose; it stays null when none
        /// were registered.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip m_menu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.StatusStrip m_status_line;
        private System.Windows.Forms.ToolStrip m_toolbar;
        private System.Windows.Forms.SplitContainer m_main_splitter;
        private System.Windows.Forms.TreeView m_main_tree;
        private System.Windows.Forms.ToolStripStatusLabel m_status_text;
        private System.Windows.Forms.ToolStripProgressBar m_progress;
        private System.Windows.Forms.Panel m_main_panel;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton m_toolbar_save_config;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton m_toolbar_save_config_as;
        private System.Windows.Forms.ToolStripButton m_toolbar_import_config;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_toolbar_refresh;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_adsnr_import;
        /// <summary>
        /// Toolbar button that runs the same registry import as the m_adsnr_import menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem m_info_about;


		/// <summary>
		/// The steps run in this order: the designer controls come first, because the status text
		/// and the tree are used right away; then the log and plugins, the images, the node tree,
		/// the pages, and last the restored selection.
		/// </summary>
		public MainDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // An empty name means the registry flag is zero, or it could not be read; the status
            // line then keeps its designer text.
            string logFileName = GetLogFile();
            if (logFileName.Length > 0)
            {
                m_status_text.Text = String.Format("Log: {0}", logFileName);
            }
            //
            // Init log file
            m_log = new CsLog(logFileName);
            m_log.LogString("OmDirectoryService2 Tool: Opening Main Dialog.");
            m_log.LogString("OmDirectoryService2 Tool: Loading Plugins");
            //
            // Retrieve Plugins
            m_plugins = RetrievePlugins(m_log);
            //
            //Init ImageList with local Images
            m_Imagelist = new ImageList();
            // Positions matter: a node's image index refers to this order, and plugin images are
            // appended after these six.
            m_Imagelist.Images.Add(Resources.icon);                 // 0
            m_Imagelist.Images.Add(Resources.hardware);             // 1
            m_Imagelist.Images.Add(Resources.server);               // 2
            m_Imagelist.Images.Add(Resources.sources);              // 3
            m_Imagelist.Images.Add(Resources.csv);                  // 4
            m_Imagelist.Images.Add(Resources.service);              // 5
            //
            //Show ImageList
            m_main_tree.ImageList = m_Imagelist;

            //
            //Init tree look
            CfgTreeNode root_node   = new CfgTreeNode(Str("ids_root_node"), Str("ids_root_node_description"));
            // The Name, not the displayed text, is the key that Find and GetTreeNode search by.
            root_node.Name = OMDS_ROOT_NODE;
            CfgTreeNode hardware_node = new CfgTreeNode(CfgNodeType.CfgNodeTypeHardware, Str("ids_hardware_node"), Str("ids_hardware_node_description"));
            hardware_node.Name = OMDS_HARDWARE_NODE;
            CfgTreeNode sources_node = new CfgTreeNode(CfgNodeType.CfgNodeTypeSources, Str("ids_sources_node"), Str("ids_sources_node_description"));
            sources_node.Name = OMDS_SOURCES_NODE;
            CfgTreeNode service_node = new CfgTreeNode(CfgNodeType.CfgNodeTypeServiceConfig, Str("ids_service_node"), Str("ids_service_node_description"));
            service_node.Name = OMDS_SERVICE_NODE;

            // Children are added in the order hardware, service, sources, and they appear under
            // the root in that order.
            m_main_tree.Nodes.Add(root_node);
            root_node.Nodes.Add(hardware_node);
            root_node.Nodes.Add(service_node);
            root_node.Nodes.Add(sources_node);

            m_default_dlg = new DefaultList();
            m_hardware_dlg = new HardwareList();
            m_service_dlg  = new ServiceSchedule();

            root_node.Expand();
            //Add Dialog and init tree and dialog
            m_main_splitter.Panel2.Controls.Add(m_default_dlg);
            // All pages are stacked in Panel2 as siblings; the constructor itself shows or hides
            // none of them.
            m_main_splitter.Panel2.Controls.Add(m_hardware_dlg);
            m_main_splitter.Panel2.Controls.Add(m_service_dlg);

            // Each page gets the tree and its node before any selection happens, because
            // OnSelectTreeNode later calls UpdateList on these same pages.
            m_default_dlg.InitList(m_main_tree, root_node);
            m_hardware_dlg.InitList(m_main_tree, hardware_node);
            m_service_dlg.InitList(m_main_tree, service_node);

            m_log.LogString("OmDirectoryService2 Tool: Add plugins...");

            foreach (OmServicePlugin plugin in m_plugins)
            {
                // A plugin node is built from the plugin itself; its PluginInterface is what
                // OnSelectTreeNode and the reload loops call.
                CfgTreeNode node = new CfgTreeNode(plugin);
                m_Imagelist.Images.Add(plugin.NodeImage);
                // The image just appended is the last one, so its index is Count - 1: after the
                // six built-in images the first plugin gets 6 and the second gets 7.
                node.ImageIndex = node.SelectedImageIndex = m_Imagelist.Images.Count - 1;
                sources_node.Nodes.Add(node);
                    
                m_log.LogFormat("OmDirectoryService2 Tool: '{0}' added.", node.Displayname);
            }

            //Als nächstes müssen alle Plugins nach ihren Oberflächeninformationen gefragt werden.
            foreach (CfgTreeNode node in sources_node.Nodes)
            {
                // The loop walks the tree children rather than m_plugins, so every node under
                // sources must carry a PluginInterface by this point.
                m_main_splitter.Panel2.Controls.Add(node.PluginInterface.SubDialog);
                // Every plugin page is initialised with its own node, as the hardware and service
                // pages are.
                node.PluginInterface.InitList(m_main_tree, node);
            }

            // Runs last: setting SelectedNode raises AfterSelect, so OnSelectTreeNode, which needs
            // every page initialised, fires at once and saves the selection again.
            RestoreCurrentWindowConfig();

		}

        /// <summary>
        /// Returns a fixed path inside the temp folder when a DWORD under HKLM is non-zero, and an
        /// empty string otherwise.
        /// </summary>
        private string GetLogFile()
        {
            try
            {
                // A missing key makes OpenSubKey return null, so the chained call throws; a value
                // that is not an int fails the cast. Both cases end in the catch and give an empty
                // name, and the default 0 covers a missing value.
                if (0 != (int)Registry.LocalMachine.OpenSubKey("Software\\Priroza").GetValue("OmDirLog", 0))
                {
                    // GetTempPath ends with a backslash, so plain concatenation forms the path.
                    return System.IO.Path.GetTempPath() + "PrirozaLogFiles\\OmDirectoryService.Log";
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Searches the whole tree by node Name. Find returns an empty array when nothing matches,
        /// so [0] throws and the catch returns null; a match that is not a CfgTreeNode also gives
        /// null.
        /// </summary>
        private CfgTreeNode GetTreeNode(string key)
        {
            try
            {
                return (CfgTreeNode)m_main_tree.Nodes.Find(key, true)[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Both overloads pass straight to PluginInformation; the constructor uses the logging one.
        /// </summary>
        public OmServicePlugins RetrievePlugins()
        {
            return PluginInformation.RetrievePlugins();
        }

        public OmServicePlugins RetrievePlugins(CsLog LogCallback)
        {
            return PluginInformation.RetrievePlugins(LogCallback);
        }

        /// <summary>
        /// Looks the key up in the satellite resources embedded in this assembly, and turns to the
        /// project's default resources only if that first lookup throws.
        /// </summary>
        public string Str(string Name)
        {
            ResourceManager tmp_manager = new ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources", this.GetType().Assembly);
            ResourceManager loc_manager = Resources.ResourceManager;
            try
            {
                // ResourceManager.GetString returns null for a missing key, so such a null reaches
                // the caller; the fallback runs when the resource set itself cannot be found.
                return tmp_manager.GetString(Name);
            }
            catch
            {
                try
                {
                    return loc_manager.GetString(Name);
                }
                catch
                {
                    // '<?>' marks text that neither manager could supply.
                    return "<?>";
                }
            }
        }
        
        /// <summary>
        /// The hardware and service types win over a plugin interface. Nodes with neither, such as
        /// the root and the sources node, get the default page. The event arguments are never read,
        /// so OnRefresh can pass null. Without a selected node there is nothing to refresh.
        /// </summary>
        private void OnSelectTreeNode(object sender, TreeViewEventArgs e)
        {
            CfgTreeNode node = (CfgTreeNode)m_main_tree.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.NodeType == CfgNodeType.CfgNodeTypeHardware)
            {
                m_hardware_dlg.UpdateList(node);
            }
            else if (node.NodeType == CfgNodeType.CfgNodeTypeServiceConfig)
            {
                m_service_dlg.UpdateList(node);
            }
            else if (node.PluginInterface != null)
            {
                node.PluginInterface.UpdateList(node);
            }
            else
            {
                m_default_dlg.UpdateList(node);
            }

            switch (node.NodeType)
            {
                case CfgNodeType.CfgNodeTypeHardware:
                    m_hardware_dlg.UpdateList(node);
                    break;
                case CfgNodeType.CfgNodeTypeServiceConfig:
                    break;

            }

         
            // Every selection that reaches this point is stored at once, including the one
            // RestoreCurrentWindowConfig makes at startup.
            SaveCurrentWindowConfig();

        }

        /// <summary>
        /// Loads the stored data first and writes it back with LastNode set to the node's FullPath,
        /// which joins node texts with the tree's PathSeparator (a backslash by default).
        /// </summary>
        private void SaveCurrentWindowConfig()
        {
            TreeNode trnode = m_main_tree.SelectedNode;
            if (trnode != null)
            {
                MainConfigurationData data = new MainConfigurationData();
                data.Load();
                data.CreateUserInterfaceConfig().LastNode = trnode.FullPath;
                data.Save();
            }
        }

        /// <summary>
        /// When the stored data has no user-interface section, nothing is selected.
        /// </summary>
        private void RestoreCurrentWindowConfig()
        {
            MainConfigurationData data = new MainConfigurationData();
            data.Load();
            if (data.UserInterface == null)
            {
                return;
            }
            string fullpath = data.UserInterface.LastNode;

            try
            {
                // The search starts below the root, and GetNodeFromPath never compares the node it
                // is given, so a saved path equal to the root's own path yields null and clears
                // the selection. Any exception is swallowed, so an outdated path cannot stop the
                // window from opening.
                TreeNode node = GetNodeFromPath(m_main_tree.Nodes[0], fullpath);
                m_main_tree.SelectedNode = node;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Depth-first search that returns the first descendant whose FullPath equals path, or
        /// null. Each child is compared before its subtree is searched, and rc_node only ends the
        /// loop when it is non-null, so a failed subtree search moves on to the next sibling.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNode node, string path)
        {
            TreeNode rc_node = null;

            foreach(TreeNode loop in node.Nodes)
            {
                if (loop.FullPath == path)
                {
                    return loop;
                }

                if (loop.Nodes.Count > 0)
                {
                    rc_node = GetNodeFromPath(loop, path);
                }

                if (rc_node != null)	
                {
                    return rc_node;
                }
            }
            return null;
        }

        #region Dialog MenuEvents

        private void OnSaveConfiguration(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Copies the configuration as currently stored, loaded fresh from its default place, to a
        /// file the user picks; the pages' state is not read here.
        /// </summary>
        private void OnSaveAsConfiguration(object sender, System.EventArgs e)
        {
            MainConfigurationData data = new MainConfigurationData();
            data.Load();

            string headline             = "";
            string filter               = "";
            
            SaveFileDialog dialog = new SaveFileDialog();
            headline        = GetResourceString("ids_config_headline");
            filter          = GetResourceString("ids_config_filter");

            // With CheckFileExists off the user can name a new file; the proposed name is only a
            // default.
            dialog.CheckFileExists = false;
            dialog.Filter = filter;
            dialog.Title = headline;
            dialog.FileName = "BrareMexDirectoryService.config";

            // Cancelling the dialog leaves everything untouched.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                data.Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Replaces the stored configuration with a chosen file after a yes/no confirmation, then
        /// makes every page reload.
        /// </summary>
        private void OnImportConfiguration(object sender, System.EventArgs e)
        {

            string headline = "";
            string filter = "";
            
            OpenFileDialog dialog			= new OpenFileDialog();
            headline        = GetResourceString("ids_config_import_headline");
            filter          = GetResourceString("ids_config_filter");

            // Unlike Save As, the file must already exist and only one may be chosen.
            dialog.CheckFileExists  = true;
            dialog.Filter           = filter;
            dialog.Title            = headline;
            dialog.Multiselect      = false;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string filename = dialog.FileName;
                //
                //Overwrite
                if (MessageBox.Show(this, GetResourceString("ids_overwrite_configuration"), GetResourceString("ids_config_import_headline"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The imported data is saved to the default location before any page is told
                    // to reload.
                    MainConfigurationData data = new MainConfigurationData();
                    data.Load(filename);
                    data.Save();

                    //
                    //Reload all Plugins's configuration
                    CfgTreeNode pluginsNode = GetTreeNode(OMDS_SOURCES_NODE);
                    // The sources node is looked up by its Name; if it is absent, the plugin
                    // reload is skipped but the core pages still refresh.
                    if (pluginsNode != null)
                    {
                        foreach (CfgTreeNode node in pluginsNode.Nodes)
                        {
                            node.PluginInterface.Reload();
                        }
                    }

                    //
                    //Reload page of all core plug-ins
                    m_service_dlg.UpdateScheduleItems();
                    m_hardware_dlg.UpdateItems();
                }
            }
           
        }

        /// <summary>
        /// Re-runs the selection logic for the current node; OnSelectTreeNode does not read the
        /// null event args.
        /// </summary>
        private void OnRefresh(object sender, System.EventArgs e)
        {
            OnSelectTreeNode(sender, null);
        }

        private void OnQuit(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        #endregion

        /// <summary>
        /// Uses the same lookup and fallback as Str, as a private method for the menu handlers.
        /// </summary>
        private string GetResourceString(string str)
        {
            ResourceManager tmp_manager = new ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources", this.GetType().Assembly);
            ResourceManager loc_manager = Resources.ResourceManager;
            try
            {
                return tmp_manager.GetString(str);
            }
            catch
            {
                try
                {
                    return loc_manager.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            } 
        }

        /// <summary>
        /// After confirmation, reads settings from a registry key and turns them into hardware
        /// items plus one schedule linked to all of them. It saves them, then passes that
        /// schedule's id to each plugin.
        /// </summary>
        private void OnAdsnr(object sender, EventArgs e)
        {
            
            if (MessageBox.Show(GetResourceString("ids_adsnr_import"), GetResourceString("ids_adsnr_headline"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //
                //Try to open Regkey
                RegistryKey SysKey = null;
                try
                {
                    // The Wow6432Node path is tried first, then the path without it; an error
                    // opening either one counts as not found.
                    SysKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Priroza\\OMGADS");
                }
                catch (Exception ex)
                {
                
                }
                if (SysKey == null)
                {
                    try
                    {
                        SysKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Priroza\\OMGADS");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }

                // Neither key could be opened, so an error is shown and nothing changes.
                if (SysKey == null)
                {
                    MessageBox.Show(GetResourceString("ids_adsnr_import_error"), GetResourceString("ids_adsnr_headline"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                // Missing values default to empty lists and to the daily string D0:00:00.
                string ipvalue = SysKey.GetValue("Sys_Ip", "").ToString();
                string pwvalue = SysKey.GetValue("Sys_Pw", "").ToString();
                string sched_str = SysKey.GetValue("Schedule", "D0:00:00").ToString();
                ConfigScheduleItem schedule = new ConfigScheduleItem();
                MainConfigurationData configData = new MainConfigurationData();
                configData.Load();

                //
                //Hardware
                if (ipvalue != "")
                {
                    // Addresses and encoded passwords are paired by position in two ';'-separated
                    // lists: 'a;b' with 'x;y' pairs a with x and b with y.
                    string[] iparray = ipvalue.Split(';');
                    string[] pwarray = pwvalue.Split(';');

                    for (int i = 0; i < iparray.Length; i++)
                    {
                        CSVarCrypt decryptor = new CSVarCrypt();
                        string ipaddress = iparray[i];
                        string passwd = "";
                        try
                        {
                            // A password list shorter than the address list makes pwarray[i]
                            // throw, and a failed decode throws too; either way the item keeps an
                            // empty password.
                            passwd = decryptor.Decode(pwarray[i]);
                        }
                        catch
                        {

                        }
                        // Each item gets a fresh GUID as BoxID, and that GUID is also added to the
                        // schedule's HardwareLinks, so the schedule refers to every imported item.
                        ConfigHardwareItem item = new ConfigHardwareItem
                        {
                            DisplayName = ipaddress,
                            Address = ipaddress,
                            Password = passwd,
                            Description = string.Format(GetResourceString("ids_predecessor_box")),
                            BoxID = Guid.NewGuid().ToString()
									
                        };

                        schedule.HardwareLinks.Add(item.BoxID);
                        configData.HardwareItems.Add(item);
					
                    }
                }

                //
                //SChedule
                ScheduleType type = ScheduleType.ScheduleTypeDaily;

                // The format is a letter and a number, then the hour and minute, separated by
                // colons. Splitting 'W3:14:30' gives 'W3', '14' and '30', which means weekly,
                // WeekDay 3, 14:30; the default 'D0:00:00' means daily, WeekDay 0, 00:00.
                try
                {
                    // Too few parts or non-numeric fields throw; the catch keeps whatever was set
                    // before the throw, and the import continues.
                    string[] parts = sched_str.Split(new string[] { ":"}, StringSplitOptions.RemoveEmptyEntries);
                    string tType = parts[0].Substring(0, 1);
                    string w = parts[0].Substring(1);
                    string h = parts[1];
                    string m = parts[2];

                    // An unknown letter matches no case and keeps the daily type; the time is
                    // still set after the switch.
                    switch (tType)
                    {
                        case "M":
                            {
                                type = ScheduleType.ScheduleTypeMonthly;
                                schedule.ScheduleType = type; 
                                // For 'M' the number is lowered by one, so 'M5:...' stores WeekDay
                                // 4.
                                schedule.WeekDay = Convert.ToInt32(w) - 1;
                                break;
                            }
                        case "W":
                            {
                                type = ScheduleType.ScheduleTypeWeekly;
                                schedule.Time = new DateTime(2000, 1, 1, Convert.ToInt32(h), Convert.ToInt32(m), 0);
                                schedule.WeekDay = Convert.ToInt32(w);
                                break;
                            }
                        case "D":
                            {
                                type = ScheduleType.ScheduleTypeDaily;
                                schedule.Time = new DateTime(2000, 1, 1, Convert.ToInt32(h), Convert.ToInt32(m), 0);
                                schedule.WeekDay = Convert.ToInt32(w);
                                break;
                            }
                        case "H":
                            {
                                type = ScheduleType.ScheduleTypeHourly;
                                schedule.Time = new DateTime(2000, 1, 1, Convert.ToInt32(h), Convert.ToInt32(m), 0);
                                schedule.MinuteInterval = 0;
                                schedule.WeekDay = Convert.ToInt32(w);
                                break;
                            }
                    }

                    // Applied after the switch for every letter, so the type and time end up the
                    // same whatever a case set.
                    schedule.ScheduleType = type;
                    schedule.Time = new DateTime(2000, 1, 1, Convert.ToInt32(h), Convert.ToInt32(m), 0);
                }
                catch
                {

                }

                // The name and description come from resources; the id is a fresh GUID that the
                // plugins receive below.
                schedule.DisplayName = string.Format(GetResourceString("ids_predecessor_schedule_display"));
                schedule.ScheduleId = Guid.NewGuid().ToString();
                schedule.Description = string.Format(GetResourceString("ids_predecessor_schedule_description"));
                configData.ScheduleItems.Add(schedule);
                SysKey.Close();

                // The hardware items and the schedule are saved before any plugin is called with
                // the schedule id.
                configData.Save();

                //
                //Reload all Plugins's configuration
                foreach (OmServicePlugin plugin in m_plugins)
                {
                    // Each plugin found at startup is called with the new schedule id.
                    plugin.LoadPredecessorItems(schedule.ScheduleId);
                }
          
                // Then the plugin pages and the core pages reload, in the same way as after
                // importing a file.
                CfgTreeNode pluginsNode = GetTreeNode(OMDS_SOURCES_NODE);
                if (pluginsNode != null)
                {
                    foreach (CfgTreeNode node in pluginsNode.Nodes)
                    {
                        node.PluginInterface.Reload();
                    }
                }

                //
                //Reload page of all core plug-ins
                m_service_dlg.UpdateScheduleItems();
                m_hardware_dlg.UpdateItems();
            }
        }

        private void OnInfo(object sender, EventArgs e)
        {
            // Shown modally, without this form passed as owner.
            InfoWindow info = new InfoWindow();
            info.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: a splitter with the tree in the fixed left panel, plus the menu,
        /// toolbar and status line. Menu items and toolbar buttons share handlers (Save As in both
        /// calls OnSaveAsConfiguration), and the tree's AfterSelect is wired to OnSelectTreeNode.
        /// Texts and positions come from the form's resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            this.m_main_splitter = new System.Windows.Forms.SplitContainer();
            this.m_main_tree = new System.Windows.Forms.TreeView();
            this.m_menu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_adsnr_import = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_info_about = new System.Windows.Forms.ToolStripMenuItem();
            this.m_status_line = new System.Windows.Forms.StatusStrip();
            this.m_status_text = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_progress = new System.Windows.Forms.ToolStripProgressBar();
            this.m_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_toolbar_save_config = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolbar_save_config_as = new System.Windows.Forms.ToolStripButton();
            this.m_toolbar_import_config = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolbar_refresh = new System.Windows.Forms.ToolStripButton();
            this.m_main_panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_main_splitter)).BeginInit();
            this.m_main_splitter.Panel1.SuspendLayout();
            this.m_main_splitter.SuspendLayout();
            this.m_menu.SuspendLayout();
            this.m_status_line.SuspendLayout();
            this.m_toolbar.SuspendLayout();
            this.m_main_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_main_splitter
            // 
            resources.ApplyResources(this.m_main_splitter, "m_main_splitter");
            this.m_main_splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.m_main_splitter.Name = "m_main_splitter";
            // 
            // m_main_splitter.Panel1
            // 
            resources.ApplyResources(this.m_main_splitter.Panel1, "m_main_splitter.Panel1");
            this.m_main_splitter.Panel1.Controls.Add(this.m_main_tree);
            // 
            // m_main_splitter.Panel2
            // 
            resources.ApplyResources(this.m_main_splitter.Panel2, "m_main_splitter.Panel2");
            // 
            // m_main_tree
            // 
            resources.ApplyResources(this.m_main_tree, "m_main_tree");
            this.m_main_tree.Name = "m_main_tree";
            this.m_main_tree.ShowRootLines = false;
            this.m_main_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
            // 
            // m_menu
            // 
            resources.ApplyResources(this.m_menu, "m_menu");
            this.m_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.m_menu.Name = "m_menu";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem,
            this.toolStripSeparator2,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSaveConfiguration);
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsConfiguration);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // importToolStripMenuItem
            // 
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.OnImportConfiguration);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // quitToolStripMenuItem
            // 
            resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.OnQuit);
            // 
            // actionToolStripMenuItem
            // 
            resources.ApplyResources(this.actionToolStripMenuItem, "actionToolStripMenuItem");
            this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.OnRefresh);
            // 
            // toolsToolStripMenuItem
            // 
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_adsnr_import});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            // 
            // m_adsnr_import
            // 
            resources.ApplyResources(this.m_adsnr_import, "m_adsnr_import");
            this.m_adsnr_import.Image = Resources.adsnr;
            this.m_adsnr_import.Name = "m_adsnr_import";
            this.m_adsnr_import.Click += new System.EventHandler(this.OnAdsnr);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_info_about});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // m_info_about
            // 
            resources.ApplyResources(this.m_info_about, "m_info_about");
            this.m_info_about.Name = "m_info_about";
            this.m_info_about.Click += new System.EventHandler(this.OnInfo);
            // 
            // m_status_line
            // 
            resources.ApplyResources(this.m_status_line, "m_status_line");
            this.m_status_line.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_status_text,
            this.m_progress});
            this.m_status_line.Name = "m_status_line";
            // 
            // m_status_text
            // 
            resources.ApplyResources(this.m_status_text, "m_status_text");
            this.m_status_text.Name = "m_status_text";
            // 
            // m_progress
            // 
            resources.ApplyResources(this.m_progress, "m_progress");
            this.m_progress.Name = "m_progress";
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolbar_save_config,
            this.toolStripSeparator4,
            this.m_toolbar_save_config_as,
            this.m_toolbar_import_config,
            this.toolStripSeparator3,
            this.toolStripButton1,
            this.toolStripSeparator5,
            this.m_toolbar_refresh});
            this.m_toolbar.Name = "m_toolbar";
            // 
            // m_toolbar_save_config
            // 
            resources.ApplyResources(this.m_toolbar_save_config, "m_toolbar_save_config");
            this.m_toolbar_save_config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolbar_save_config.Name = "m_toolbar_save_config";
            this.m_toolbar_save_config.Click += new System.EventHandler(this.OnSaveConfiguration);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // m_toolbar_save_config_as
            // 
            resources.ApplyResources(this.m_toolbar_save_config_as, "m_toolbar_save_config_as");
            this.m_toolbar_save_config_as.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolbar_save_config_as.Name = "m_toolbar_save_config_as";
            this.m_toolbar_save_config_as.Click += new System.EventHandler(this.OnSaveAsConfiguration);
            // 
            // m_toolbar_import_config
            // 
            resources.ApplyResources(this.m_toolbar_import_config, "m_toolbar_import_config");
            this.m_toolbar_import_config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolbar_import_config.Name = "m_toolbar_import_config";
            this.m_toolbar_import_config.Click += new System.EventHandler(this.OnImportConfiguration);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = Resources.adsnr;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.OnAdsnr);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // m_toolbar_refresh
            // 
            resources.ApplyResources(this.m_toolbar_refresh, "m_toolbar_refresh");
            this.m_toolbar_refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolbar_refresh.Name = "m_toolbar_refresh";
            this.m_toolbar_refresh.Click += new System.EventHandler(this.OnRefresh);
            // 
            // m_main_panel
            // 
            resources.ApplyResources(this.m_main_panel, "m_main_panel");
            this.m_main_panel.Controls.Add(this.m_main_splitter);
            this.m_main_panel.Name = "m_main_panel";
            // 
            // MainDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_main_panel);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_status_line);
            this.Controls.Add(this.m_menu);
            this.MainMenuStrip = this.m_menu;
            this.Name = "MainDialog";
            this.m_main_splitter.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_main_splitter)).EndInit();
            this.m_main_splitter.ResumeLayout(false);
            this.m_menu.ResumeLayout(false);
            this.m_menu.PerformLayout();
            this.m_status_line.ResumeLayout(false);
            this.m_status_line.PerformLayout();
            this.m_toolbar.ResumeLayout(false);
            this.m_toolbar.PerformLayout();
            this.m_main_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
