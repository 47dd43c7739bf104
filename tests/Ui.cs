using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>The helpers the tests share to drive the forms and run programs (used through "using static").</summary>
	internal static class Ui
	{
		/// <summary>The control of that name under root.</summary>
		internal static T C<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		/// <summary>The private field of that name (controls, tool strip items, other members).</summary>
		internal static T F<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		internal static ToolStripItem Tool(Control root, string bar, string item)
		{
			return C<ToolStrip>(root, bar).Items[item];
		}

		/// <summary>A user's click on a control that has no PerformClick (check boxes).</summary>
		internal static void Click(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Runs start, which opens modal dialogs, while a timer hands each step in turn the top-most open form;
		/// a step returns false while its form is not up yet. Steps that open a further dialog post that click.
		/// A step that throws, or none matching within 30 s, closes the modal dialogs: the test fails instead of hanging.
		/// </summary>
		internal static void Drive(Action start, params Func<Form, bool>[] steps)
		{
			Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(steps);
			DateTime end = DateTime.Now.AddSeconds(30);
			Exception failed = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
				if (top != null && top.Modal && (failed != null || DateTime.Now > end))
					top.DialogResult = DialogResult.Cancel;
				else if (queue.Count > 0 && top != null && failed == null)
				{
					try
					{
						if (queue.Peek()(top))
							queue.Dequeue();
					}
					catch (Exception e)
					{
						failed = e;
					}
				}
			};
			timer.Start();
			start();
			timer.Stop();
			if (failed != null)
				ExceptionDispatchInfo.Capture(failed).Throw();
			Assert.Empty(queue);
		}

		/// <summary>A step that fills the dialog of the named class and clicks its OK (by class name, so that it also matches the dialogs
		/// of the copy of the assembly that the plugin loader loads with Assembly.LoadFile).</summary>
		internal static Func<Form, bool> Ok(string dialog, Action<Form> fill)
		{
			return f => {
				if (f.GetType().Name != dialog) return false;
				fill(f);
				C<Button>(f, "m_ok").PerformClick();
				return true;
			};
		}

		/// <summary>A step that answers a message box with Yes.</summary>
		internal static bool Yes(Form f)
		{
			if (f.GetType().Name != "MessageBoxForm") return false;
			f.DialogResult = DialogResult.Yes;
			return true;
		}

		/// <summary>A step that notes a message box's text and answers it.</summary>
		internal static Func<Form, bool> Answer(DialogResult result, List<string> texts)
		{
			return f => {
				if (f.GetType().Name != "MessageBoxForm") return false;
				texts.Add(F<string>(f, "msgbox_text"));
				f.DialogResult = result;
				return true;
			};
		}

		/// <summary>
		/// Shows a source plugin's page as the tool shows it for the plugin's node and drives its tool bar m_source_toolbar as a
		/// user does: m_add_KIND through the list dialog of the named class (name "Name"), m_prop_KIND (description "edited"),
		/// m_clone_KIND, then m_remove_KIND of the first row. Returns the rows the page lists then.
		/// </summary>
		internal static string[] AddEditCloneRemove(OmServicePlugin plugin, string kind, string dialog)
		{
			Form host = new Form();
			host.Controls.Add(plugin.SubDialog);
			host.Show();
			plugin.InitList(new TreeView(), new TreeNode());
			plugin.UpdateList(new CfgTreeNode(plugin));
			ListView list = C<ListView>(host, "m_" + kind + "_list");
			Func<string, ToolStripItem> button = name => Tool(host, "m_source_toolbar", "m_" + name + "_" + kind);

			Drive(button("add").PerformClick, Ok(dialog, f => C<TextBox>(f, "m_name").Text = "Name"));
			Select(list, 0);
			Drive(button("prop").PerformClick, Ok(dialog, f => C<TextBox>(f, "m_description").Text = "edited"));
			Select(list, 0);
			button("clone").PerformClick();
			Select(list, 0);
			Drive(button("remove").PerformClick, Yes);
			string[] rows = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
			host.Close();
			return rows;
		}

		/// <summary>Shows the list's tab page, as a user does, and selects one row.</summary>
		internal static void Select(ListView list, int index)
		{
			Control page = list;
			while (page != null && !(page is TabPage))
				page = page.Parent;
			if (page != null)
				((TabControl)page.Parent).SelectedTab = (TabPage)page;
			foreach (ListViewItem i in list.Items)
				i.Selected = i.Index == index;
			Application.DoEvents();
		}

		/// <summary>Runs a program to its end; it must succeed.</summary>
		internal static void Run(string program, string arguments)
		{
			Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
		}

		/// <summary>Polls the condition for up to 30 s.</summary>
		internal static bool WaitFor(Func<bool> condition)
		{
			for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(200))
				if (condition())
					return true;
			return false;
		}
	}
}
