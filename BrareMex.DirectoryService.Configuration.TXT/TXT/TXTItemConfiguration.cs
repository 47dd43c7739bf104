using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	public partial class TXTItemConfiguration : System.Windows.Forms.Form
	{
		public TXTItemConfiguration(TXTListConfigurationType Type, string SourceFilename)
		{
			InitializeComponent();

			// initialize the image list
			m_regexp_ilist.Images.Add(Properties.Resources.find_small);
			m_src_list.SmallImageList = m_regexp_ilist;

			m_source_file = SourceFilename;
			m_type = Type;

			m_parser = new TXTParser(SourceFilename);

			// update the visuals
			if (Type == TXTListConfigurationType.TXTListConfigurationTypeEdit)
			{
				// Running the handlers once sets the initial enabled state of the widgets.
				// OnCheckRegExp_1 also enables Apply.
				OnCheckRegExp_1(this, new System.EventArgs());
				OnSelChangeSrcList_1(this, new System.EventArgs());
			}
			else
			{
				OnCheckRegExp_1(this, new System.EventArgs());
				OnSelChangeSrcList_1(this, new System.EventArgs());
			}
		}

		#region private members

		/// <summary>
		/// helper to read the resource strings
		/// </summary>
		/// <param name="str">the name of the resource</param>
		/// <returns>the string</returns>
		private string GetResourceString(string str)
		{
			// load the main project resource
			ResourceManager src = new
			  ResourceManager("BrareMex.DirectoryService.Configuration.TXT.Satellite_Resources.Resources",
			   this.GetType().Assembly);
			// load the core resource
			ResourceManager core = BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.ResourceManager;

			try
			{
				// The satellite table is tried first. A key it lacks or an exception falls back
				// to the core resources, and if both fail the result is "<?>".
				return src.GetString(str) ?? core.GetString(str);
			}
			catch
			{
				try
				{
					return core.GetString(str);
				}
				catch
				{
					return "<?>";
				}
			}
		}

        /// <summary>
		/// access to the content
		/// </summary>
		public TXTFilterCriterion Content
		{
			get
			{
				TXTFilterCriterion criterion = new TXTFilterCriterion();
				
				criterion.Selection_RegularExpressionEnabled = m_src_regexp_1.Checked;
				criterion.Selection_SimpleTextMatch = m_textmatch.Text;
				// Rows are read top to bottom, so the order shown in the list is the order of the
				// expression list that is stored.
				foreach (RegularExpressionListViewItem item in m_src_list.Items)
					criterion.Selection_ExpressionItems.Add(item.Content);

				return criterion;
			}
			set
			{
				TXTFilterCriterion _input		= value;

				m_src_regexp_1.Checked				= _input.Selection_RegularExpressionEnabled;
				m_textmatch.Text					= _input.Selection_SimpleTextMatch;
				// Items are appended to whatever the list already holds.
				foreach (RegularExpressionItem item in _input.Selection_ExpressionItems)
				{
					RegularExpressionListViewItem tmp = new RegularExpressionListViewItem(item);

					m_src_list.Items.Add(tmp);
				}

				// update the enable state of the widgets
				OnCheckRegExp_1(this, new System.EventArgs());

				// reset the modified state
				m_apply.Enabled = false;
			}
		}

		/// <summary>
		/// event handler for OK button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOK(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// event handler for CANCEL button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCancel(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// event handler for APPLY button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnApply(object sender, System.EventArgs e)
		{
			// Apply only clears the modified flag. Callers read the result through Content.
			m_apply.Enabled = false;
		}

		/// <summary>
		/// gets test data to test the matching -up to 100 datasets on the dataframe
		/// </summary>
		/// <returns></returns>
		private string[] GetTestDataForSearch()
		{
			string[] tmp = null;

			// The sample is capped at the first 100 rows. A file of 250 rows gives 100 strings, 40
			// rows give 40, and an empty file gives an empty array.
			if (m_parser.RowCount > 100)
			{
				tmp = new string[100];

				for (int i = 0; i < 100; i++)
					tmp[i] = m_parser.Content[i].Content;
			}
			else
			{
				tmp = new string[m_parser.RowCount];

				for (int i = 0; i < m_parser.RowCount; i++)
					tmp[i] = m_parser.Content[i].Content;
			}

			return tmp;
		}

		/// <summary>
		/// gets test data to test the matching -up to 100 datasets on the dataframe
		/// </summary>
		/// <returns></returns>
		private string[] GetTestDataForNumber()
		{
			string[] tmp = null;

			if (m_parser.RowCount > 100)
			{
				tmp = new string[100];

				for (int i = 0; i < 100; i++)
					tmp[i] = m_parser.Content[i].Content;
			}
			else
			{
				tmp = new string[m_parser.RowCount];

				for (int i = 0; i < m_parser.RowCount; i++)
					tmp[i] = m_parser.Content[i].Content;
			}

			return tmp;
		}

		/// <summary>
		/// adds an expression to the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			// The editor receives up to 100 sample rows for testing, and EnableReplacement(true)
			// lets it return a replacement with each expression.
			RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForSearch());
            editor.EnableReplacement(true);

            if (editor.ShowDialog() == DialogResult.OK)
			{
				RegularExpressionListViewItem item = new RegularExpressionListViewItem(editor.Content);

				m_src_list.Items.Add(item);
				SetModified();
			}
			editor.Dispose();

			// This runs whether or not the editor was confirmed, so the buttons are refreshed
			// either way.
			OnSelChangeSrcList_1(sender, e);
		}

		/// <summary>
		/// edits an expression of the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSrcList1DblClick(object sender, System.EventArgs e)
		{
			EditSelectionCriteriaExpression(sender, e);
		}

		/// <summary>
		/// edits the selected expression of the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedItems[0] throws when nothing is selected, and the empty catch makes the
				// call a no-op.
				RegularExpressionListViewItem item = (RegularExpressionListViewItem)m_src_list.SelectedItems[0];
				RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForSearch());
                editor.EnableReplacement(true);

                editor.Content = item.Content;
				if (editor.ShowDialog() == DialogResult.OK)
				{
					item.Content = editor.Content;

					SetModified();
				}
				editor.Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// removes the selected expression of the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RemoveSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				// Only one row can be selected, so only that row is removed.
				RegularExpressionListViewItem item = (RegularExpressionListViewItem)m_src_list.SelectedItems[0];

				m_src_list.Items.Remove(item);
				SetModified();
			}
			catch
			{
			}
		}

		/// <summary>
		/// enables / disables the buttons depending on the list selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSelChangeSrcList_1(object sender, System.EventArgs e)
		{
			try
			{
				// This holds the selection count first, then is reused for the selected index.
				// MultiSelect is false, so SelectedIndices[0] is the only selection.
				int idx = m_src_list.SelectedIndices.Count;

				// none selected
				if (idx == 0)
				{
					m_edit_src_reg.Enabled = false;
					m_remove_src_reg.Enabled = false;
					m_up_src_reg.Enabled = false;
					m_down_src_reg.Enabled = false;
				}
				else
				{
					idx = m_src_list.SelectedIndices[0];
					// 1st position selected
					if (idx == 0)
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = false;

						if (m_src_list.Items.Count == 1)
							m_down_src_reg.Enabled = false;
						else
							m_down_src_reg.Enabled = true;
					}
					// any position selected 
					else if ((idx > 0) && (idx < (m_src_list.Items.Count - 1)))
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = true;
						m_down_src_reg.Enabled = true;
					}
					// last position selected 
					else if (idx >= (m_src_list.Items.Count - 1))
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = true;
						m_down_src_reg.Enabled = false;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// misc buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectionCriteriaExpressionUp(object sender, System.EventArgs e)
		{
			try
			{
				int idx = m_src_list.SelectedIndices[0];

				if (idx > 0)
				{
					// The contents of the two rows are swapped, not the rows themselves, so each
					// row keeps its place in the list and only the expressions move.
					RegularExpressionListViewItem item1 = (RegularExpressionListViewItem)m_src_list.Items[idx];
					RegularExpressionListViewItem item2 = (RegularExpressionListViewItem)m_src_list.Items[idx - 1];

					RegularExpressionItem T1 = item1.Content;
					RegularExpressionItem T2 = item2.Content;

					item1.Content = T2;
					item2.Content = T1;

					// Selection follows the moved expression. This raises SelectedIndexChanged, so
					// the up and down buttons are re-evaluated for the new position.
					item2.Selected = true;
					item1.Selected = false;

					SetModified();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// misc buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectionCriteriaExpressionDown(object sender, System.EventArgs e)
		{
			try
			{
				int idx = m_src_list.SelectedIndices[0];

				if (idx < (m_src_list.Items.Count - 1))
				{
					// This mirrors the move up. With 3 rows and index 1 selected, the expressions
					// at 1 and 2 trade places and row 2 becomes selected.
					RegularExpressionListViewItem item1 = (RegularExpressionListViewItem)m_src_list.Items[idx];
					RegularExpressionListViewItem item2 = (RegularExpressionListViewItem)m_src_list.Items[idx + 1];

					RegularExpressionItem T1 = item1.Content;
					RegularExpressionItem T2 = item2.Content;

					item1.Content = T2;
					item2.Content = T1;

					item2.Selected = true;
					item1.Selected = false;

					SetModified();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// event trigger when parameter content changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMatchtextChanged(object sender, System.EventArgs e)
		{
			SetModified();
		}

		/// <summary>
		/// event trigger when parameter content changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCheckRegExp_1(object sender, System.EventArgs e)
		{
			// When checked, the expression table is active and the simple text match is disabled.
			// When unchecked, the reverse applies.
			if (m_src_regexp_1.Checked)
			{
				m_tbl_1.Enabled = true;
				m_label_textmatch.Enabled = false;
				m_textmatch.Enabled = false;
			}
			else
			{
				m_tbl_1.Enabled = false;
				m_label_textmatch.Enabled = true;
				m_textmatch.Enabled = true;
			}

			SetModified();
		}

        /// <summary>
		/// helper to signalize a changed content
		/// </summary>
		private void SetModified()
        {
            m_apply.Enabled = true;
        }

        #endregion

        #region visual member defines

        private TXTParser m_parser;
        private string m_source_file = "";

		private TXTListConfigurationType m_type = TXTListConfigurationType.TXTListConfigurationTypeEdit;
		private TXTFilterCriterion m_content = new TXTFilterCriterion();

		private ImageList m_regexp_ilist = new ImageList();

		#endregion
	}
}
