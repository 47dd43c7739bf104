/*
 * A dialog that lists every schedule of the main configuration and tracks each one's id through
 * the row Tag, so the chosen ids can be read back after the dialog closes.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog that lists the schedules of the main configuration; after OK the caller reads the
	/// ids of the chosen ones through GetSelectedItems.
	/// </summary>
	public class ScheduleSelector : Form
	{
		private ListView m_list;
		private Button m_ok;
		private Button m_cancel;

		public ScheduleSelector()
		{
			InitializeComponent();

			MainConfigurationData configItems = new MainConfigurationData();
			configItems.Load();
			foreach (ConfigScheduleItem item in configItems.ScheduleItems)
			{
				ListViewItem row = new ListViewItem(item.DisplayName);
				row.SubItems.Add(item.Description);
				// GetSelectedItems casts this Tag back to a string, so every row must carry its id
				// here.
				row.Tag = item.ScheduleId;
				m_list.Items.Add(row);
			}
			// OK stays disabled until OnSelChange sees a selection, so OK never returns an empty
			// choice.
			m_ok.Enabled = false;
		}

		private static string Str(string key)
		{
			return Properties.Resources.ResourceManager.GetString(key);
		}

		/// <summary>
		/// Ids of the selected schedules in list order; empty when none is selected.
		/// </summary>
		public string[] GetSelectedItems()
		{
			string[] ids = new string[m_list.SelectedItems.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = (string)m_list.SelectedItems[i].Tag;
			return ids;
		}

		private void OnSelChange(object sender, EventArgs e)
		{
			m_ok.Enabled = m_list.SelectedItems.Count > 0;
		}

		private void InitializeComponent()
		{
			this.m_list = new ListView();
			this.m_ok = new Button();
			this.m_cancel = new Button();
			this.SuspendLayout();
			// 
			// m_list
			// 
			this.m_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_list.Columns.Add(Str("ids_schedule_name"), 180);
			this.m_list.Columns.Add(Str("ids_schedule_description"), 220);
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new Point(12, 12);
			this.m_list.Name = "m_list";
			this.m_list.Size = new Size(420, 240);
			this.m_list.View = View.Details;
			this.m_list.SelectedIndexChanged += new EventHandler(this.OnSelChange);
			// 
			// m_ok
			// 
			this.m_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_ok.DialogResult = DialogResult.OK;
			this.m_ok.Location = new Point(276, 264);
			this.m_ok.Name = "m_ok";
			this.m_ok.Size = new Size(75, 23);
			this.m_ok.Text = Str("ids_ok");
			// 
			// m_cancel
			// 
			this.m_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_cancel.DialogResult = DialogResult.Cancel;
			this.m_cancel.Location = new Point(357, 264);
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.Size = new Size(75, 23);
			this.m_cancel.Text = Str("ids_cancel");
			// 
			// ScheduleSelector
			// 
			this.AcceptButton = this.m_ok;
			this.CancelButton = this.m_cancel;
			this.ClientSize = new Size(444, 299);
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_cancel);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "ScheduleSelector";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Str("ids_schedule_selector");
			this.ResumeLayout(false);
		}
	}
}
