/*
 * A list-view row for one schedule plan that holds its settings in fields and shows some of them
 * on screen. Displayname sets the row text, Description sets the second column, and
 * ScheduleEnabled picks image 1 or 2; the other properties only store values.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Windows.Forms;

	public class ScheduleItem : ListViewItem
	{
		private DateTime m_time;
		private int m_minutes;
		private int m_weekday;
		private ScheduleType m_type;
		private string m_displayname;
		private string m_guid;
		private string m_description;
		private HardwareItemGuids m_hardwareitems;
		private bool m_enable;
		private bool m_is_editing;

		/// <summary>
		/// New rows default to an enabled per-minute plan every 15 minutes; Text stays empty until
		/// Displayname is assigned.
		/// </summary>
		public ScheduleItem()
		{
			m_time = DateTime.Now;
			m_type = ScheduleType.ScheduleTypeMinute;
			m_minutes = 15;
			m_displayname = "Schedule Plan";
			m_guid = "";
			m_description = "";
			m_weekday = 0;
			m_hardwareitems = new HardwareItemGuids();
			this.ImageIndex= 1;
			m_enable = true;
			m_is_editing = false;
			// Creates the second column that the Description setter writes to through SubItems[1].
			this.SubItems.Add("");
		}

		public bool IsEditing
		{
			get 
			{
				return m_is_editing;
			}
			set 
			{
				m_is_editing = value;
			}
		}

		public ScheduleType ScheduleType
		{
			get 
			{
				return m_type;
			}
			set 
			{
				m_type = value;
			}
		}

		public int MinuteInterval
		{
			get
			{
				return m_minutes;
			}
			set 
			{
				m_minutes = value;
			}
		}

		public DateTime ScheduleTime
		{
			get 
			{
				return m_time;
			}
			set 
			{
				m_time = value;
			}
		}

		public string ScheduleId
		{
			get 
			{
				return m_guid;
			}
			set 
			{
				m_guid = value;
			}
		}

		public string Displayname
		{
			set 
			{
				m_displayname = value;
				this.Text     = m_displayname;
			}
			get 
			{
				return m_displayname;
			}
		}

		/// <summary>
		/// Read-only reference: callers change the list in place rather than replace it.
		/// </summary>
		public HardwareItemGuids HardwareItems
		{
			get 
			{
				return m_hardwareitems;
			}
		}

		public string Description
		{
			set 
			{
				m_description = value;
				this.SubItems[1].Text = m_description;
			}
			get 
			{
				return m_description;
			}
		}

		public bool ScheduleEnabled
		{
			get 
			{
				return m_enable;
			}
			set 
			{
				m_enable = value;
				if(m_enable)
				{
					this.ImageIndex = 1;
				}
				else
				{
					this.ImageIndex = 2;
				}
			}
		}

		public int WeekDay
		{
			get 
			{
				return m_weekday;
			}
			set 
			{
				m_weekday = value;
			}
		}

	}
}
