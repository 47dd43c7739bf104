/*
 * Shows a modal dialog that edits one CSV filter criterion on two tabs. The selection tab picks a
 * source column and matches it either by plain text or by an ordered list of regular expressions.
 * The number tab picks a second column and has its own expression list. The constructor parses the
 * given file and fills both column lists; a caller then sets Content to load a stored criterion,
 * and reads Content after the dialog closes to get a new criterion built from the controls. The
 * toolbar handlers add, edit, remove and reorder expressions, and each change calls SetModified,
 * which only enables Apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using System.Resources;

namespace BrareMex.DirectoryService.Configuration.CSV
{
	#region CSVItemConfiguration

	/// <summary>
	/// The two tabs mirror each other. Selection-tab members have no suffix or end in 1, their
	/// number-tab twins end in 2 or _2, and each pair of handlers runs the same steps on its own
	/// controls.
	/// </summary>
	public class CSVItemConfiguration : System.Windows.Forms.Form
	{

		private CSVListConfigurationType	m_type = CSVListConfigurationType.CSVListConfigurationTypeEdit;
		/// <summary>
		/// Created once in the constructor from the source file. Every handler that fills a column
		/// list or builds test data reads it, using only ColumnCount, RowCount and
		/// Content[row].Content[column].
		/// </summary>
		private CSVParser                   m_parser = null;
		private	CSVFilterCriterion			m_content = new CSVFilterCriterion();
        private string m_source_file = "";

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Both column lists are filled before any handler runs, because the handlers and the
		/// Content setter index into them.
		/// </summary>
		public CSVItemConfiguration(CSVListConfigurationType Type, string SourceFilename)
		{
			// This must run first, because it creates every control the rest of the constructor
			// touches and attaches the event handlers.
			InitializeComponent();
            // The single search icon sits at index 0 of this image list, which both expression
            // lists share as their small image list.
            m_regexp_ilist.Images.Add(BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.find_small);
            m_src_list.SmallImageList = m_regexp_ilist;
            m_src_list_2.SmallImageList = m_regexp_ilist;
            m_source_file = SourceFilename;
			m_type = Type;
			// The file is parsed here. A ColumnCount of 0 is the case the branches below handle
			// with placeholder labels and an error message.
			m_parser = new CSVParser(SourceFilename);

			// Both branches fill the two column lists the same way. Only this one preselects a
			// column before syncing the controls.
			if(Type == CSVListConfigurationType.CSVListConfigurationTypeCreate)
			{
				// A file with no columns still gets 10 numbered placeholders. This lets a stored
				// column index up to 9 be selected and edited without the file.
				if(m_parser.ColumnCount == 0)
				{
					for(int n=0;n<10;n++)
					{
						// Labels are one-based: n = 0 gives "<ids_column> 1".
						string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
						m_src_column.Items.Add(column);
						m_src_column_2.Items.Add(column);
					}
					// The message is shown from the constructor, so it appears before the dialog
					// itself is displayed.
					MessageBox.Show(GetResourceString("ids_error_nocsv"), GetResourceString("ids_error_caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// There is one label per parsed column. With 3 columns the labels are 1 to 3
					// at indices 0 to 2, so a list index equals the parser's column index.
					for(int n=0;n<m_parser.ColumnCount;n++)
					{
						string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
						m_src_column.Items.Add(column);
						m_src_column_2.Items.Add(column);
					}
				}

				// Only a new item preselects column 0. When editing, the selection is left for the
				// Content setter to restore.
				m_src_column.SelectedIndex = 0;
				m_src_column_2.SelectedIndex = 0;
				// The handlers are called directly to sync the controls with the initial checkbox
				// values and the empty expression lists. With nothing selected, the two
				// OnSelChangeSrcList calls turn every edit, remove and move button off, and the
				// two OnCheckRegExp calls also enable Apply through SetModified.
				OnCheckRegExp_1(this, new EventArgs());
                OnCheckRegExp_2(this, new EventArgs());
                OnSelChangeSrcList_1(this, new EventArgs());
                OnSelChangeSrcList_2(this, new EventArgs());
			}
			else
			{
				// Neither list gets a selection here, so both stay at index -1 until the Content
				// setter assigns the stored indices.
				if(m_parser.ColumnCount == 0)
				{
					for(int n=0;n<10;n++)
					{
						string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
						m_src_column.Items.Add(column);
						m_src_column_2.Items.Add(column);
					}
					MessageBox.Show(GetResourceString("ids_error_nocsv"), GetResourceString("ids_error_caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					for(int n=0;n<m_parser.ColumnCount;n++)
					{
						string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
						m_src_column.Items.Add(column);
						m_src_column_2.Items.Add(column);
					}
				}

				// These run before Content is set, so the controls match an empty dialog. The
				// Content setter runs the regexp handlers again once the stored values are in
				// place.
				OnCheckRegExp_1(this, new EventArgs());
				OnCheckRegExp_2(this, new EventArgs());
				OnSelChangeSrcList_1(this, new EventArgs());
				OnSelChangeSrcList_2(this,new EventArgs());
			}
		}

		/// <summary>
		/// The fallback to the built-in resources happens only when the satellite lookup throws. A
		/// key missing from a loaded resource set comes back as null and is returned as is.
		/// "&lt;?&gt;" is returned when both lookups throw.
		/// </summary>
		private string GetResourceString(string str)
		{ 
			// A new ResourceManager is built on every call, looking in this assembly for the
			// satellite resource set. The constructor calls this once per column label.
			ResourceManager rm = new ResourceManager("BrareMex.DirectoryService.Configuration.CSV.Satellite_Resources.Resources", this.GetType().Assembly);
            ResourceManager rm_def = BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ResourceManager;
            try
            {
                // GetString uses the current UI culture, so the text follows the user's language
                // when a matching satellite resource set exists.
                return rm.GetString(str);
            }
            catch
            {
                try
                {
                    return rm_def.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
		} 

		/// <summary>
		/// The getter builds a new criterion from the controls on every read. A column index is -1
		/// while its list has no selection.
		/// </summary>
		public	CSVFilterCriterion		Content
		{
			get
			{
                CSVFilterCriterion output = new CSVFilterCriterion();
				// SelectedIndex is a position in the column list. The constructor and OnFirstRow1
				// keep that list in the parser's column order, so the position is used directly as
				// the column index.
				output.Selection_SourceColumn = m_src_column.SelectedIndex;
				output.Selection_FirstRowContainsHeadline = m_first_row_headline_1.Checked;
				output.Selection_RegularExpressionEnabled = m_src_regexp_1.Checked;
				output.Selection_SimpleTextMatch = m_textmatch.Text;

				// Expressions are collected top to bottom, so the order set with the up and down
				// buttons is the order stored in the criterion.
				foreach(RegularExpressionListViewItem item in m_src_list.Items)
				{
					output.Selection_ExpressionItems.Add(item.Content);
				}

				// The number part has no plain text field. Its column and headline flag are
				// independent of the selection tab's.
				output.Number_SourceColumn = m_src_column_2.SelectedIndex;
				output.Number_FirstRowContainsHeadline = m_first_row_headline_2.Checked;
				output.Number_RegularExpressionEnabled = m_src_regexp_2.Checked;

				foreach(RegularExpressionListViewItem item in m_src_list_2.Items)
				{
					output.Number_ExpressionItems.Add(item.Content);
				}
				return output;
			}
			set
			{
				CSVFilterCriterion input = value;

				try
				{
					// SelectedIndex throws ArgumentOutOfRangeException when the stored column is
					// past the end of the list, e.g. column 7 saved but the file now has 5. The
					// selection then falls back to column 0. Only this column shows a message; the
					// number column falls back silently.
					m_src_column.SelectedIndex = input.Selection_SourceColumn;
				}
				catch
				{
					m_src_column.SelectedIndex = 0;
					MessageBox.Show(GetResourceString("ids_error_columns"), GetResourceString("ids_error_caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// Setting Checked from code does not raise Click, and Click is the only event
				// these checkboxes are wired to. OnFirstRow1 and OnCheckRegExp_1 therefore do not
				// run here; the calls at the end of the setter do their work.
				m_first_row_headline_1.Checked = input.Selection_FirstRowContainsHeadline;
				m_src_regexp_1.Checked = input.Selection_RegularExpressionEnabled;
				// Assigning a different Text raises TextChanged, which enables Apply through
				// OnMatchtextChanged. The last line of the setter clears it again.
				m_textmatch.Text = input.Selection_SimpleTextMatch;

				// Items are appended to whatever the list already holds.
				foreach(RegularExpressionItem item in input.Selection_ExpressionItems)
				{
					RegularExpressionListViewItem list_item = new RegularExpressionListViewItem(item);
					m_src_list.Items.Add(list_item);								
				}


				try
				{
					m_src_column_2.SelectedIndex = input.Number_SourceColumn;
				}
				catch
				{
					m_src_column_2.SelectedIndex = 0;
				}

				m_first_row_headline_2.Checked = input.Number_FirstRowContainsHeadline;
				m_src_regexp_2.Checked = input.Number_RegularExpressionEnabled;

				foreach(RegularExpressionItem item in input.Number_ExpressionItems)
				{
					RegularExpressionListViewItem list_item = new RegularExpressionListViewItem(item);
					m_src_list_2.Items.Add(list_item);								
				}

				// These re-sync the enabled controls and, via OnFirstRow1/OnFirstRow2, relabel the
				// column lists with header names. They must run after the checkboxes and column
				// indices are set, because they read both.
				OnCheckRegExp_1(this, new EventArgs());
				OnCheckRegExp_2(this, new EventArgs());
				OnFirstRow1(this, new EventArgs());
				OnFirstRow2(this, new EventArgs());
				// The handler calls above each call SetModified, so Apply is disabled only after
				// them; moving this line earlier would leave a freshly loaded dialog looking
				// modified.
				m_apply.Enabled = false;
			}
		}

		/// <summary>
		/// Close only hides a form shown with ShowDialog, so the controls keep their values. The
		/// caller can still read Content after ShowDialog returns OK.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();		
		}

		/// <summary>
		/// Cancel does not undo edits made in the controls. The caller sees the difference only
		/// through the returned DialogResult.
		/// </summary>
		private void OnCancel(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();		
		}

		/// <summary>
		/// Apply only clears the modified state. The edited values are read through Content.
		/// </summary>
		private void OnApply(object sender, System.EventArgs e)
		{
			m_apply.Enabled = false;
		}
		/// <summary>
		/// Preview rows for the expression editor are capped at 100. A file of 250 rows yields 100
		/// strings, 40 rows yield 40, and an empty file yields an empty array. Cells come from the
		/// column currently selected; a row without that column gives an empty string.
		/// </summary>
		private string[] GetTestDataForSearch()
		{
			string[] output = null;

			// Row n counts from the first parsed row. When the first row is a headline, the
			// headline is part of the test data.
			if(m_parser.RowCount > 100)
			{
				output = new string[100];
				for(int n=0;n<100;n++)
				{
					output[n] = m_parser.Content[n].Content.Length > m_src_column.SelectedIndex ? m_parser.Content[n].Content[m_src_column.SelectedIndex] : "";
				}
			}
			else
			{
				output = new string[m_parser.RowCount];
				for(int n=0;n<m_parser.RowCount;n++)
				{
					output[n] = m_parser.Content[n].Content.Length > m_src_column.SelectedIndex ? m_parser.Content[n].Content[m_src_column.SelectedIndex] : "";
				}
			}

			return output;
		}

		/// <summary>
		/// This uses the same 100-row cap and the same empty-cell rule as GetTestDataForSearch, but
		/// reads the column chosen on the number tab.
		/// </summary>
		private string[] GetTestDataForNumber()
		{
			string[] output = null;

			if(m_parser.RowCount > 100)
			{
				output = new string[100];
				for(int n=0;n<100;n++)
				{
					// The length check covers ragged rows: with index 4 selected, a row of 3 cells
					// gives "" instead of an index error.
					output[n] = m_parser.Content[n].Content.Length > m_src_column_2.SelectedIndex ? m_parser.Content[n].Content[m_src_column_2.SelectedIndex] : "";
				}
			}
			else
			{
				output = new string[m_parser.RowCount];
				for(int n=0;n<m_parser.RowCount;n++)
				{
					output[n] = m_parser.Content[n].Content.Length > m_src_column_2.SelectedIndex ? m_parser.Content[n].Content[m_src_column_2.SelectedIndex] : "";
				}
			}

			return output;
		}

		private void AddSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			// The test cells are read from the column selected at this moment, so choosing a
			// different column first changes what the editor previews.
			RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForSearch());
			// Selection expressions are edited with replacement turned off. The number editor
			// keeps the editor's default.
			editor.EnableReplacement(false);
			if(editor.ShowDialog() == DialogResult.OK)
			{
				// Only OK adds an item. The new row goes to the end of the list and is not
				// selected.
				RegularExpressionListViewItem new_item = new RegularExpressionListViewItem(editor.Content);
				m_src_list.Items.Add(new_item);
			}
			// A form shown with ShowDialog is not disposed when it closes.
			editor.Dispose();

			// Refreshes the button states, because an added row does not change the selection.
			OnSelChangeSrcList_1(sender, e);
            // This runs whether the editor returned OK or not, so Apply is enabled even when no
            // row was added.
            SetModified();
		}

		/// <summary>
		/// Double-click goes to the same handler as the Edit button, so it shares its behavior when
		/// nothing is selected.
		/// </summary>
		private void OnSrcList1DblClick(object sender, System.EventArgs e)
		{
			EditSelectionCriteriaExpression(sender, e);
		}

		private	void EditSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				// With no selection, SelectedItems[0] throws, and the empty catch makes Edit a
				// no-op.
				RegularExpressionListViewItem tag = (RegularExpressionListViewItem)m_src_list.SelectedItems[0];
				RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForSearch());
				editor.EnableReplacement(false);
				// The editor starts from the row's current expression. The row and Apply change
				// only when the editor returns OK, so Cancel leaves both as they were.
				editor.Content = tag.Content;
				if(editor.ShowDialog() == DialogResult.OK)
				{
					tag.Content = editor.Content;
                    SetModified();
				}
				editor.Dispose();
			}
			catch{}
		}

		private void RemoveSelectionCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				// With no selection, SelectedItems[0] throws, and the catch skips both the removal
				// and SetModified.
				RegularExpressionListViewItem tag = (RegularExpressionListViewItem)m_src_list.SelectedItems[0];
				m_src_list.Items.Remove(tag);
                SetModified();
            }
			catch{}
		}

		/// <summary>
		/// Sets the button states from the single selected row. Nothing selected: every button is
		/// off. First row: Up is off, and Down is on only when more rows follow. Middle row: all
		/// are on. Last row: Down is off. With one item, index 0 takes the first branch and both
		/// arrows stay off.
		/// </summary>
		private void OnSelChangeSrcList_1(object sender, System.EventArgs e)
		{
			try
			{
				// count first holds the number of selected rows, and is then reused for the
				// selected row's index.
				int count = m_src_list.SelectedIndices.Count;
				if(count == 0)
				{
					m_edit_src_reg.Enabled = false;
					m_remove_src_reg.Enabled = false;
					m_up_src_reg.Enabled = false;
					m_down_src_reg.Enabled = false;
				}
				else
				{
					count = m_src_list.SelectedIndices[0];
					if(count == 0)
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = false;
						if(m_src_list.Items.Count == 1)
						{
							m_down_src_reg.Enabled = false;
						}
						else
						{
							m_down_src_reg.Enabled = true;
						}
					}
					else if(count < m_src_list.Items.Count - 1)
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = true;
						m_down_src_reg.Enabled = true;
					}
					else if(count >= m_src_list.Items.Count - 1)
					{
						m_edit_src_reg.Enabled = true;
						m_remove_src_reg.Enabled = true;
						m_up_src_reg.Enabled = true;
						m_down_src_reg.Enabled = false;
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Twin of OnSelChangeSrcList_1 for the number tab's list and toolbar, with the same branch
		/// rules.
		/// </summary>
		private void OnSelChangeSrcList_2(object sender, System.EventArgs e)
		{
			try
			{
				int count = m_src_list_2.SelectedIndices.Count;
				if(count == 0)
				{
					m_edit_src_reg_2.Enabled = false;
					m_remove_src_reg_2.Enabled = false;
					m_up_src_reg_2.Enabled = false;
					m_down_src_reg_2.Enabled = false;
				}
				else
				{
					count = m_src_list_2.SelectedIndices[0];
					if(count == 0)
					{
						m_edit_src_reg_2.Enabled = true;
						m_remove_src_reg_2.Enabled = true;
						m_up_src_reg_2.Enabled = false;
						if(m_src_list_2.Items.Count == 1)
						{
							m_down_src_reg_2.Enabled = false;
						}
						else
						{
							m_down_src_reg_2.Enabled = true;
						}
					}
					else if(count < m_src_list_2.Items.Count - 1)
					{
						m_edit_src_reg_2.Enabled = true;
						m_remove_src_reg_2.Enabled = true;
						m_up_src_reg_2.Enabled = true;
						m_down_src_reg_2.Enabled = true;
					}
					else if(count >= m_src_list_2.Items.Count - 1)
					{
						m_edit_src_reg_2.Enabled = true;
						m_remove_src_reg_2.Enabled = true;
						m_up_src_reg_2.Enabled = true;
						m_down_src_reg_2.Enabled = false;
					}
				}
			}
			catch{}
		}

		private void SelectionCriteriaExpressionUp(object sender, System.EventArgs e)
		{
			try
			{
				// MultiSelect is off, so at most one index is selected. With none selected, this
				// throws and the catch turns the command into a no-op.
				int idx = m_src_list.SelectedIndices[0];
	
				if(idx > 0)
				{
					RegularExpressionListViewItem item_1 = (RegularExpressionListViewItem)m_src_list.Items[idx];
					RegularExpressionListViewItem item_2 = (RegularExpressionListViewItem)m_src_list.Items[idx-1];
	
					RegularExpressionItem content_1 = item_1.Content;
					RegularExpressionItem content_2 = item_2.Content;
	
					// The Content values are swapped rather than the ListViewItems being moved, so
					// both item objects keep their positions. Moving up from index 2 swaps the
					// contents of rows 2 and 1 and selects row 1. The selection change raises
					// SelectedIndexChanged, which updates the arrow buttons.
					item_1.Content = content_2;
					item_2.Content = content_1;
	
					item_2.Selected = true;
					item_1.Selected = false;
                    SetModified();
                }
			}
			catch{}
		}

		/// <summary>
		/// Mirror of SelectionCriteriaExpressionUp. The last index fails the bounds test and does
		/// nothing. Moving down from index 1 in a list of 4 swaps the contents of rows 1 and 2 and
		/// selects row 2.
		/// </summary>
		private void SelectionCriteriaExpressionDown(object sender, System.EventArgs e)
		{
			try
			{
				int idx = m_src_list.SelectedIndices[0];
	
				if(idx < m_src_list.Items.Count - 1)
				{
					RegularExpressionListViewItem item_1 = (RegularExpressionListViewItem)m_src_list.Items[idx];
					RegularExpressionListViewItem item_2 = (RegularExpressionListViewItem)m_src_list.Items[idx+1];
	
					RegularExpressionItem content_1 = item_1.Content;
					RegularExpressionItem content_2 = item_2.Content;
	
					item_1.Content = content_2;
					item_2.Content = content_1;
	
					item_2.Selected = true;
					item_1.Selected = false;
                    SetModified();
                }
			}
			catch{}
		}
		/// <summary>
		/// Test data comes from the number tab's column. The rest follows
		/// AddSelectionCriteriaExpression, including the button refresh and SetModified after the
		/// editor closes.
		/// </summary>
		private void AddNumberCriteriaExpression(object sender, System.EventArgs e)
		{
			RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForNumber());

			if(editor.ShowDialog() == DialogResult.OK)
			{
				RegularExpressionListViewItem new_item = new RegularExpressionListViewItem(editor.Content);
				m_src_list_2.Items.Add(new_item);
			}
			editor.Dispose();

			OnSelChangeSrcList_2(sender, e);
            SetModified();
        }

		private void OnSrcList2DblClick(object sender, System.EventArgs e)
		{
			EditNumberCriteriaExpression(sender, e);
		}

		/// <summary>
		/// Same as EditSelectionCriteriaExpression but for the number list. Any exception inside
		/// the try, including one from the editor, ends in the empty catch.
		/// </summary>
		private	void EditNumberCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				RegularExpressionListViewItem tag =(RegularExpressionListViewItem)m_src_list_2.SelectedItems[0];
				RegularExpressionEditor editor = new RegularExpressionEditor(GetTestDataForNumber());
				editor.Content = tag.Content;
				if(editor.ShowDialog() == DialogResult.OK)
				{
					tag.Content = editor.Content;
                    SetModified();
                }
				editor.Dispose();
			}
			catch{}
		}


		/// <summary>
		/// When nothing is selected, SelectedItems[0] throws, so nothing is removed and Apply keeps
		/// its state.
		/// </summary>
		private void RemoveNumberCriteriaExpression(object sender, System.EventArgs e)
		{
			try
			{
				RegularExpressionListViewItem tag = (RegularExpressionListViewItem)m_src_list_2.SelectedItems[0];
				m_src_list_2.Items.Remove(tag);
                SetModified();
            }
			catch{}
		}

		/// <summary>
		/// The same content swap as SelectionCriteriaExpressionUp, applied to the number list.
		/// Index 0 does nothing.
		/// </summary>
		private void NumberCriteriaExpressionUp(object sender, System.EventArgs e)
		{
			try
			{
				int idx = m_src_list_2.SelectedIndices[0];
	
				if(idx > 0)
				{
					RegularExpressionListViewItem item_1 = (RegularExpressionListViewItem)m_src_list_2.Items[idx];
					RegularExpressionListViewItem item_2 = (RegularExpressionListViewItem)m_src_list_2.Items[idx-1];
	
					RegularExpressionItem content_1 = item_1.Content;
					RegularExpressionItem content_2 = item_2.Content;
	
					item_1.Content = content_2;
					item_2.Content = content_1;
	
					item_2.Selected = true;
					item_1.Selected = false;
                    SetModified();
                }
			}
			catch{}
		}

		/// <summary>
		/// The same content swap as SelectionCriteriaExpressionDown, applied to the number list.
		/// The last index does nothing.
		/// </summary>
		private void NumberCriteriaExpressionDown(object sender, System.EventArgs e)
		{
			try
			{
				int idx = m_src_list_2.SelectedIndices[0];
	
				if(idx < m_src_list_2.Items.Count - 1)
				{
					RegularExpressionListViewItem item_1 = (RegularExpressionListViewItem)m_src_list_2.Items[idx];
					RegularExpressionListViewItem item_2 = (RegularExpressionListViewItem)m_src_list_2.Items[idx+1];
	
					RegularExpressionItem content_1 = item_1.Content;
					RegularExpressionItem content_2 = item_2.Content;
	
					item_1.Content = content_2;
					item_2.Content = content_1;
	
					item_2.Selected = true;
					item_1.Selected = false;
                    SetModified();
                }
			}
			catch{}
		}

		/// <summary>
		/// Every change to the match text, typed by the user or assigned by the Content setter,
		/// marks the dialog as modified.
		/// </summary>
		private void OnMatchtextChanged(object sender, System.EventArgs e)
		{
            SetModified();
		}

		/// <summary>
		/// Regular expressions and plain text matching are mutually exclusive. The expression table
		/// is usable only in regex mode, and the text box is shown only otherwise.
		/// </summary>
		private void OnCheckRegExp_1(object sender, System.EventArgs e)
		{
			if(m_src_regexp_1.Checked)
			{
				m_tbl_1.Enabled = true;
				m_label_textmatch.Visible = false;
				m_textmatch.Visible = false;
			}
			else
			{
				m_tbl_1.Enabled = false;
				m_label_textmatch.Visible = true;
				m_textmatch.Visible = true;
			}

			 SetModified();
		}

		/// <summary>
		/// The number column has no plain text alternative, so only the expression table is
		/// toggled.
		/// </summary>
		private void OnCheckRegExp_2(object sender, System.EventArgs e)
		{
			if(m_src_regexp_2.Checked)
			{
				m_tbl_2.Enabled = true;
			}
			else
			{
				m_tbl_2.Enabled = false;
			}
			SetModified();
		}

		/// <summary>
		/// Checked: the column list shows the cells of row 0, and empty cells get a placeholder
		/// label. Unchecked: it goes back to numbered labels. Either way, the previous index is
		/// restored, so the chosen column keeps its position and only its label changes.
		/// </summary>
		private void OnFirstRow1(object sender, System.EventArgs e)
		{
			// Apply is enabled before the relabeling. A relabel that ends in the empty catch still
			// counts as a change.
			SetModified();
			if(m_first_row_headline_1.Checked)
			{
				try
				{
					// Read before Clear, because clearing the items resets SelectedIndex to -1.
					int old_selection = m_src_column.SelectedIndex;

					// With no parsed columns, the placeholder labels are left as they are, and the
					// index is restored onto them.
					if(m_parser.ColumnCount > 0)
					{
						m_src_column.Items.Clear();
						for(int n=0;n<m_parser.ColumnCount;n++)
						{
							// Header cells are read from the first parsed row in column order, so
							// entry n still stands for column n.
							string item_str = m_parser.Content[0].Content[n];
							// An empty header cell would show as a blank, unselectable-looking
							// entry, so it gets a placeholder label.
							if(item_str == "")
							{
								item_str = GetResourceString("ids_empty_column");
							}
							m_src_column.Items.Add(item_str);
						}
					}
					// Setting the index back raises the combo box's selection change, but no
					// handler is attached to that event, so nothing else runs.
					m_src_column.SelectedIndex = old_selection;
				}
				catch{}
			}
			else
			{
				try
				{
					// Unlike the checked branch, this one does nothing when there are no parsed
					// columns, so the placeholder labels stay as they are.
					if(m_parser.ColumnCount > 0)
					{
						int old_selection = m_src_column.SelectedIndex;
						m_src_column.Items.Clear();
						for(int n=0;n<m_parser.ColumnCount;n++)
						{
							// These are the same one-based labels the constructor builds, so
							// unchecking restores the original list exactly.
							string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
							m_src_column.Items.Add(column);
						}
						m_src_column.SelectedIndex = old_selection;
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Twin of OnFirstRow1 for the number tab's column list and headline checkbox.
		/// </summary>
		private void OnFirstRow2(object sender, System.EventArgs e)
		{
			SetModified();
			if(m_first_row_headline_2.Checked)
			{
				try
				{
					int old_selection = m_src_column_2.SelectedIndex;

					if(m_parser.ColumnCount > 0)
					{
						m_src_column_2.Items.Clear();
						for(int n=0;n<m_parser.ColumnCount;n++)
						{
							string item_str = m_parser.Content[0].Content[n];
							if(item_str == "")
							{
								item_str = GetResourceString("ids_empty_column");
							}
							m_src_column_2.Items.Add(item_str);
						}
					}
					m_src_column_2.SelectedIndex = old_selection;
				}
				catch{}
			}
			else
			{
				try
				{
					if(m_parser.ColumnCount > 0)
					{
						int old_selection = m_src_column_2.SelectedIndex;
						m_src_column_2.Items.Clear();
						for(int n=0;n<m_parser.ColumnCount;n++)
						{
							string column = String.Format("{0} {1}", GetResourceString("ids_column"),n+1);
							m_src_column_2.Items.Add(column);
						}
						m_src_column_2.SelectedIndex = old_selection;
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// The Apply button's enabled state is the dialog's only modified flag.
		/// </summary>
		private void SetModified()
		{
			m_apply.Enabled = true;
		}

        private System.Windows.Forms.TabControl m_main_tab;
        private System.Windows.Forms.TabPage m_tab_1;
        private System.Windows.Forms.Label m_label_headline_1;
        private System.Windows.Forms.CheckBox m_first_row_headline_1;
        private System.Windows.Forms.CheckBox m_src_regexp_1;
        private System.Windows.Forms.Label m_label_src_column;
        /// <summary>
        /// DropDownList style lets the user pick only an existing entry, so SelectedIndex is either
        /// -1 or a valid position.
        /// </summary>
        private System.Windows.Forms.ComboBox m_src_column;
        private System.Windows.Forms.PictureBox m_pic;
        private System.Windows.Forms.TableLayoutPanel m_tbl_1;
        /// <summary>
        /// Holds only RegularExpressionListViewItem rows. The Content getter and the move handlers
        /// cast every item to that type.
        /// </summary>
        private System.Windows.Forms.ListView m_src_list;
        private System.Windows.Forms.ColumnHeader m_col_expression;
        private System.Windows.Forms.ToolStrip m_toolbar_regexp_src;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage m_tab_2;
        private System.Windows.Forms.ToolStripButton m_add_src_reg;
        private System.Windows.Forms.ToolStripButton m_edit_src_reg;
        private System.Windows.Forms.ToolStripButton m_remove_src_reg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_up_src_reg;
        private System.Windows.Forms.ToolStripButton m_down_src_reg;
        private System.Windows.Forms.Button m_apply;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.TableLayoutPanel m_tbl_2;
        private System.Windows.Forms.ListView m_src_list_2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStrip m_toolbar_regexp_src_2;
        private System.Windows.Forms.ToolStripButton m_add_src_reg_2;
        private System.Windows.Forms.ToolStripButton m_edit_src_reg_2;
        private System.Windows.Forms.ToolStripButton m_remove_src_reg_2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_up_src_reg_2;
        private System.Windows.Forms.ToolStripButton m_down_src_reg_2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox m_pic_2;
        private System.Windows.Forms.Label m_label_headline_2;
        private System.Windows.Forms.CheckBox m_first_row_headline_2;
        private System.Windows.Forms.CheckBox m_src_regexp_2;
        private System.Windows.Forms.Label m_label_src_column_2;
        private System.Windows.Forms.ComboBox m_src_column_2;
        private ImageList m_regexp_ilist = new ImageList();
        private TextBox m_textmatch;
        private Label m_label_textmatch;

        /// <summary>
        /// The container and the icon list are released only when disposing is true. base.Dispose
        /// then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The icon list is no designer component, so it is released here.
            if (disposing)
                m_regexp_ilist.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Every visible text, size and position comes from the form's
        /// resource file through ApplyResources. The event wiring here is what connects the
        /// buttons, lists and checkboxes to the handlers above, and the checkboxes are hooked to
        /// Click rather than CheckedChanged.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVItemConfiguration));
            this.m_main_tab = new System.Windows.Forms.TabControl();
            this.m_tab_1 = new System.Windows.Forms.TabPage();
            this.m_textmatch = new System.Windows.Forms.TextBox();
            this.m_label_textmatch = new System.Windows.Forms.Label();
            this.m_tbl_1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_src_list = new System.Windows.Forms.ListView();
            this.m_col_expression = new System.Windows.Forms.ColumnHeader();
            this.m_toolbar_regexp_src = new System.Windows.Forms.ToolStrip();
            this.m_add_src_reg = new System.Windows.Forms.ToolStripButton();
            this.m_edit_src_reg = new System.Windows.Forms.ToolStripButton();
            this.m_remove_src_reg = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_up_src_reg = new System.Windows.Forms.ToolStripButton();
            this.m_down_src_reg = new System.Windows.Forms.ToolStripButton();
            this.label3 = new System.Windows.Forms.Label();
            this.m_pic = new System.Windows.Forms.PictureBox();
            this.m_label_headline_1 = new System.Windows.Forms.Label();
            this.m_first_row_headline_1 = new System.Windows.Forms.CheckBox();
            this.m_src_regexp_1 = new System.Windows.Forms.CheckBox();
            this.m_label_src_column = new System.Windows.Forms.Label();
            this.m_src_column = new System.Windows.Forms.ComboBox();
            this.m_tab_2 = new System.Windows.Forms.TabPage();
            this.m_tbl_2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_src_list_2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_toolbar_regexp_src_2 = new System.Windows.Forms.ToolStrip();
            this.m_add_src_reg_2 = new System.Windows.Forms.ToolStripButton();
            this.m_edit_src_reg_2 = new System.Windows.Forms.ToolStripButton();
            this.m_remove_src_reg_2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_up_src_reg_2 = new System.Windows.Forms.ToolStripButton();
            this.m_down_src_reg_2 = new System.Windows.Forms.ToolStripButton();
            this.label4 = new System.Windows.Forms.Label();
            this.m_pic_2 = new System.Windows.Forms.PictureBox();
            this.m_label_headline_2 = new System.Windows.Forms.Label();
            this.m_first_row_headline_2 = new System.Windows.Forms.CheckBox();
            this.m_src_regexp_2 = new System.Windows.Forms.CheckBox();
            this.m_label_src_column_2 = new System.Windows.Forms.Label();
            this.m_src_column_2 = new System.Windows.Forms.ComboBox();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_main_tab.SuspendLayout();
            this.m_tab_1.SuspendLayout();
            this.m_tbl_1.SuspendLayout();
            this.m_toolbar_regexp_src.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic)).BeginInit();
            this.m_tab_2.SuspendLayout();
            this.m_tbl_2.SuspendLayout();
            this.m_toolbar_regexp_src_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_main_tab
            // 
            this.m_main_tab.Controls.Add(this.m_tab_1);
            this.m_main_tab.Controls.Add(this.m_tab_2);
            resources.ApplyResources(this.m_main_tab, "m_main_tab");
            this.m_main_tab.Name = "m_main_tab";
            this.m_main_tab.SelectedIndex = 0;
            // 
            // m_tab_1
            // 
            this.m_tab_1.Controls.Add(this.m_textmatch);
            this.m_tab_1.Controls.Add(this.m_label_textmatch);
            this.m_tab_1.Controls.Add(this.m_tbl_1);
            this.m_tab_1.Controls.Add(this.label3);
            this.m_tab_1.Controls.Add(this.m_pic);
            this.m_tab_1.Controls.Add(this.m_label_headline_1);
            this.m_tab_1.Controls.Add(this.m_first_row_headline_1);
            this.m_tab_1.Controls.Add(this.m_src_regexp_1);
            this.m_tab_1.Controls.Add(this.m_label_src_column);
            this.m_tab_1.Controls.Add(this.m_src_column);
            resources.ApplyResources(this.m_tab_1, "m_tab_1");
            this.m_tab_1.Name = "m_tab_1";
            this.m_tab_1.UseVisualStyleBackColor = true;
            // 
            // m_textmatch
            // 
            resources.ApplyResources(this.m_textmatch, "m_textmatch");
            this.m_textmatch.Name = "m_textmatch";
            this.m_textmatch.TextChanged += new System.EventHandler(this.OnMatchtextChanged);
            // 
            // m_label_textmatch
            // 
            resources.ApplyResources(this.m_label_textmatch, "m_label_textmatch");
            this.m_label_textmatch.Name = "m_label_textmatch";
            // 
            // m_tbl_1
            // 
            resources.ApplyResources(this.m_tbl_1, "m_tbl_1");
            this.m_tbl_1.Controls.Add(this.m_src_list, 0, 1);
            this.m_tbl_1.Controls.Add(this.m_toolbar_regexp_src, 0, 0);
            this.m_tbl_1.Name = "m_tbl_1";
            // 
            // m_src_list
            // 
            this.m_src_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_expression});
            resources.ApplyResources(this.m_src_list, "m_src_list");
            this.m_src_list.FullRowSelect = true;
            this.m_src_list.MultiSelect = false;
            this.m_src_list.Name = "m_src_list";
            this.m_src_list.UseCompatibleStateImageBehavior = false;
            this.m_src_list.View = System.Windows.Forms.View.Details;
            this.m_src_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChangeSrcList_1);
            this.m_src_list.DoubleClick += new System.EventHandler(this.OnSrcList1DblClick);
            // 
            // m_col_expression
            // 
            resources.ApplyResources(this.m_col_expression, "m_col_expression");
            // 
            // m_toolbar_regexp_src
            // 
            this.m_toolbar_regexp_src.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar_regexp_src.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_src_reg,
            this.m_edit_src_reg,
            this.m_remove_src_reg,
            this.toolStripSeparator1,
            this.m_up_src_reg,
            this.m_down_src_reg});
            resources.ApplyResources(this.m_toolbar_regexp_src, "m_toolbar_regexp_src");
            this.m_toolbar_regexp_src.Name = "m_toolbar_regexp_src";
            this.m_toolbar_regexp_src.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // m_add_src_reg
            // 
            resources.ApplyResources(this.m_add_src_reg, "m_add_src_reg");
            this.m_add_src_reg.Name = "m_add_src_reg";
            this.m_add_src_reg.Click += new System.EventHandler(this.AddSelectionCriteriaExpression);
            // 
            // m_edit_src_reg
            // 
            resources.ApplyResources(this.m_edit_src_reg, "m_edit_src_reg");
            this.m_edit_src_reg.Name = "m_edit_src_reg";
            this.m_edit_src_reg.Click += new System.EventHandler(this.EditSelectionCriteriaExpression);
            // 
            // m_remove_src_reg
            // 
            resources.ApplyResources(this.m_remove_src_reg, "m_remove_src_reg");
            this.m_remove_src_reg.Name = "m_remove_src_reg";
            this.m_remove_src_reg.Click += new System.EventHandler(this.RemoveSelectionCriteriaExpression);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_up_src_reg
            // 
            this.m_up_src_reg.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ArrowUpSmall;
            resources.ApplyResources(this.m_up_src_reg, "m_up_src_reg");
            this.m_up_src_reg.Name = "m_up_src_reg";
            this.m_up_src_reg.Click += new System.EventHandler(this.SelectionCriteriaExpressionUp);
            // 
            // m_down_src_reg
            // 
            this.m_down_src_reg.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ArrowDnSmall;
            resources.ApplyResources(this.m_down_src_reg, "m_down_src_reg");
            this.m_down_src_reg.Name = "m_down_src_reg";
            this.m_down_src_reg.Click += new System.EventHandler(this.SelectionCriteriaExpressionDown);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_pic
            // 
            resources.ApplyResources(this.m_pic, "m_pic");
            this.m_pic.Name = "m_pic";
            this.m_pic.TabStop = false;
            // 
            // m_label_headline_1
            // 
            resources.ApplyResources(this.m_label_headline_1, "m_label_headline_1");
            this.m_label_headline_1.Name = "m_label_headline_1";
            // 
            // m_first_row_headline_1
            // 
            resources.ApplyResources(this.m_first_row_headline_1, "m_first_row_headline_1");
            this.m_first_row_headline_1.Name = "m_first_row_headline_1";
            this.m_first_row_headline_1.UseVisualStyleBackColor = true;
            this.m_first_row_headline_1.Click += new System.EventHandler(this.OnFirstRow1);
            // 
            // m_src_regexp_1
            // 
            resources.ApplyResources(this.m_src_regexp_1, "m_src_regexp_1");
            this.m_src_regexp_1.Name = "m_src_regexp_1";
            this.m_src_regexp_1.UseVisualStyleBackColor = true;
            this.m_src_regexp_1.Click += new System.EventHandler(this.OnCheckRegExp_1);
            // 
            // m_label_src_column
            // 
            resources.ApplyResources(this.m_label_src_column, "m_label_src_column");
            this.m_label_src_column.Name = "m_label_src_column";
            // 
            // m_src_column
            // 
            this.m_src_column.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_src_column.FormattingEnabled = true;
            resources.ApplyResources(this.m_src_column, "m_src_column");
            this.m_src_column.Name = "m_src_column";
            // 
            // m_tab_2
            // 
            this.m_tab_2.Controls.Add(this.m_tbl_2);
            this.m_tab_2.Controls.Add(this.label4);
            this.m_tab_2.Controls.Add(this.m_pic_2);
            this.m_tab_2.Controls.Add(this.m_label_headline_2);
            this.m_tab_2.Controls.Add(this.m_first_row_headline_2);
            this.m_tab_2.Controls.Add(this.m_src_regexp_2);
            this.m_tab_2.Controls.Add(this.m_label_src_column_2);
            this.m_tab_2.Controls.Add(this.m_src_column_2);
            resources.ApplyResources(this.m_tab_2, "m_tab_2");
            this.m_tab_2.Name = "m_tab_2";
            this.m_tab_2.UseVisualStyleBackColor = true;
            // 
            // m_tbl_2
            // 
            resources.ApplyResources(this.m_tbl_2, "m_tbl_2");
            this.m_tbl_2.Controls.Add(this.m_src_list_2, 0, 1);
            this.m_tbl_2.Controls.Add(this.m_toolbar_regexp_src_2, 0, 0);
            this.m_tbl_2.Name = "m_tbl_2";
            // 
            // m_src_list_2
            // 
            this.m_src_list_2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.m_src_list_2, "m_src_list_2");
            this.m_src_list_2.FullRowSelect = true;
            this.m_src_list_2.MultiSelect = false;
            this.m_src_list_2.Name = "m_src_list_2";
            this.m_src_list_2.UseCompatibleStateImageBehavior = false;
            this.m_src_list_2.View = System.Windows.Forms.View.Details;
            this.m_src_list_2.SelectedIndexChanged += new System.EventHandler(this.OnSelChangeSrcList_2);
            this.m_src_list_2.DoubleClick += new System.EventHandler(this.OnSrcList2DblClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // m_toolbar_regexp_src_2
            // 
            this.m_toolbar_regexp_src_2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar_regexp_src_2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_src_reg_2,
            this.m_edit_src_reg_2,
            this.m_remove_src_reg_2,
            this.toolStripSeparator2,
            this.m_up_src_reg_2,
            this.m_down_src_reg_2});
            resources.ApplyResources(this.m_toolbar_regexp_src_2, "m_toolbar_regexp_src_2");
            this.m_toolbar_regexp_src_2.Name = "m_toolbar_regexp_src_2";
            this.m_toolbar_regexp_src_2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // m_add_src_reg_2
            // 
            resources.ApplyResources(this.m_add_src_reg_2, "m_add_src_reg_2");
            this.m_add_src_reg_2.Name = "m_add_src_reg_2";
            this.m_add_src_reg_2.Click += new System.EventHandler(this.AddNumberCriteriaExpression);
            // 
            // m_edit_src_reg_2
            // 
            resources.ApplyResources(this.m_edit_src_reg_2, "m_edit_src_reg_2");
            this.m_edit_src_reg_2.Name = "m_edit_src_reg_2";
            this.m_edit_src_reg_2.Click += new System.EventHandler(this.EditNumberCriteriaExpression);
            // 
            // m_remove_src_reg_2
            // 
            resources.ApplyResources(this.m_remove_src_reg_2, "m_remove_src_reg_2");
            this.m_remove_src_reg_2.Name = "m_remove_src_reg_2";
            this.m_remove_src_reg_2.Click += new System.EventHandler(this.RemoveNumberCriteriaExpression);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_up_src_reg_2
            // 
            this.m_up_src_reg_2.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ArrowUpSmall;
            resources.ApplyResources(this.m_up_src_reg_2, "m_up_src_reg_2");
            this.m_up_src_reg_2.Name = "m_up_src_reg_2";
            this.m_up_src_reg_2.Click += new System.EventHandler(this.NumberCriteriaExpressionUp);
            // 
            // m_down_src_reg_2
            // 
            this.m_down_src_reg_2.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ArrowDnSmall;
            resources.ApplyResources(this.m_down_src_reg_2, "m_down_src_reg_2");
            this.m_down_src_reg_2.Name = "m_down_src_reg_2";
            this.m_down_src_reg_2.Click += new System.EventHandler(this.NumberCriteriaExpressionDown);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_pic_2
            // 
            resources.ApplyResources(this.m_pic_2, "m_pic_2");
            this.m_pic_2.Name = "m_pic_2";
            this.m_pic_2.TabStop = false;
            // 
            // m_label_headline_2
            // 
            resources.ApplyResources(this.m_label_headline_2, "m_label_headline_2");
            this.m_label_headline_2.Name = "m_label_headline_2";
            // 
            // m_first_row_headline_2
            // 
            resources.ApplyResources(this.m_first_row_headline_2, "m_first_row_headline_2");
            this.m_first_row_headline_2.Name = "m_first_row_headline_2";
            this.m_first_row_headline_2.UseVisualStyleBackColor = true;
            this.m_first_row_headline_2.Click += new System.EventHandler(this.OnFirstRow2);
            // 
            // m_src_regexp_2
            // 
            resources.ApplyResources(this.m_src_regexp_2, "m_src_regexp_2");
            this.m_src_regexp_2.Name = "m_src_regexp_2";
            this.m_src_regexp_2.UseVisualStyleBackColor = true;
            this.m_src_regexp_2.Click += new System.EventHandler(this.OnCheckRegExp_2);
            // 
            // m_label_src_column_2
            // 
            resources.ApplyResources(this.m_label_src_column_2, "m_label_src_column_2");
            this.m_label_src_column_2.Name = "m_label_src_column_2";
            // 
            // m_src_column_2
            // 
            this.m_src_column_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_src_column_2.FormattingEnabled = true;
            resources.ApplyResources(this.m_src_column_2, "m_src_column_2");
            this.m_src_column_2.Name = "m_src_column_2";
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
            // CSVItemConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.Controls.Add(this.m_main_tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CSVItemConfiguration";
            this.m_main_tab.ResumeLayout(false);
            this.m_tab_1.ResumeLayout(false);
            this.m_tab_1.PerformLayout();
            this.m_tbl_1.ResumeLayout(false);
            this.m_tbl_1.PerformLayout();
            this.m_toolbar_regexp_src.ResumeLayout(false);
            this.m_toolbar_regexp_src.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic)).EndInit();
            this.m_tab_2.ResumeLayout(false);
            this.m_tab_2.PerformLayout();
            this.m_tbl_2.ResumeLayout(false);
            this.m_tbl_2.PerformLayout();
            this.m_toolbar_regexp_src_2.ResumeLayout(false);
            this.m_toolbar_regexp_src_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_2)).EndInit();
            this.ResumeLayout(false);

		}
	}

	#endregion
}
