/*
 * Wraps a plugin assembly loaded from a file and calls static methods of one type in it by
 * reflection. The constructor finds that type and fetches the node image, display name and a
 * dialog control from it. Later calls look up their method by name each time and pass that control
 * along where the method takes it. A missing method is skipped, except Execute, which reports
 * E_FAIL.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Reflection;

	public class OmServicePlugin
	{
		private object			m_plugin;
		private Image			m_image;
		private string			m_path;
		private string          m_name;
		private CfgNodeType     m_node_type;
		private Control			m_control;
		private Type			m_dlltype;

		public OmServicePlugin(string Path)
		{
			m_path = Path;

			// Assembly.LoadFile loads from the exact path; a bad path or file throws out of the
			// constructor.
			Assembly  PluginAssembly = System.Reflection.Assembly.LoadFile(Path);

			// Get the dll type information
			m_dlltype = PluginAssembly.GetType("BrareMex.DirectoryService.Configuration.DLLInformation");
			
			// GetMethod by name alone throws AmbiguousMatchException if the type declares
			// overloads of that name.
			MethodInfo MethodNamespace = m_dlltype.GetMethod("GetNamespace");		
			MethodInfo MethodImage     = m_dlltype.GetMethod("GetNodeImage");		
			MethodInfo MethodName      = m_dlltype.GetMethod("GetLocalizedDisplayname");
			MethodInfo MethodBuild     = m_dlltype.GetMethod("BuildPluginDialog");		


			if(MethodNamespace != null)
			{
				string Namespace = (string)MethodNamespace.Invoke(null,null);
			}

			if(MethodImage != null)
			{
				// Invoke with a null target works only for static methods; the results are cast,
				// so a wrong return type throws InvalidCastException.
				m_image = (Image)MethodImage.Invoke(null,null);
			}
	
			if(MethodName != null)
			{
				m_name = (string)MethodName.Invoke(null,null);
			}

			if(MethodBuild != null)
			{
				// This control is the first argument passed to InitList, UpdateList and Reload.
				m_control = (Control)MethodBuild.Invoke(null,null);
			}

		}

		public void InitList(TreeView tree, TreeNode parent_node)
		{
			if(m_dlltype != null)
			{
				MethodInfo MethodInit      = m_dlltype.GetMethod("InitList");
				if(MethodInit != null)
				{
					MethodInit.Invoke(null,new object[]{m_control,tree,parent_node});
				}
			}
		}

		public void UpdateList(TreeNode parent_node)
		{
			if(m_dlltype != null)
			{
				MethodInfo MethodUpdate    = m_dlltype.GetMethod("UpdateList");
				if(MethodUpdate != null)
				{
					MethodUpdate.Invoke(null,new object[]{m_control,parent_node});
				}
			}
		}

		public void Reload()
		{
			if(m_dlltype != null)
			{
				MethodInfo MethodReload = m_dlltype.GetMethod("Reload");
				if(MethodReload != null)
				{
					MethodReload.Invoke(null,new object[]{m_control});
				}
			}
		}

		public void LoadPredecessorItems(string ScheduleId)
		{
			if(m_dlltype != null)
			{
				MethodInfo MethodLoad = m_dlltype.GetMethod("LoadPredecessorItems");
				if(MethodLoad != null)
				{
					MethodLoad.Invoke(null,new object[]{ScheduleId});
				}
			}
		}

		public JobExecutionInfo Execute(DateTime StartReference, CsLog LogEngine)
		{
			// On both failure paths the returned info carries E_FAIL and a message naming the file
			// path.
			JobExecutionInfo info = new JobExecutionInfo();

			if(m_dlltype != null)
			{
				MethodInfo MethodExecute = m_dlltype.GetMethod("Execute");
				if(MethodExecute != null)
				{
					// An exception inside the plugin's Execute arrives wrapped in a
					// TargetInvocationException.
					info = (JobExecutionInfo)MethodExecute.Invoke(null,new object[]{StartReference,LogEngine});
				}
				else
				{
					info.ErrorTextFormat("The dll '{0}' cannot be executed correctly. The execution method was not found.",m_path);
					info.ErrorCode = JobExecutionInfo.E_FAIL;
				}
			}
			else
			{
				info.ErrorTextFormat("The dll '{0}' cannot be executed correctly.",m_path);
				info.ErrorCode = JobExecutionInfo.E_FAIL;
			}

			return info;
		}

		public object Interface
		{
			get
			{
				return m_plugin;
			}
		}

		public Image NodeImage
		{
			get
			{
				return m_image;
			}
		}

		public string  Path
		{
			get
			{
				return m_path;
			}
		}

		public string PluginName
		{
			get
			{
				return m_name;
			}
		}

		public CfgNodeType NodeType
		{
			get
			{
				return m_node_type;
			}
		}

		public Control SubDialog
		{
			get
			{
				return m_control;
			}
		}

	}
}
