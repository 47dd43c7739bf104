/*
 * Edits a single directory list entry that is stored as XML inside the main configuration's plugin
 * item, looked up by its guid. The constructor fills the controls from the stored entry through
 * FillConfiguration and FillParameters, then sets which controls are enabled. Apply and OK write
 * every control back through SaveConfig. Nearly every change handler ends in SetModified, which
 * enables Apply; ResetModified disables it again, so it must run after any code that sets control
 * values. Schedule rows and filter criteria live only in the two list views until they are saved,
 * and the sort arrows on the schedule list header are drawn with raw Win32 header messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
  public partial class ADListConfiguration : Form
  {
    #region DllImports for ListView column sort arrow
    /// <summary>
    /// Untyped SendMessage, used here only to ask the list view for the handle of its header
    /// control.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Same user32 entry point, but it marshals an HDITEM by reference so the header can fill in or
    /// read back an item's format bits.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    static extern IntPtr SendMessageITEM(IntPtr Handle, Int32 msg, IntPtr wParam, ref HDITEM lParam);

    /// <summary>
    /// Field order and types follow the Win32 header item layout, because the struct is marshalled
    /// straight into HDM_GETITEM and HDM_SETITEM calls; reordering fields would corrupt those
    /// calls.
    /// </summary>
    private struct HDITEM
    {
      public Int32 mask;
      public Int32 cxy;
      [MarshalAs(UnmanagedType.LPTStr)]
      public String pszText;
      public IntPtr hbm;
      public Int32 cchTextMax;
      public Int32 fmt;
      public Int32 lParam;
      public Int32 iImage;
      public Int32 iOrder;
    }

    /// <summary>
    /// The mask tells the header that only fmt is read or written, so the other fields are ignored
    /// by both messages.
    /// </summary>
    private const int HDI_FORMAT = 4;
    private const int HDF_LEFT = 0;
    private const int HDF_STRING = 16384;
    /// <summary>
    /// SORTUP and SORTDOWN are separate bits in fmt; OnColumnClick clears one before setting the
    /// other so that only one arrow shows.
    /// </summary>
    private const int HDF_SORTUP = 1024;
    private const int HDF_SORTDOWN = 512;
    private const int LVM_GETHEADER = 4127;
    private const int HDM_GETITEM = 4619;
    private const int HDM_SETITEM = 4620;
    #endregion

    #region Private members
    /// <summary>
    /// One image list is shared by the schedule list and the filter list, with box, schedule and
    /// find images at indexes 0, 1 and 2.
    /// </summary>
    private ImageList m_ilist = null;
    /// <summary>
    /// Decides whether SaveConfig appends a new entry or updates the one matching m_guid; after the
    /// first successful save in Add mode it is switched to Edit.
    /// </summary>
    private MSADListConfigurationType m_type = MSADListConfigurationType.MSADListConfigurationTypeAdd;
    /// <summary>
    /// Stays empty if the constructor gets a type other than Add or Edit, and in that case
    /// SaveConfig writes nothing.
    /// </summary>
    private string m_guid = "";
    private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();
    /// <summary>
    /// Index of the column whose header currently shows a sort arrow; -1 means no column has been
    /// clicked yet.
    /// </summary>
    private int m_col = -1;
    private ToolTip m_tooltip = new ToolTip();
    /// <summary>
    /// Placeholder that the password box shows instead of the real password, which is kept only in
    /// m_passw.
    /// </summary>
    private const string DEFAULT_PASSW = "#########################";
    /// <summary>
    /// Holds the real password; it is what gets saved and passed to the browse and filter dialogs,
    /// never the text of the password box.
    /// </summary>
    private string m_passw = "";
    #endregion

    #region Constructor
    /// <summary>
    /// Guid is the entry to load in Edit mode; in Add mode a fresh id is generated instead, but
    /// FillConfiguration still gets the argument that was passed in.
    /// </summary>
    public ADListConfiguration(MSADListConfigurationType Type, string Guid)
    {
      // Must run first, since every line below uses controls that InitializeComponent creates.
      InitializeComponent();

      //---Set caption---
      this.Text = GetResourceString("ids_edit_ads");
      // Edit mode keeps the caller's guid; Add mode makes a new one and a default name. Setting
      // m_name.Text fires OnDescriptionChange, which calls SetModified.
      if (Type == MSADListConfigurationType.MSADListConfigurationTypeEdit)
      {
        this.Icon = BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.icon_edit;
				m_guid = Guid;
      }
      else if (Type == MSADListConfigurationType.MSADListConfigurationTypeAdd)
      {
        m_guid = CreateListId();
        this.Text = GetResourceString("ids_add_ads");
        //---Set default name---
        m_name.Text = GetResourceString("ids_new_ads");
      }
      // Kept after the branches, so any value passed in is stored, even one that neither branch
      // handles.
      m_type = Type;

      //---Create imagelist to display schedule items and filter criteria---
      m_ilist = new ImageList();
      m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.box);
      m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.schedule);
      m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.find);

      //---Attach imagelist and new sorter to controls---
      m_schedule_list.SmallImageList = m_ilist;
      // Only the schedule list gets the column sorter; the filter list keeps insertion order.
      m_schedule_list.ListViewItemSorter = m_lvwColumnSorter;
      m_filter_list.SmallImageList = m_ilist;

      //---Set checkbox defaults---
      m_dc_1.Checked = true;
      // These defaults only matter when no stored entry is found; FillParameters overwrites them
      // otherwise.
      m_cred_1.Checked = true;
      // Shows the mask right away, so an empty box never hints that no password is set.
      m_password.Text = DEFAULT_PASSW;

      //---Fill controls with values taken from configuration---
      FillConfiguration(Guid);

      //---Set control statuses---
      OnChangeOption(this, new EventArgs());
      // These calls set the enabled state of dependent controls from the values just loaded.
      // OnChangeOption also calls SetModified, which is why ResetModified comes last.
      OnSelectedFilterChange(this, new EventArgs());
      // Called on its own as well, so the open-folder buttons also reflect the text of the path
      // boxes.
      CheckDirButtons();

      //---Reset Modified flag---
      ResetModified();
    }
    #endregion

    #region Dialog operations
    /// <summary>
    /// Fill parameters with configuration for given guid
    /// </summary>
    /// <param name="Guid"></param>
    private void FillConfiguration(string Guid)
    {
      // Reloads the main configuration from its store each time, rather than using any cached
      // copy.
      MainConfigurationData cfg = new MainConfigurationData();
      cfg.Load();

      // If there is no plugin item yet, the dialog keeps the constructor defaults.
      ConfigPluginItem plugin = cfg.GetPluginItem(SourceMSAD.PLUGIN_NAME_MSAD);
      if (plugin == null)
        return;

      // The plugin's XmlData is parsed into entries. Only the first entry whose Guid matches is
      // loaded, and if none matches nothing is filled.
      foreach (MSADListItemConfig item in new MSADListItemConfigCollection(plugin.XmlData))
      {
        if (item.Guid == Guid)
        {
          // The return stops the search after the first match.
          FillParameters(item);
          return;
        }
      }
    }

    /// <summary>
    /// Fill parameters
    /// </summary>
    /// <param name="ItemReference">MSAD list configuration item</param>
    private void FillParameters(MSADListItemConfig ItemReference)
    {
      //---General---
      m_name.Text = ItemReference.ConfigName;
      // RootPath is assigned twice in this block; both lines store the same value.
      m_source_root.Text = ItemReference.RootPath;
      // The two radio buttons are set from one flag, so exactly one of them is checked after
      // loading.
      m_dc_2.Checked = ItemReference.SpecificDC;
      m_dc_1.Checked = !ItemReference.SpecificDC;
      m_dc.Text = ItemReference.Dc;
      m_source_root.Text = ItemReference.RootPath;
      m_use_gc.Checked = ItemReference.UseGc;
      // m_cred_1 means "use these credentials". It is the one that enables the username and
      // password fields in OnChangeOption.
      m_cred_1.Checked = ItemReference.UseCredentials;
      m_cred_2.Checked = !ItemReference.UseCredentials;
      m_username.Text = ItemReference.Username;
      // The stored password goes only into m_passw; the box gets the mask.
      m_password.Text = DEFAULT_PASSW;
      m_passw = ItemReference.Password;
      m_description.Text = ItemReference.Description;
      m_signed.Checked = ItemReference.UseSigning;
      m_sealed.Checked = ItemReference.UseSealing;
      m_ssl.Checked = ItemReference.UseSSL;

      //---Destination---
      m_destination_dir.Text = ItemReference.DestinationPath;
      m_lst_dir.Text = ItemReference.LST_DestinationPath;
      m_logfile_dir.Text = ItemReference.LogfilePath;
      m_description.Text = ItemReference.Description;
      m_add_to_existing.Checked = ItemReference.AddItemToExistingDestination;
      m_delete_after_transfer.Checked = ItemReference.DeleteDestinationAfterTransfer;
      m_delete_lst.Checked = ItemReference.DeleteLSTAfterTransfer;
      m_backup_lst.Checked = ItemReference.BackupLST;
      m_enable_log.Checked = ItemReference.EnableLog;
      m_max_log_enable.Checked = ItemReference.EnableLogfileMaximum;
      m_rename_log_overflow.Checked = ItemReference.EnableLogfileOverflowRenaming;
      // NumericUpDown throws ArgumentOutOfRangeException if the stored size is outside its 1 to
      // 1000 range, so a stored 0 stops loading at this line.
      m_max_log_size.Value = ItemReference.MaximumLogfileSize;

      //---Schedule items---
      foreach (string schedule_id in ItemReference.ScheduleItems)
      {
        // Each id is looked up again in the main configuration. Ids with no matching schedule item
        // add no row.
        AddSchedulePlan(schedule_id);
      }

      //---Filter criteria---
      foreach (MSADFilterCriterion Crit in ItemReference.SearchCriteria)
      {
        // The list view item wraps the criterion, and GetCurrentConfig and SaveConfig read it back
        // from its Content.
        MSADFilterCriterionListViewItem LI = new MSADFilterCriterionListViewItem(Crit);
        m_filter_list.Items.Add(LI);
      }
    }

    /// <summary>
    /// Open explorer window for folder or select file
    /// </summary>
    /// <param name="Path"></param>
    /// <param name="OnlyFolder"></param>
    private void ShowFolder(string Path, bool OnlyFolder)
    {
      // Folder mode opens explorer on the quoted path. File mode passes /select so explorer opens
      // the parent folder and highlights the file, e.g. /select,"C:\out\a.lst".
      if (OnlyFolder == true)
        System.Diagnostics.Process.Start("explorer.exe", string.Format("\"{0}\"", Path));
      else
        System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", Path));
    }
    #endregion

    #region Helper functions
    /// <summary>
    /// Reset Modified status
    /// </summary>
    private void ResetModified()
    {
      // Only Apply is disabled; OK keeps whatever state it has.
      m_apply.Enabled = false;
    }

    /// <summary>
    /// Set Modified status
    /// </summary>
    private void SetModified()
    {
      // Called after any edit. It does not check whether the value really differs from the stored
      // one.
      m_ok.Enabled = true;
      m_apply.Enabled = true;
    }

    /// <summary>
    /// Create key for new item
    /// </summary>
    /// <returns></returns>
    private string CreateListId()
    {
      // Produces a new GUID string in the default hyphenated format, used as the key for list
      // entries.
      Guid newId = Guid.NewGuid();
      return newId.ToString();
    }

    /// <summary>
    /// Get resource string
    /// </summary>
    /// <param name="str">Resource Id</param>
    /// <returns>Resource text</returns>
    private string GetResourceString(string str)
    {
      // Two managers are tried in turn: the satellite resources, then the project's own resources.
      ResourceManager rm = new ResourceManager("BrareMex.DirectoryService.Configuration.MSAD.Satellite_Resources.Resources", GetType().Assembly);
      ResourceManager my_rm = BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.ResourceManager;
      // GetString returns null for an unknown key rather than throwing. The fallback therefore
      // only runs when the lookup itself throws, for example when the named resource set cannot be
      // found.
      try
      {
        return rm.GetString(str);
      }
      catch
      {
        try
        {
          return my_rm.GetString(str);
        }
        catch
        {
          // Returned only if both managers throw.
          return "<?>";
        }
      }
    }
    #endregion

    #region Schedule functions
    /// <summary>
    /// Add schedule selection item
    /// </summary>    
    private void OnAddSchdedule(object sender, EventArgs e)
    {
      // The selector lists schedule items chosen by the user, and each selected id is added at
      // most once.
      ScheduleSelector Dlg = new ScheduleSelector();
      if (Dlg.ShowDialog() == DialogResult.OK)
      {
        //---Add schedule items but check that the item isn't present yet---
        foreach (string id in Dlg.GetSelectedItems())
        {
          // This skips ids that are already listed, so picking the same schedule twice adds one
          // row.
          if (ItemIsStillPresent(id) == false)
          {
            AddSchedulePlan(id);
            // SetModified runs only when at least one row is really added.
            SetModified();
          }
        }
      }
    }

    /// <summary>
    /// Add schedule plan
    /// </summary>
    /// <param name="id">Id of schedule configuration item</param>
    private void AddSchedulePlan(string id)
    {
      // Loads the configuration once per call. When several ids are added, the configuration is
      // read once for each of them.
      MainConfigurationData cfg = new MainConfigurationData();
      cfg.Load();

      // The loop does not stop at the first match, so every schedule item with this id gets a row.
      foreach (ConfigScheduleItem schedule_item in cfg.ScheduleItems)
      {
        if (schedule_item.ScheduleId == id)
        {
          //---Add selected item to listview---
          ScheduleItem Sched = new ScheduleItem();
          // Copies the stored fields into a ScheduleItem, a list view item, so the row shows its
          // data and can be sorted by column.
          Sched.ScheduleType = schedule_item.ScheduleType;
          Sched.ScheduleId = schedule_item.ScheduleId;
          Sched.MinuteInterval = schedule_item.MinuteInterval;
          Sched.ScheduleTime = schedule_item.Time;
          Sched.Description = schedule_item.Description;
          Sched.Displayname = schedule_item.DisplayName;
          // Any nonzero Enable value counts as enabled; only 0 counts as disabled.
          Sched.ScheduleEnabled = (schedule_item.Enable == 0) ? false : true;
          Sched.WeekDay = schedule_item.WeekDay;
          m_schedule_list.Items.Add(Sched);
        }
      }
    }

    /// <summary>
    /// Check if item is still present in schedule list
    /// </summary>
    /// <param name="id">ID to look for</param>
    /// <returns>TRUE if it's still present, false otherwise</returns>
    private bool ItemIsStillPresent(string id)
    {
      // Every row in the schedule list is cast to ScheduleItem, so only ScheduleItem rows may be
      // added to this list.
      foreach (object objItem in m_schedule_list.Items)
      {
        if (((ScheduleItem)objItem).ScheduleId == id)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Hides the tooltip when the cursor is not over a schedule row.
    /// </summary>
    private void OnMouseHover(object sender, EventArgs e)
    {
      // The screen position of the mouse is converted to list coordinates before the hit test.
      ScheduleItem Sched = (ScheduleItem)m_schedule_list.GetItemAt(m_schedule_list.PointToClient(Control.MousePosition).X, m_schedule_list.PointToClient(Control.MousePosition).Y);
      if (Sched == null)
      {
        m_tooltip.Hide(m_schedule_list);
        return;
      }
    }

    /// <summary>
    /// Wired to ItemMouseHover on the schedule list; it sets the tooltip's icon, title and delays
    /// when a row is under the cursor.
    /// </summary>
    private void OnListItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
    {
      // Hit-tests the current mouse position instead of using e.Item.
      ScheduleItem Sched = (ScheduleItem)m_schedule_list.GetItemAt(m_schedule_list.PointToClient(Control.MousePosition).X, m_schedule_list.PointToClient(Control.MousePosition).Y);
      if (Sched != null)
      {
        m_tooltip.ToolTipIcon = ToolTipIcon.Info;
        m_tooltip.ToolTipTitle = GetResourceString("ids_schedule_item");
        m_tooltip.UseFading = true;
        m_tooltip.AutomaticDelay = 500;
        m_tooltip.ReshowDelay = 500;
        Point pt = Control.MousePosition;
        pt.X += 10;
        m_tooltip.SetToolTip(m_schedule_list, "");
      }
      else
      {
        m_tooltip.Hide(m_schedule_list);
      }
    }

    /// <summary>
    /// Hides the schedule tooltip when the mouse leaves.
    /// </summary>
    private void OnMouseLeave(object sender, EventArgs e)
    {
      m_tooltip.Hide(m_schedule_list);
    }

    /// <summary>
    /// Remove an existing schedule item
    /// </summary>
    private void OnRemoveSchedule(object sender, EventArgs e)
    {
      // Any exception here is swallowed, so a failed removal leaves the list as it was and reports
      // nothing.
      try
      {
        //---The Itemcollection doesn't enumerate very well, so we copy the collection here---
        ScheduleItem[] ScheduleItems = new ScheduleItem[m_schedule_list.SelectedItems.Count];
        // The selection is copied first because removing an item also removes it from
        // SelectedItems, which would change the collection while it is being enumerated.
        m_schedule_list.SelectedItems.CopyTo(ScheduleItems, 0);
        foreach (ScheduleItem Item in ScheduleItems)
          m_schedule_list.Items.Remove(Item);
        // Runs even when nothing was selected.
        SetModified();
      }
      catch
      {
        //Do nothing
      }
    }
    #endregion

    #region General 
    /// <summary>
    /// Check if controls are enabled or disabled and toggle enabled statuses for the corresponding
    /// path textboxes, buttons etc.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelChange(object sender, EventArgs e)
    {
      // Wired to TextChanged of the three path boxes, so the open-folder buttons follow each
      // keystroke.
      CheckDirButtons();
      SetModified();
    }

    /// <summary>
    /// Check dir buttons
    /// </summary>
    private void CheckDirButtons()
    {
      // Enabled only when the destination box has text. The box is not checked for a valid path
      // here.
      m_open_dest_dir.Enabled = (m_destination_dir.Text != "");
      // The log and backup buttons are only updated when their feature is checked. Otherwise they
      // keep the disabled state that OnChangeOption gave them.
      if (m_enable_log.Checked == true)
        m_open_log_dir.Enabled = (m_logfile_dir.Text != "");
      if (m_backup_lst.Checked == true)
        m_open_backup_dir.Enabled = (m_lst_dir.Text != "");
    }


    /// <summary>
    /// Shared handler for most checkboxes, radio buttons and the root path box; it recomputes every
    /// dependent enabled state each time.
    /// </summary>
    private void OnChangeOption(object sender, EventArgs e)
    {
      //---Check various checkboxes, enable/disable corresponding edits etc.---
      m_browse_backup.Enabled = m_lst_dir.Enabled = m_open_backup_dir.Enabled = m_backup_lst.Checked;
      // Same pattern for logging: all three log controls follow m_enable_log.
      m_browse_log.Enabled = m_logfile_dir.Enabled = m_open_log_dir.Enabled = m_enable_log.Checked;
      // Username, password and their labels and browse button are enabled only while m_cred_1 is
      // checked.
      m_label_username.Enabled = m_username.Enabled = m_label_password.Enabled = m_password.Enabled = m_browse_username.Enabled = m_cred_1.Checked;
      // The DC name box and its browse button are enabled only for a specific DC, that is when
      // m_dc_2 is checked.
      m_label_dc_fqdn.Enabled = m_dc.Enabled = m_browse_dc.Enabled = m_dc_2.Checked;

      //---Check + Toggle max logfile size option---
      CheckDirButtons();
      // The max-size checkbox can only be changed while logging is on.
      m_max_log_enable.Enabled = m_enable_log.Checked;
      // The size box and MB label follow the max-size checkbox's Checked state.
      m_label_mb.Enabled = m_max_log_size.Enabled = m_max_log_enable.Checked;
      // Because m_max_log_enable.Enabled was just set from m_enable_log.Checked, this works out to
      // m_enable_log.Checked alone.
      m_rename_log_overflow.Enabled = ((m_max_log_enable.Enabled == true) && (m_enable_log.Checked == true));

      // Also runs during construction, which is why the constructor calls ResetModified
      // afterwards.
      SetModified();
    }


    /// <summary>
    /// Description changed
    /// </summary>
    private void OnDescriptionChange(object sender, EventArgs e)
    {
      // Wired to both the name and description boxes.
      SetModified();
    }

    /// <summary>
    /// Close dialog, saving changes
    /// </summary>    
    private void OnOK(object sender, EventArgs e)
    {
      // Saves first, then closes with OK even if SaveConfig returned early without writing.
      OnApply(sender, e);
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Discard changes
    /// </summary>    
    private void OnCancel(object sender, EventArgs e)
    {
      // Closes without saving; changes already written by Apply stay saved.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Save changes
    /// </summary>    
    private void OnApply(object sender, EventArgs e)
    {
      // ResetModified runs even when SaveConfig returned early because the guid was empty or not
      // found.
      SaveConfig();
      ResetModified();
    }

    /// <summary>
    /// Builds an entry from the unsaved controls, using the same mapping as SaveConfig but without
    /// assigning a Guid. The transfer actions use it so they work on the current screen state.
    /// </summary>
    private MSADListItemConfig GetCurrentConfig()
    {
      // A new object each call, so the stored configuration is not touched.
      MSADListItemConfig CurConfig = new MSADListItemConfig();

      //---General---
      CurConfig.ConfigName = m_name.Text;
      // RootPath is assigned twice here as well; both lines store the same value.
      CurConfig.RootPath = m_source_root.Text;
      CurConfig.SpecificDC = m_dc_2.Checked;
      CurConfig.Dc = m_dc.Text;
      CurConfig.RootPath = m_source_root.Text;
      CurConfig.UseGc = m_use_gc.Checked;

      // m_cred_1 maps to UseCredentials, the reverse of how FillParameters sets the two radio
      // buttons.
      CurConfig.UseCredentials = m_cred_1.Checked;
      CurConfig.Username = m_username.Text;
      // Takes the held password, not the masked text box.
      CurConfig.Password = m_passw;
      CurConfig.Description = m_description.Text;
      CurConfig.UseSealing = m_sealed.Checked;
      CurConfig.UseSigning = m_signed.Checked;
      CurConfig.UseSSL = m_ssl.Checked;

      //---Destination---
      CurConfig.DestinationPath = m_destination_dir.Text;
      CurConfig.LST_DestinationPath = m_lst_dir.Text;
      CurConfig.LogfilePath = m_logfile_dir.Text;
      // Description is assigned twice; both lines store the same value.
      CurConfig.Description = m_description.Text;
      CurConfig.DeleteDestinationAfterTransfer = m_delete_after_transfer.Checked;
      CurConfig.DeleteLSTAfterTransfer = m_delete_lst.Checked;
      CurConfig.BackupLST = m_backup_lst.Checked;
      CurConfig.EnableLog = m_enable_log.Checked;
      CurConfig.EnableLogfileMaximum = m_max_log_enable.Checked;
      // The NumericUpDown value is a decimal, so it is converted to int. Its range keeps the
      // result between 1 and 1000.
      CurConfig.MaximumLogfileSize = Convert.ToInt32(m_max_log_size.Value);
      CurConfig.EnableLogfileOverflowRenaming = m_rename_log_overflow.Checked;
      // AddItemToExistingDestination comes from the matching checkbox, as it does in SaveConfig.
      CurConfig.AddItemToExistingDestination = m_add_to_existing.Checked;

      //---Schedule items---
      CurConfig.ScheduleItems.Clear();
      // Rows are saved in their current display order, which the column sort may have changed.
      foreach (ScheduleItem Item in m_schedule_list.Items)
      {
        // Only the schedule id is kept; the other fields shown in the row are not part of the
        // configuration entry.
        CurConfig.ScheduleItems.Add(Item.ScheduleId);
      }

      //---Filter criteria---
      CurConfig.SearchCriteria.Clear();
      // Each row is cast to MSADFilterCriterionListViewItem, the type FillParameters and the add
      // dialog put there.
      foreach (MSADFilterCriterionListViewItem LI in m_filter_list.Items)
      {
        // The criterion objects are added as they are held by the list view items.
        CurConfig.SearchCriteria.Add(LI.Content);
      }

      //---Return configuration---
      return CurConfig;
    }

    /// <summary>
    /// Save configuration
    /// </summary>
    private void SaveConfig()
    {
      // An empty guid means there is no entry to save to, so nothing is written.
      if (m_guid == "")
        return;

      //---Get main configuration data---
      MainConfigurationData cfg = new MainConfigurationData();
      // Reloads the configuration so that changes made elsewhere to other entries since the dialog
      // opened are kept.
      cfg.Load();

      //---Create empty list item---
      MSADListItemConfig list_item = new MSADListItemConfig("");

      //---Get plugin list item from configuration---
      ConfigPluginItem listitems = cfg.CreatePluginItem(SourceMSAD.PLUGIN_NAME_MSAD);
      // The collection is parsed from the plugin's XmlData, or starts empty when that is an empty
      // string.
      MSADListItemConfigCollection collection = null;
      // Ends up as the entry being edited: newly created in Add mode, or found by guid in Edit
      // mode.
      MSADListItemConfig mylist_item = null;

      //---Check if item's collection is empty and initialize if necessary---
      if (listitems.XmlData == "")
        collection = new MSADListItemConfigCollection();
      else
        collection = new MSADListItemConfigCollection(listitems.XmlData);

      // In Add mode another new guid is generated and stored in m_guid, replacing the one made in
      // the constructor.
      if (m_type == MSADListConfigurationType.MSADListConfigurationTypeAdd)
      {
        // Created with the parameterless constructor and then added to the collection, so the
        // assignments below change the object that the collection holds.
        mylist_item = new MSADListItemConfig();
        // The new id replaces the one made in the constructor.
        mylist_item.Guid = CreateListId();
        // Keeping it in m_guid lets a later Apply find this same entry once m_type has switched to
        // Edit.
        m_guid = mylist_item.Guid;
        // Appended before its fields are set; the assignments below still reach it through
        // mylist_item.
        collection.Add(mylist_item);
      }
      else
      {
        //---Get corresponding list item by Guid---
        foreach (MSADListItemConfig item in collection)
        {
          // The loop does not break, so if several entries share the guid the last one is updated.
          if (item.Guid == m_guid)
            mylist_item = item;
        }
        // An entry deleted elsewhere since the dialog opened is not recreated; the save is
        // silently skipped.
        if (mylist_item == null)
          return;
      }

      //---General---
      mylist_item.ConfigName = m_name.Text;
      // RootPath is assigned twice; both lines store the same value.
      mylist_item.RootPath = m_source_root.Text;
      mylist_item.SpecificDC = m_dc_2.Checked;
      mylist_item.Dc = m_dc.Text;
      mylist_item.RootPath = m_source_root.Text;
      mylist_item.UseGc = m_use_gc.Checked;

      // Same radio mapping as in GetCurrentConfig: m_cred_1 checked means UseCredentials.
      mylist_item.UseCredentials = m_cred_1.Checked;
      mylist_item.Username = m_username.Text;
      // Saves the held password, so the mask text never reaches the configuration.
      mylist_item.Password = m_passw;
      mylist_item.Description = m_description.Text;
      mylist_item.UseSealing = m_sealed.Checked;
      mylist_item.UseSigning = m_signed.Checked;
      mylist_item.UseSSL = m_ssl.Checked;

      //---Destination---
      mylist_item.DestinationPath = m_destination_dir.Text;
      // The three path fields are saved even when their features are turned off.
      mylist_item.LST_DestinationPath = m_lst_dir.Text;
      mylist_item.LogfilePath = m_logfile_dir.Text;
      mylist_item.Description = m_description.Text;
      mylist_item.DeleteDestinationAfterTransfer = m_delete_after_transfer.Checked;
      mylist_item.DeleteLSTAfterTransfer = m_delete_lst.Checked;
      mylist_item.BackupLST = m_backup_lst.Checked;
      mylist_item.EnableLog = m_enable_log.Checked;
      mylist_item.EnableLogfileMaximum = m_max_log_enable.Checked;
      mylist_item.EnableLogfileOverflowRenaming = m_rename_log_overflow.Checked;
      // The size is saved even when the max-size option is off.
      mylist_item.MaximumLogfileSize = Convert.ToInt32(m_max_log_size.Value);
      mylist_item.AddItemToExistingDestination = m_add_to_existing.Checked;

      //---Schedule---
      mylist_item.ScheduleItems.Clear();
      // Schedule ids are written in the list's current order.
      foreach (ScheduleItem Item in m_schedule_list.Items)
      {
        mylist_item.ScheduleItems.Add(Item.ScheduleId);
      }

      //---Filter---
      mylist_item.SearchCriteria.Clear();
      // Criteria keep the filter list's order.
      foreach (MSADFilterCriterionListViewItem LI in m_filter_list.Items)
      {
        mylist_item.SearchCriteria.Add(LI.Content);
      }

      //---Encode XML---
      mylist_item.EncodeXml();

      //---Save configuration to plugin list items---
      listitems.XmlData = collection.GetXmlData();

      //---Save main configuration---
      cfg.Save();

      // After the first save of a new entry, later Apply clicks update it instead of adding
      // another copy.
      if (m_type == MSADListConfigurationType.MSADListConfigurationTypeAdd)
        m_type = MSADListConfigurationType.MSADListConfigurationTypeEdit;
    }
    #endregion

    #region General Listview column sorter
    /// <summary>
    /// This event handler implements sorting the list by the selected column.
    /// </summary>        
    private void OnColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Keeps the previous arrow column so its arrow can be cleared below.
      int oldcol = m_col;
      // Handle of the list view's header control, returned by LVM_GETHEADER.
      IntPtr Header;
      IntPtr Column;
      IntPtr OldColumn;
      HDITEM HeaderItem;

      //---Set new column---
      m_col = e.Column;

      //---Get list view header handle---
      Header = SendMessage(m_schedule_list.Handle, (UInt32)LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

      //---Get handle for new and old column---
      Column = new IntPtr(m_col);
      // Column indexes are passed as IntPtr because the header messages take the item index in
      // wParam.
      OldColumn = new IntPtr(oldcol);
      // Clicking the current sort column flips its order; clicking any other column makes it the
      // sort column in ascending order.
      if (e.Column == m_lvwColumnSorter.SortColumn)
      {
        //---Reverse the current sort direction for this column---
        if (m_lvwColumnSorter.Order == SortOrder.Ascending)
        {
          // Ascending becomes descending on the second click of the same column.
          m_lvwColumnSorter.Order = SortOrder.Descending;
        }
        else
        {
          // Any other order, including none, becomes ascending.
          m_lvwColumnSorter.Order = SortOrder.Ascending;
        }
      }
      else
      {
        //---Set the column number that is to be sorted; default to ascending---
        m_lvwColumnSorter.SortColumn = e.Column;
        // A newly chosen column always starts ascending.
        m_lvwColumnSorter.Order = SortOrder.Ascending;
      }

      //---Reset header column if necessary---
      if (m_col != oldcol)
      {
        //---Get according header entry---
        HeaderItem = new HDITEM();
        // Reads only the format bits of the previous column, so the other header fields stay as
        // they are.
        HeaderItem.mask = HDI_FORMAT;
        // Reads the old column's format before clearing both arrow bits and writing it back.
        SendMessageITEM(Header, HDM_GETITEM, OldColumn, ref HeaderItem);

        //---Delete sorting attributes---
        HeaderItem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);

        //---Set the column header---
        SendMessageITEM(Header, HDM_SETITEM, OldColumn, ref HeaderItem);
      }

      //---Get according header entry---
      HeaderItem = new HDITEM();
      // Reads only the format bits of the clicked column.
      HeaderItem.mask = HDI_FORMAT;
      // Reads the current format first so that bits other than the sort arrows are kept.
      SendMessageITEM(Header, HDM_GETITEM, Column, ref HeaderItem);

      //---Set correct sorting attributes---
      if (m_lvwColumnSorter.Order == SortOrder.Ascending)
      {
        // Example: a column showing a down arrow that switches to ascending loses the SORTDOWN bit
        // (512) and gains SORTUP (1024).
        HeaderItem.fmt &= ~HDF_SORTDOWN;
        HeaderItem.fmt |= HDF_SORTUP;
      }
      else
      {
        // The reverse for descending, so only one arrow bit is set at a time.
        HeaderItem.fmt &= ~HDF_SORTUP;
        HeaderItem.fmt |= HDF_SORTDOWN;
      }

      //---Set the column header---
      SendMessageITEM(Header, HDM_SETITEM, Column, ref HeaderItem);

      //---Set old column---
      m_col = e.Column;

      //---Perform the sort with the new sort options---
      m_schedule_list.ListViewItemSorter = m_lvwColumnSorter;
      // Sorts with the updated comparer. Re-assigning ListViewItemSorter first makes the list use
      // the new column and order.
      m_schedule_list.Sort();

      //---Force a redraw after manual sorting---
      m_schedule_list.Invalidate();
    }
    #endregion

    #region Browsing folders and files
    /// <summary>
    /// Button click handler to browse for a file or directory
    /// </summary>    
    private void OnBrowse(object sender, EventArgs e)
    {
      // Only the three file cases fall through to the shared file dialog at the end; the username,
      // root and unknown senders return early.
      string Title = "";
      string FilterSpec = "";
      TextBox TxtBox = null;
      // The dialog is created for every sender, though only the file cases use it.
      OpenFileDialog FileDlg = new OpenFileDialog();

      // For file browsing, CheckFileExists is turned off, so the user may name a file that does
      // not exist yet.
      if (sender == m_browse_destination)
      {
        Title = GetResourceString("ids_browse_destination");
        FilterSpec = GetResourceString("ids_destination_filter");
        TxtBox = m_destination_dir;
        FileDlg.CheckFileExists = false;
      }
      else if (sender == m_browse_log)
      {
        Title = GetResourceString("ids_browse_log");
        FilterSpec = GetResourceString("ids_log_filter");
        TxtBox = m_logfile_dir;
        FileDlg.CheckFileExists = false;
      }
      else if (sender == m_browse_backup)
      {
        Title = GetResourceString("ids_browse_lst");
        FilterSpec = GetResourceString("ids_lst_filter");
        TxtBox = m_lst_dir;
        FileDlg.CheckFileExists = false;
      }
      else if (sender == m_browse_username)
      {
        // The username picker allows users and well-known principals; other object types are not
        // allowed.
        DirectoryObjectPickerDialog dlg = new DirectoryObjectPickerDialog();
        dlg.AllowedLocations = PickerLocations.All;
        dlg.AllowedObjectTypes = PickerObjectTypes.Users | PickerObjectTypes.WellKnownPrincipals;
        dlg.DefaultLocations = PickerLocations.JoinedDomain;
        dlg.DefaultObjectTypes = PickerObjectTypes.Users | PickerObjectTypes.Groups | PickerObjectTypes.Computers | PickerObjectTypes.Contacts;
        dlg.MultiSelect = false;
        dlg.TargetComputer = "";
        // The picker targets the typed DC only when "specific DC" is selected and a name is
        // entered; otherwise it uses the machine's joined domain.
        if ((m_dc_2.Checked == true) && (m_dc.Text.Length > 0))
          dlg.TargetComputer = m_dc.Text;

        try
        {
          if (dlg.ShowDialog() == DialogResult.OK)
          {
            PickerObject selected_user = dlg.SelectedObject;
            // The username is filled only from the picked object's UPN; an object without one
            // shows an error and leaves the box unchanged.
            if ((selected_user.Upn == null) || (selected_user.Upn == ""))
            {
              MessageBox.Show(GetResourceString("ids_upn_error"), GetResourceString("ids_upn_error_"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return;
            }

            m_username.Text = selected_user.Upn;
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
        
        return;
      }
      else if (sender == m_browse_root)
      {
        // The container browser returns an X.500 distinguished name, which is stripped of its LDAP
        // or GC prefix before being shown.
        DsBrowseForContainer Dlg = new DsBrowseForContainer();
        Dlg.Initialize();
        Dlg.Caption = GetResourceString("ids_browse_root");
        Dlg.Title = GetResourceString("ids_browse_root_");
        Dlg.ReturnFormat = ADS_FORMAT_ENUM.ADS_FORMAT_X500_DN;
        Dlg.UseGC = m_use_gc.Checked;
        // Starts the browser at the current root when one is entered.
        if (m_source_root.Text.Length > 0)
          Dlg.Path = m_source_root.Text;
        Dlg.Flags |= DsBrowseForContainerFlags.DSBI_ENTIREDIRECTORY | DsBrowseForContainerFlags.DSBI_RETURNOBJECTCLASS;
        // Credentials are passed only when "use credentials" is checked and a username is entered,
        // using the held password.
        if ((m_cred_1.Checked == true) && (m_username.Text.Length > 0))
        {
          Dlg.Flags |= DsBrowseForContainerFlags.DSBI_HASCREDENTIALS;
          Dlg.UserName = m_username.Text;
          Dlg.Password = m_passw;
        }
        try
        {
          if (Dlg.ShowDialog(this) == DialogResult.OK)
          {
            m_source_root.Text = GetDNWithoutPrefix(Dlg.Path);
          }
        }
        catch (Exception)
        {
          // Any failure opening or running the browser shows a generic error message rather than
          // the exception text.
          MessageBox.Show(this, GetResourceString("ids_source_dialog_error"),
            GetResourceString("ids_error_caption"),
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return;
      }
      else
      {
        // Senders not handled above do nothing.
        return;
      }

      //---Configure file dialog---
      FileDlg.Filter = FilterSpec;
      FileDlg.Title = Title;
      FileDlg.Multiselect = false;

      //---Open file dialog---
      if (FileDlg.ShowDialog(this) == DialogResult.OK)
      {
        // TxtBox is always set when control reaches here, since only the three file branches fall
        // through.
        TxtBox.Text = FileDlg.FileName;
      }
    }

    /// <summary>
    /// Remove prefix from Distinguished name
    /// </summary>
    /// <param name="DN"></param>
    /// <returns></returns>
    private string GetDNWithoutPrefix(string DN)
    {
      if (DN.Contains("LDAP:"))
        return DN.Substring(7);
      if (DN.Contains("GC:"))
        return DN.Substring(5);
      return DN;
    }

    /// <summary>
    /// Add prefix to Distinguished name
    /// </summary>
    /// <param name="DN"></param>
    /// <returns></returns>
    private string GetDNWithPrefix(string DN)
    {
      // The prefix is chosen by the Global Catalog checkbox at the time of the call.
      string prefix = "LDAP://";
      if (m_use_gc.Checked == true)
        prefix = "GC://";

      if (DN.Contains("LDAP:"))
        return prefix + DN.Substring(7);
      if (DN.Contains("GC:"))
        return prefix + DN.Substring(5);
      return DN;
    }
    #endregion

    #region Show directories
    /// <summary>
    /// Open file's directory view
    /// </summary>
    private void OnOpenDir(object sender, EventArgs e)
    {
      // The sender picks which path box to read; any other sender or an empty path does nothing.
      string Path = "";

      //---Get Path to open---
      if (sender == m_open_dest_dir)
        Path = m_destination_dir.Text;
      else if (sender == m_open_log_dir)
        Path = m_logfile_dir.Text;
      else if (sender == m_open_backup_dir)
        Path = m_lst_dir.Text;
      else
        return;

      if (Path == "")
        return;

      // The path is treated as a file path. For a root such as "C:\", Directory is null, so the
      // path itself is used as the folder.
      System.IO.FileInfo Info = new System.IO.FileInfo(Path);
      string DirPath = "";
      if (Info.Directory == null)
        DirPath = Path;
      else
        DirPath = Info.Directory.FullName;
      // Used to check whether the folder exists when the file itself does not.
      System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(DirPath);

      //---Open path if it exists---
      if (Info.Exists == true && DirPath != "")
      {
        //---Process file---
        ShowFolder(Path, false);
      }
      else if (Dir.Exists == true && DirPath != "")
      {
        //---Process directory---
        ShowFolder(DirPath, true);
      }
    }
    #endregion

    #region Filter criteria functions
    /// <summary>
    /// Add a new filter criterion
    /// </summary>
    private void OnAddFilterCriterion(object sender, EventArgs e)
    {
      // The add dialog gets the connection settings (DC text, root, GC flag, username and held
      // password) so it can query the directory with the same settings.
      ADItemConfiguration Dlg = new ADItemConfiguration(MSADListConfigurationType.MSADListConfigurationTypeAdd, m_dc.Text, m_source_root.Text, m_use_gc.Checked, m_username.Text, m_passw);
      // Only an OK result adds a row and marks the dialog modified.
      if (Dlg.ShowDialog() == DialogResult.OK)
      {
        MSADFilterCriterionListViewItem ItemCriterion = new MSADFilterCriterionListViewItem(Dlg.Content);
        m_filter_list.Items.Add(ItemCriterion);
        SetModified();
      }
    }

    /// <summary>
    /// A double click opens the same editor as the Edit button.
    /// </summary>
    private void OnCriterionDblClick(object sender, EventArgs e)
    {
      // Forwards the event to OnEditFilterCriterion, which edits the selected criterion.
      OnEditFilterCriterion(sender, e);
    }

    /// <summary>
    /// Edit existing filter criterion item
    /// </summary>
    private void OnEditFilterCriterion(object sender, EventArgs e)
    {
      // With no selection, SelectedItems[0] throws and the catch turns the click into a no-op.
      try
      {
        // Only the first selected row is edited when several are selected.
        MSADFilterCriterionListViewItem Item = (MSADFilterCriterionListViewItem)m_filter_list.SelectedItems[0];
        // The edit dialog gets the same connection settings as the add dialog.
        ADItemConfiguration Dlg = new ADItemConfiguration(MSADListConfigurationType.MSADListConfigurationTypeEdit, m_dc.Text, m_source_root.Text, m_use_gc.Checked, m_username.Text, m_passw);
        // The dialog starts from the criterion's current content.
        Dlg.Content = Item.Content;
        if (Dlg.ShowDialog() == DialogResult.OK)
        {
          // The edited content replaces the row's content only when the dialog returns OK.
          Item.Content = Dlg.Content;
          SetModified();
        }
      }
      catch
      {
        //Do nothing
      }
    }

    /// <summary>
    /// Delete filter criterion item
    /// </summary>
    private void OnDeleteFilterCriterion(object sender, EventArgs e)
    {
      // Any exception is swallowed; the list is left as it was.
      try
      {
        //---The Itemcollection doesn't enumerate very well, so we copy the collection here---
        MSADFilterCriterionListViewItem[] Items = new MSADFilterCriterionListViewItem[m_filter_list.SelectedItems.Count];
        // The selection is copied first, as in OnRemoveSchedule, because removing items changes
        // SelectedItems.
        m_filter_list.SelectedItems.CopyTo(Items, 0);
        foreach (MSADFilterCriterionListViewItem Item in Items)
          m_filter_list.Items.Remove(Item);
        // Runs even when nothing was selected.
        SetModified();
      }
      catch
      {
        //Do nothing
      }
    }

    /// <summary>
    /// Change filter list selection
    /// </summary>
    private void OnSelectedFilterChange(object sender, EventArgs e)
    {
      // With no criteria, Edit and both transfer actions are disabled; Remove is never toggled
      // here.
      if (m_filter_list.Items.Count == 0)
      {
        // Edit needs a criterion, so it is off when the list is empty.
        m_edit_filter.Enabled = false;
        m_transfer.Enabled = false;
        m_create_destination.Enabled = false;
        return;
      }

      // Edit needs a selection, but transfer and create only need the list to be non-empty.
      if (m_filter_list.SelectedItems.Count > 0)
        m_edit_filter.Enabled = true;
      else
        m_edit_filter.Enabled = false;
      // Enabled whenever at least one criterion exists.
      m_transfer.Enabled = true;
      m_create_destination.Enabled = true;
    }
    #endregion

    #region Transfer functions
    /// <summary>
    /// Create destination files 
    /// </summary>
    private void OnCreateDestinationFiles(object sender, EventArgs e)
    {
      // Uses the unsaved control values from GetCurrentConfig, so the output reflects what is on
      // screen even before Apply.
      DLLInformation.CreateAsciiNumberListFile(GetCurrentConfig());
    }

    /// <summary>
    /// Transfer destination files 
    /// </summary>
    private void OnTransferDestinationFiles(object sender, EventArgs e)
    {
      // Transferring requires at least one schedule row; otherwise an error is shown and nothing
      // runs.
      if (m_schedule_list.Items.Count == 0)
      {
        MessageBox.Show(GetResourceString("ids_no_schedule_items"), GetResourceString("ids_no_schedule_items_"),
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
        // Nothing is transferred without a schedule row.
        return;
      }

      //Create temp files and copy it to target directories.
      DLLInformation.TransferLstToAllBoxes(GetCurrentConfig(), true);
    }
    #endregion

    #region Access options
    /// <summary>
    /// Editing the DC name counts as a change but does not re-run OnChangeOption.
    /// </summary>
    private void OnChangeDC(object sender, EventArgs e)
    {
      SetModified();
    }

    /// <summary>
    /// Button click handler to browse for a machine
    /// </summary>    
    private void OnBrowseDC(object sender, EventArgs e)
    {
      //---Show directory object picker---
      DirectoryObjectPickerDialog dlg = new DirectoryObjectPickerDialog();
      // Only computer objects can be picked as the DC.
      dlg.AllowedLocations = PickerLocations.All;
      dlg.AllowedObjectTypes = PickerObjectTypes.Computers;
      dlg.DefaultLocations = PickerLocations.JoinedDomain;
      dlg.DefaultObjectTypes = PickerObjectTypes.Users | PickerObjectTypes.Groups | PickerObjectTypes.Computers | PickerObjectTypes.Contacts;
      dlg.MultiSelect = false;
      dlg.TargetComputer = "";
      // Like the username picker, it targets the typed DC only when a specific DC is chosen and
      // named.
      if ((m_dc_2.Checked == true) && (m_dc.Text.Length > 0))
        dlg.TargetComputer = m_dc.Text;

      //---Open directory object picker and set fields---
      try
      {
        // Exceptions from the picker are shown as their message text.
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          // The picked object's Name, not a fully qualified name, goes into the DC box.
          PickerObject selected_microsoft_server = dlg.SelectedObject;
          m_dc.Text = selected_microsoft_server.Name;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Typing a username counts as a change.
    /// </summary>
    private void OnChangeUsername(object sender, EventArgs e)
    {
      SetModified();
    }

    /// <summary>
    /// Clearing on focus means the user types a fresh password instead of editing the mask.
    /// </summary>
    private void OnEnterPassword(object sender, EventArgs e)
    {
      // The password box is emptied when it gets focus.
      m_password.Text = "";
    }

    /// <summary>
    /// Example: leaving the box empty, or still showing the mask, keeps the old m_passw; typing
    /// "abc" stores "abc". In both cases the mask is shown again.
    /// </summary>
    private void OnLeavePassword(object sender, EventArgs e)
    {
      // An empty box is treated as no change, so this box cannot set an empty password.
      if (m_password.Text != DEFAULT_PASSW && m_password.Text.Length > 0)
        m_passw = m_password.Text;
      m_password.Text = DEFAULT_PASSW;
      // Marks the dialog modified whenever the box loses focus, even if nothing was typed.
      SetModified();
    }
    #endregion

    /// <summary>
    /// Turning the max-size option on or off re-runs the shared enable logic.
    /// </summary>
    private void EnableMaxLog(object sender, EventArgs e)
    {
      OnChangeOption(sender, e);
    }

    /// <summary>
    /// A size change only re-runs the shared enable logic, which also marks the dialog modified.
    /// </summary>
    private void MaxLogSizeChanged(object sender, EventArgs e)
    {
      OnChangeOption(sender, e);
    }

    /// <summary>
    /// The rename option routes through OnChangeOption too, so toggling it marks the dialog
    /// modified.
    /// </summary>
    private void OnRenameLogfile(object sender, EventArgs e)
    {
      OnChangeOption(sender, e);
    }
  }
}
