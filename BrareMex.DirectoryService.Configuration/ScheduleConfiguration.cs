/*
 * Drives a dialog that creates or edits one schedule entry in the stored main configuration and
 * the list of hardware boxes linked to it. The constructor fills the controls from the
 * configuration through SetScheduler and FillList. Every control change goes through
 * OnChangeOption, OnTimeValueChanged, OnWeekdaySelchange or the text handlers, which refresh the
 * next-run label and enable OK and Apply. OnApply and OnOK write the controls back through
 * SaveConfig, which reloads the configuration, updates or adds the entry under m_guid and saves.
 * Column clicks sort the hardware list and draw the sort arrow in the native header through
 * SendMessage.
 */
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration
{
    public partial class ScheduleConfiguration : Form
    {
        /// <summary>
        /// Plain SendMessage with pointer arguments; used here only for LVM_GETHEADER, which
        /// returns the handle of the list view's header control.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Second binding of the same SendMessage entry point, passing an HDITEM by reference so
        /// the header control can fill or read it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Id the dialog saves under. In add mode it is a fresh GUID string; in edit mode it is the
        /// id passed in. SaveConfig does nothing while it is empty.
        /// </summary>
        private string m_guid = "";

        /// <summary>
        /// Image list for the hardware list's small icons; it holds one image.
        /// </summary>
        private ImageList m_ilist;
        /// <summary>
        /// Sorter shared by every column click; its SortColumn and Order decide whether a click
        /// flips the order or starts ascending on a new column.
        /// </summary>
        private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();
        private ToolTip m_tooltip = new ToolTip();

        /// <summary>
        /// Add or edit mode as passed to the constructor.
        /// </summary>
        private ScheduleConfigurationType m_type;

        /// <summary>
        /// Index of the column that currently shows a sort arrow; it starts at 0 and lets
        /// OnColumnClick clear the arrow on the previous column.
        /// </summary>
        private int m_col;

        /// <summary>
        /// Field order and types follow the Win32 HDITEM layout, so the header control reads and
        /// writes the right offsets. Only mask and fmt are used here.
        /// </summary>
        private struct HDITEM
        {
            public int mask;
            public int cxy;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public int lParam;
            public int iImage;
            public int iOrder;
        }

        /// <summary>
        /// Mask bit telling HDM_GETITEM and HDM_SETITEM that only the fmt field is read or written.
        /// </summary>
        private const int HDI_FORMAT = 0x0004;

        private const int HDF_LEFT = 0x0000;
        private const int HDF_STRING = 0x4000;
        /// <summary>
        /// HDF_SORTUP and HDF_SORTDOWN are the header format bits that draw the up and down sort
        /// arrows; OnColumnClick keeps at most one of them set on a column.
        /// </summary>
        private const int HDF_SORTUP = 0x0400;
        private const int HDF_SORTDOWN = 0x0200;

        /// <summary>
        /// LVM_FIRST (0x1000) plus 31.
        /// </summary>
        private const int LVM_GETHEADER = 0x1000 + 31;
        /// <summary>
        /// HDM_FIRST (0x1200) plus 11 and plus 12, the get and set item messages sent to the
        /// header.
        /// </summary>
        private const int HDM_GETITEM = 0x1200 + 11;
        private const int HDM_SETITEM = 0x1200 + 12;

        public ScheduleConfiguration(ScheduleConfigurationType Type, string Guid)
        {
            InitializeComponent();
            // The edit title is set first and is replaced by the add title in add mode; a type
            // other than edit or add keeps it and leaves m_guid empty.
            Text = GetResourceString("ids_edit_schedule");

            if (Type == ScheduleConfigurationType.ScheduleConfigurationTypeEdit)
            {
                Icon = Resources.icon_edit;
                m_guid = Guid;
            }
            else if (Type == ScheduleConfigurationType.ScheduleConfigurationTypeAdd)
            {
                // A new schedule gets a fresh id at once, so SaveConfig can store it under that id
                // on the first Apply.
                m_guid = CreateUniqueScheduleId();
                Text = GetResourceString("ids_add_schedule");
            }

            m_type = Type;

            // The Guid argument is passed, not m_guid, so in add mode an empty argument takes the
            // defaults branch of SetScheduler.
            SetScheduler(Guid);

            // The image list and the sorter are attached before FillList adds rows.
            m_ilist = new ImageList();
            m_ilist.Images.Add(Resources.box);

            m_hardware_list.SmallImageList = m_ilist;
            m_hardware_list.ListViewItemSorter = m_lvwColumnSorter;

            FillList(Guid);

            // Runs the option handler once so only the pickers of the checked schedule type are
            // visible and the next-run label is filled.
            OnChangeOption(this, new EventArgs());

            // OnChangeOption, and the radio and picker events raised while SetScheduler fills the
            // controls, all call SetModified. Disabling Apply here and OK on the next line leaves
            // the dialog unmodified until the user changes something.
            ResetModified();
            m_ok.Enabled = false;
        }

        /// <summary>
        /// Disables only Apply; OK stays enabled after the first change, so it can still close a
        /// dialog that was already applied.
        /// </summary>
        private void ResetModified()
        {
            m_apply.Enabled = false;
        }

        /// <summary>
        /// Called by every change handler; enables both OK and Apply.
        /// </summary>
        private void SetModified()
        {
            m_ok.Enabled = true;
            m_apply.Enabled = true;
        }

        private string CreateUniqueScheduleId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Fills the weekday and month-day combos, sets every picker to midnight and index 0, then
        /// loads the stored schedule for Guid. With an empty Guid it selects monthly and fills
        /// name, status and last run with defaults; otherwise it also loads description, name, last
        /// run and status. It ends by refreshing the next-run label.
        /// </summary>
        private void SetScheduler(string Guid)
        {
            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData c = new BrareMex.DirectoryService.Configuration.Common.MainConfigurationData();
            c.Load();

            string month_day = GetResourceString("ids_month_day_format");

            m_month_day.Items.Clear();
            // Adds 31 entries, so index i stands for day i + 1. For example, index 14 is the 15th,
            // formatted with ids_month_day_format.
            for (int i = 1; i < 32; i++)
            {
                m_month_day.Items.Add(String.Format(month_day, i));
            }

            m_week_weekday.Items.Clear();

            // Seven entries; CalculateNextExecution compares the selected index with DayOfWeek,
            // where Sunday is 0.
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_0"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_1"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_2"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_3"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_4"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_5"));
            m_week_weekday.Items.Add(GetResourceString("ids_weekday_6"));

            // Each picker starts at midnight on 2000-01-01, so a schedule type with no stored
            // value shows 00:00:00.
            m_month_time.Value = new DateTime(2000, 01, 01, 00, 00, 00);
            m_week_time.Value = new DateTime(2000, 01, 01, 00, 00, 00);
            m_day_time.Value = new DateTime(2000, 01, 01, 00, 00, 00);
            m_hour.Value = new DateTime(2000, 01, 01, 00, 00, 00);
            m_minute.Value = new DateTime(2000, 01, 01, 00, 00, 00);

            m_month_day.SelectedIndex = 0;
            m_week_weekday.SelectedIndex = 0;

            ConfigScheduleItem cfg;

            // This first pass uses the Guid argument; errors inside it, such as an index or time
            // the controls reject, are dropped and the defaults stay.
            if (Guid.Length > 0)
            {
                cfg = c.GetConfigScheduleItem(Guid);
                // An empty ScheduleId is treated as no stored schedule for this id, and the whole
                // tab control is then disabled.
                if (cfg.ScheduleId != "")
                {
                    try
                    {
                        switch (cfg.ScheduleType)
                        {
                            case ScheduleType.ScheduleTypeMonthly:
                                m_monthly.Checked = true;
                                m_month_time.Value = cfg.Time;
                                m_month_day.SelectedIndex = cfg.WeekDay;
                                break;

                            case ScheduleType.ScheduleTypeWeekly:
                                m_weekly.Checked = true;
                                m_week_time.Value = cfg.Time;
                                m_week_weekday.SelectedIndex = cfg.WeekDay;
                                break;

                            case ScheduleType.ScheduleTypeDaily:
                                m_dayly.Checked = true;
                                m_day_time.Value = cfg.Time;
                                break;

                            case ScheduleType.ScheduleTypeHourly:
                                m_hourly.Checked = true;
                                m_hour.Value = cfg.Time;
                                break;

                            case ScheduleType.ScheduleTypeMinute:
                                m_minute_intervall.Checked = true;
                                m_minute.Value = cfg.Time;
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    m_tab.Enabled = false;
                }
            }
            else
            {
                m_monthly.Checked = true;
            }

            // A new schedule shows default texts and skips the second load below.
            if (Guid == "")
            {
                m_name.Text = GetResourceString("ids_new_schedule_plan");
                m_status.Text = GetResourceString("ids_enabled");
                m_lasttime.Text = "---";

                UpdateNextExecution();
                return;
            }

            // The configuration is loaded again and the entry fetched by m_guid, which equals Guid
            // in edit mode. This second switch sets the same controls again and wins where the two
            // differ.
            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData cfgMain = new MainConfigurationData();
            cfgMain.Load();
            BrareMex.DirectoryService.Configuration.Common.ConfigScheduleItem cfg_schedule = cfgMain.GetConfigScheduleItem(m_guid);

            // set description
            m_description.Text = cfg_schedule.Description;

            // set name
            m_name.Text = cfg_schedule.DisplayName;

            // set last execution
            if (cfg_schedule.LastExecutionTime.Ticks > (new DateTime(2000, 1, 1)).Ticks)
            {
                // Any time after 2000-01-01 counts as a real last run; at or before that date the
                // label shows three dashes instead.
                m_lasttime.Text = cfg_schedule.LastExecutionTime.ToLongDateString() + " " + cfg_schedule.LastExecutionTime.ToLongTimeString();
            }
            else
            {
                m_lasttime.Text = "---";
            }

            // set status
            if (cfg_schedule.Enable == 0)
            {
                m_status.Text = GetResourceString("ids_disabled");
            }
            else
            {
                m_status.Text = GetResourceString("ids_enabled");
            }


            try
            {
                // An ArgumentOutOfRangeException from a picker or combo, for a time outside the
                // picker's range or an index above its items, is caught and the defaults stay.
                switch (cfg_schedule.ScheduleType)
                {
                    case ScheduleType.ScheduleTypeMonthly:
                        m_monthly.Checked = true;
                        m_month_time.Value = cfg_schedule.Time;
                        m_month_day.SelectedIndex = cfg_schedule.WeekDay;
                        break;

                    case ScheduleType.ScheduleTypeWeekly:
                        m_weekly.Checked = true;
                        m_week_time.Value = cfg_schedule.Time;
                        m_week_weekday.SelectedIndex = cfg_schedule.WeekDay;
                        break;

                    case ScheduleType.ScheduleTypeDaily:
                        m_dayly.Checked = true;
                        m_day_time.Value = cfg_schedule.Time;
                        break;

                    case ScheduleType.ScheduleTypeHourly:
                        m_hourly.Checked = true;
                        // Hourly and minute schedules keep only a minute count, shown as 00:mm on
                        // the picker. For example, MinuteInterval 15 becomes 00:15:00. A value
                        // above 59 makes the DateTime constructor throw, and the catch below keeps
                        // midnight.
                        m_hour.Value = new DateTime(2000, 1, 1, 0, cfg_schedule.MinuteInterval, 0);
                        break;

                    case ScheduleType.ScheduleTypeMinute:
                        m_minute_intervall.Checked = true;
                        m_minute.Value = new DateTime(2000, 1, 1, 0, cfg_schedule.MinuteInterval, 0);
                        break;

                    // An unknown schedule type is shown as monthly with the stored time and day
                    // index.
                    default:
                        m_monthly.Checked = true;
                        m_month_time.Value = cfg_schedule.Time;
                        m_month_day.SelectedIndex = cfg_schedule.WeekDay;
                        break;
                }
            }
            catch (Exception)
            {
            }

            UpdateNextExecution();
        }

        private void UpdateNextExecution()
        {
            m_nexttime.Text = CalculateNextExecution();
        }

        /// <summary>
        /// Builds the next run from the checked radio button and the current local time. Monthly,
        /// weekly, daily and hourly return a long date and time; the minute interval returns a
        /// fixed description, as it has no single next time.
        /// </summary>
        private string CalculateNextExecution()
        {
            DateTime now = DateTime.Now;
            DateTime next = DateTime.Now;

            if (m_monthly.Checked)
            {
                // The search starts in the current month with the picked day (index + 1) and the
                // picker's time.
                int month = now.Month;
                int year = now.Year;

                // This month's day has passed, so the same day next month is used. Example: on the
                // 20th with index 9 picked at 08:00, the 10th has passed and the result is the
                // 10th of next month. In December the month wraps to January of the next year. A
                // month without the picked day (the 31st in April) is passed over, as the
                // service's check never fires in it.
                while (m_month_day.SelectedIndex + 1 > DateTime.DaysInMonth(year, month) ||
                    (next = new DateTime(year, month, m_month_day.SelectedIndex + 1, m_month_time.Value.Hour, m_month_time.Value.Minute, m_month_time.Value.Second)) < now)
                {
                    month++;

                    if (month > 12)
                    {
                        month = 1;
                        year++;
                    }
                }
            }
            else if (m_weekly.Checked)
            {
                // Starts from today at the picked time, then moves by the gap in days between the
                // picked weekday and today.
                next = new DateTime(now.Year, now.Month, now.Day, m_week_time.Value.Hour, m_week_time.Value.Minute, m_week_time.Value.Second);

                // For example, on a Wednesday (DayOfWeek 3) with index 1 picked, Diff is -2 and
                // next is Monday of this week. That is before now, so a week is added and the
                // result is next Monday. Diff of 0 with a time still ahead gives today.
                int Diff = m_week_weekday.SelectedIndex - (int)now.DayOfWeek;

                next += new TimeSpan(Diff * 24, 0, 0);

                if (next < now)
                {
                    next += new TimeSpan(7 * 24, 0, 0);
                }
            }
            else if (m_dayly.Checked)
            {
                // For example, at 14:00 with 08:00 picked, today's 08:00 has passed and the result
                // is 08:00 tomorrow.
                next = new DateTime(now.Year, now.Month, now.Day, m_day_time.Value.Hour, m_day_time.Value.Minute, m_day_time.Value.Second);

                if (next < now)
                {
                    next += new TimeSpan(24, 0, 0);
                }
            }
            else if (m_hourly.Checked)
            {
                // Uses the current hour with the picked minute and second. For example, at 14:40
                // with minute 15, 14:15 has passed and the result is 15:15.
                next = new DateTime(now.Year, now.Month, now.Day, now.Hour, m_hour.Value.Minute, m_hour.Value.Second);

                if (next < now)
                {
                    next += new TimeSpan(1, 0, 0);
                }
            }
            else
            {
                // The minute interval gives no single date, so a fixed description is shown
                // instead.
                return GetResourceString("ids_time_interval_desc");
            }

            return next.ToLongDateString() + ", " + next.ToLongTimeString();
        }

        /// <summary>
        /// Adds a row for each box id linked to the stored schedule. It returns without rows when
        /// Guid is empty or no stored schedule has that id.
        /// </summary>
        private void FillList(string Guid)
        {
            if (Guid == "")
            {
                return;
            }

            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData cfg = new MainConfigurationData();
            cfg.Load();
            BrareMex.DirectoryService.Configuration.Common.ConfigScheduleItem cfg_schedule = cfg.GetConfigScheduleItem(Guid);

            if (cfg_schedule.ScheduleId == "")
            {
                return;
            }

            // AddBox looks each id up in the hardware list of the configuration, so ids with no
            // matching box give no row.
            foreach (string id in cfg_schedule.HardwareLinks)
            {
                AddBox(id);
            }
        }

        private void UpdateScheduler()
        {
        }

        private void UpdateList()
        {
        }

        /// <summary>
        /// Looks a key up in the satellite resources first. The project's own resources are tried
        /// only if that lookup throws, and "&lt;?&gt;" is returned if both throw. A key simply
        /// absent from a found resource set comes back as null from GetString rather than falling
        /// back.
        /// </summary>
        private string GetResourceString(string str)
        {
            ResourceManager r1 = new ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources", GetType().Assembly);
            ResourceManager r2 = global::BrareMex.DirectoryService.Configuration.Properties.Resources.ResourceManager;

            try
            {
                return r1.GetString(str);
            }
            catch
            {
                try
                {
                    return r2.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

        /// <summary>
        /// Shows the hardware picker and adds each chosen box that isn't listed yet. The dialog is
        /// marked modified only when at least one new row was added; Cancel or only duplicates
        /// change nothing.
        /// </summary>
        private void OnAddHardware(object sender, EventArgs e)
        {
            HardwareSelector dlg = new HardwareSelector();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<string> hl = new List<string>(dlg.GetSelectedItems());

                foreach (string id in hl)
                {
                    if (!ItemIsStillPresent(id))
                    {
                        AddBox(id);

                        SetModified();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the configuration on every call and adds one row per hardware item whose BoxID
        /// equals id. Several items with the same id give several rows; none gives no row.
        /// </summary>
        private void AddBox(string id)
        {
            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData c = new MainConfigurationData();
            c.Load();

            foreach (ConfigHardwareItem h in c.HardwareItems)
            {
                if (h.BoxID == id)
                {
                    HardwareListViewItem item = new HardwareListViewItem(h.DisplayName, h.Address, h.Description, h.Password, h.BoxID);
                    m_hardware_list.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Linear scan of the current rows by BoxID; OnAddHardware uses it to keep each box in the
        /// list at most once.
        /// </summary>
        private bool ItemIsStillPresent(string id)
        {
            foreach (HardwareListViewItem it in m_hardware_list.Items)
            {
                if (it.BoxID == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Hit-tests the pointer position; over empty space in the list the item tooltip is hidden.
        /// </summary>
        private void OnMouseHover(object sender, EventArgs e)
        {
            HardwareListViewItem item = (HardwareListViewItem)m_hardware_list.HitTest(m_hardware_list.PointToClient(Control.MousePosition)).Item;

            if (item == null)
            {
                m_tooltip.Hide(m_hardware_list);
            }
        }

        /// <summary>
        /// Shows the hovered box's name, address and description for 5000 ms, 10 pixels right of
        /// the pointer. The empty SetToolTip first clears any static tooltip on the list, so only
        /// the shown text appears.
        /// </summary>
        private void OnListItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            HardwareListViewItem item = (HardwareListViewItem)m_hardware_list.HitTest(m_hardware_list.PointToClient(Control.MousePosition)).Item;

            if (item != null)
            {
                m_tooltip.ToolTipIcon = ToolTipIcon.Info;
                m_tooltip.ToolTipTitle = GetResourceString("ids_hardware_item");
                m_tooltip.UseFading = true;
                m_tooltip.AutomaticDelay = 500;
                m_tooltip.ReshowDelay = 500;

                Point p = Control.MousePosition;

                p.X += 10;

                m_tooltip.SetToolTip(m_hardware_list, "");
                m_tooltip.Show(item.BoxName + "\r\n" + item.BoxAddress + "\r\n" + item.BoxDescription, m_hardware_list, m_hardware_list.PointToClient(p), 5000);
            }
            else
            {
                m_tooltip.Hide(m_hardware_list);
            }
        }

        /// <summary>
        /// Hides the item tooltip as soon as the pointer leaves the list.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            m_tooltip.Hide(m_hardware_list);
        }

        /// <summary>
        /// Removes each selected row; an exception during the loop is caught and ends it without a
        /// message.
        /// </summary>
        private void OnRemoveHardware(object sender, EventArgs e)
        {
            try
            {
                foreach (HardwareListViewItem lvi in m_hardware_list.SelectedItems)
                {
                    m_hardware_list.Items.Remove(lvi);
                }
            }
            catch
            {
            }
        }

        private void OnSelChange(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// Hides all schedule pickers and shows only those of the checked type, then refreshes the
        /// next-run label and marks the dialog modified. It is wired to the radio buttons, the name
        /// box and both combos' value changes.
        /// </summary>
        private void OnChangeOption(object sender, EventArgs e)
        {
            m_month_time.Visible = false;
            m_month_day.Visible = false;
            m_week_time.Visible = false;
            m_week_weekday.Visible = false;
            m_day_time.Visible = false;
            m_hour.Visible = false;
            m_minute.Visible = false;

            {
                if (m_monthly.Checked)
                {
                    m_month_time.Visible = true;
                    m_month_day.Visible = true;
                }
                else if (m_weekly.Checked)
                {
                    m_week_time.Visible = true;
                    m_week_weekday.Visible = true;
                }
                else if (m_dayly.Checked)
                {
                    m_day_time.Visible = true;
                }
                else if (m_hourly.Checked)
                {
                    m_hour.Visible = true;
                }
                else if (m_minute_intervall.Checked)
                {
                    m_minute.Visible = true;
                }
            }

            UpdateTimes();

            SetModified();
        }

        private void UpdateTimes()
        {
            UpdateNextExecution();
        }

        /// <summary>
        /// Bound to both combos' index change; the next-run label depends on the picked weekday or
        /// month day.
        /// </summary>
        private void OnWeekdaySelchange(object sender, EventArgs e)
        {
            UpdateTimes();
            SetModified();
        }

        private void OnTimeValueChanged(object sender, EventArgs e)
        {
            UpdateTimes();
            SetModified();
        }

        private void OnDescriptionChange(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// Saves through OnApply before closing with OK, so OK stores the same data Apply would.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            OnApply(sender, e);
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes with Cancel without saving; anything not applied is lost.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Saves and then disables Apply; OK stays enabled.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            SaveConfig();
            ResetModified();
        }

        /// <summary>
        /// Loads the configuration fresh, writes the controls into the entry with id m_guid or into
        /// a new entry it appends, and saves. Monthly and weekly store the picked time and the
        /// combo index in WeekDay. Daily stores the time with WeekDay 0. Hourly and minute store
        /// only the picker's minute in MinuteInterval, with Time fixed at 2000-01-01.
        /// </summary>
        private void SaveConfig()
        {
            // can't save because not initialized properly
            if (m_guid == "")
            {
                return;
            }

            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData c = new MainConfigurationData();
            c.Load();

            BrareMex.DirectoryService.Configuration.Common.ConfigScheduleItem cfg;

            // check if element already in configuration
            if (c.ExistConfigScheduleItem(m_guid))
            {
                // get currect configuration and modify it
                cfg = c.GetConfigScheduleItem(m_guid);

                // Edits the item returned by GetConfigScheduleItem and saves c below; no add is
                // made on this path.
                cfg.Description = m_description.Text;
                cfg.DisplayName = m_name.Text;
                cfg.ScheduleId = m_guid;

                // The last else catches every state with neither monthly, weekly, daily nor hourly
                // checked, so it is saved as a minute interval.
                if (m_monthly.Checked)
                {
                    cfg.ScheduleType = ScheduleType.ScheduleTypeMonthly;
                    cfg.MinuteInterval = 0;
                    cfg.Time = m_month_time.Value;
                    cfg.WeekDay = m_month_day.SelectedIndex;
                }
                else if (m_weekly.Checked)
                {
                    cfg.ScheduleType = ScheduleType.ScheduleTypeWeekly;
                    cfg.MinuteInterval = 0;
                    cfg.Time = m_week_time.Value;
                    cfg.WeekDay = m_week_weekday.SelectedIndex;
                }
                else if (m_dayly.Checked)
                {
                    cfg.ScheduleType = ScheduleType.ScheduleTypeDaily;
                    cfg.MinuteInterval = 0;
                    cfg.Time = m_day_time.Value;
                    cfg.WeekDay = 0;
                }
                else if (m_hourly.Checked)
                {
                    cfg.ScheduleType = ScheduleType.ScheduleTypeHourly;
                    cfg.MinuteInterval = m_hour.Value.Minute;
                    cfg.Time = new DateTime(2000, 1, 1);
                    cfg.WeekDay = 0;
                }
                else
                {
                    cfg.ScheduleType = ScheduleType.ScheduleTypeMinute;
                    cfg.MinuteInterval = m_minute.Value.Minute;
                    cfg.Time = new DateTime(2000, 1, 1);
                    cfg.WeekDay = 0;
                }

                // need to clear list first -> no doublettes possible
                cfg.HardwareLinks.Clear();

                // The links are rebuilt in the current row order of the list, which may have been
                // changed by column sorting.
                foreach (HardwareListViewItem item in m_hardware_list.Items)
                {
                    cfg.HardwareLinks.Add(item.BoxID);
                }
            }
            else
            {
                // save information to configuration
                BrareMex.DirectoryService.Configuration.Common.ConfigScheduleItem cfg1 = new ConfigScheduleItem();

                cfg1.Description = m_description.Text;
                cfg1.DisplayName = m_name.Text;
                cfg1.ScheduleId = m_guid;

                if (m_monthly.Checked)
                {
                    cfg1.ScheduleType = ScheduleType.ScheduleTypeMonthly;
                    cfg1.MinuteInterval = 0;
                    cfg1.Time = m_month_time.Value;
                    cfg1.WeekDay = m_month_day.SelectedIndex;
                }
                else if (m_weekly.Checked)
                {
                    cfg1.ScheduleType = ScheduleType.ScheduleTypeWeekly;
                    cfg1.MinuteInterval = 0;
                    cfg1.Time = m_week_time.Value;
                    cfg1.WeekDay = m_week_weekday.SelectedIndex;
                }
                else if (m_dayly.Checked)
                {
                    cfg1.ScheduleType = ScheduleType.ScheduleTypeDaily;
                    cfg1.MinuteInterval = 0;
                    cfg1.Time = m_day_time.Value;
                    cfg1.WeekDay = 0;
                }
                else if (m_hourly.Checked)
                {
                    cfg1.ScheduleType = ScheduleType.ScheduleTypeHourly;
                    cfg1.MinuteInterval = m_hour.Value.Minute;
                    cfg1.Time = new DateTime(2000, 1, 1);
                    cfg1.WeekDay = 0;
                }
                else
                {
                    cfg1.ScheduleType = ScheduleType.ScheduleTypeMinute;
                    cfg1.MinuteInterval = m_minute.Value.Minute;
                    cfg1.Time = new DateTime(2000, 1, 1);
                    cfg1.WeekDay = 0;
                }

                // need to clear list first -> no doublettes possible
                cfg1.HardwareLinks.Clear();

                foreach (HardwareListViewItem item in m_hardware_list.Items)
                {
                    cfg1.HardwareLinks.Add(item.BoxID);
                }

                c.ScheduleItems.Add(cfg1);
            }

            c.Save();
        }

        /// <summary>
        /// Updates the sorter, moves the arrow in the native header and sorts the list. For
        /// example, with column 0 sorted, a click on column 1 clears the arrow of column 0, sets
        /// the sorter to column 1 ascending, draws an up arrow on column 1 and sorts. A second
        /// click on column 1 flips it to descending and draws the down arrow.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            IntPtr header;
            HDITEM hdi;

            int col_idx_old = m_col;
            m_col = e.Column;

            // The header is a separate native control owned by the list view; its handle is needed
            // to read and set each column's format bits.
            header = SendMessage(m_hardware_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

            IntPtr col_ptr = new IntPtr(m_col);
            IntPtr col_ptr_old = new IntPtr(col_idx_old);

            // Evtl. neue Sortierreihenfolge bestimmen
            if (e.Column == m_lvwColumnSorter.SortColumn)
            {
                //Aktuelle Spalte wurde schon mal sortiert. Sortierreihenfolge umkehren.
                if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    m_lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Neue Spalte wird sortiert. Sortierung aufsteigend durchführen.
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Clears both arrow bits on the previously sorted column so only one column shows an
            // arrow. Get comes before set, so the other fmt bits, such as alignment, are kept.
            if (m_col != col_idx_old)
            {
                hdi = new HDITEM();
                hdi.mask = HDI_FORMAT;
                SendMessageITEM(header, HDM_GETITEM, col_ptr_old, ref hdi);
                hdi.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                SendMessageITEM(header, HDM_SETITEM, col_ptr_old, ref hdi);
            }

            // Reads the clicked column's format and sets exactly one arrow bit matching the new
            // order.
            hdi = new HDITEM();
            hdi.mask = HDI_FORMAT;
            SendMessageITEM(header, HDM_GETITEM, col_ptr, ref hdi);
            if (m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                hdi.fmt &= ~(HDF_SORTDOWN);
                hdi.fmt |= HDF_SORTUP;
            }
            else
            {
                hdi.fmt &= ~(HDF_SORTUP);
                hdi.fmt |= HDF_SORTDOWN;
            }
            SendMessageITEM(header, HDM_SETITEM, col_ptr, ref hdi);

            m_col = e.Column;

            // The sorter is reassigned before Sort, and Invalidate then redraws the list with the
            // new order.
            m_hardware_list.ListViewItemSorter = m_lvwColumnSorter;

            // Das ganze jetzt sortieren
            m_hardware_list.Sort();
            m_hardware_list.Invalidate();
        }
    }
}
