using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Summary description for InfoWindow.
	/// </summary>
	public class InfoWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_headline;
		private System.Windows.Forms.Label m_version_label;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label m_version;
		private System.Windows.Forms.Button m_ok;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="InfoWindow"/> class.
		/// </summary>
		public InfoWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// set version string
			m_version.Text = GetVersion ();
		}

    #region Event handlers

		/// <summary>
		/// Called when the user pressed OK.
		/// </summary>
		/// <param name="sender">unknown object</param>
		/// <param name="e">event arguments</param>
		private void OnOK(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
    #endregion
    
		/// <summary>
		/// Gets version string.
		/// </summary>
		/// <returns>version string</returns>
		public string GetVersion ()
    {
				// Shown unchanged when the assembly has no file version attribute. The leading
				// space matches the formatted form below.
				string tVersion = " 2.1.0.0";
				object[] aAttribs = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(
					typeof(System.Reflection.AssemblyFileVersionAttribute), false );
				if (aAttribs.Length>0)
				{
					tVersion = ((System.Reflection.AssemblyFileVersionAttribute)aAttribs[0]).Version;
					string[] tVersionTokens= tVersion.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
					tVersion = String.Format(" {0}.{1}.{2}.{3}", tVersionTokens[0], tVersionTokens[1], tVersionTokens[2],tVersionTokens[3]);
					// The " x64" suffix is added only when a file version attribute was found.
					if (IsX64 ())
					{
						tVersion += " x64";
					}
				}
				return tVersion;
    }
    
		/// <summary>
		/// Determines whether OS is 64 bit.
		/// </summary>
		/// <returns>true if OS is 64 bit, false otherwise</returns>
		/// <remarks>Taken from
		/// http://stackoverflow.com/a/2401489
		/// </remarks>
		private bool IsX64 ()
		{
			// see http://stackoverflow.com/a/2401489
			string architectureVariable = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
			// True when the variable contains "64", as in "AMD64". False when the variable is
			// unset.
			if (architectureVariable != null && architectureVariable.Contains ("64"))
				return true;
			return false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoWindow));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_headline = new System.Windows.Forms.Label();
			this.m_version_label = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_version = new System.Windows.Forms.Label();
			this.m_ok = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// m_headline
			// 
			resources.ApplyResources(this.m_headline, "m_headline");
			this.m_headline.Name = "m_headline";
			// 
			// m_version_label
			// 
			resources.ApplyResources(this.m_version_label, "m_version_label");
			this.m_version_label.Name = "m_version_label";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_version
			// 
			resources.ApplyResources(this.m_version, "m_version");
			this.m_version.Name = "m_version";
			// 
			// m_ok
			// 
			resources.ApplyResources(this.m_ok, "m_ok");
			this.m_ok.Name = "m_ok";
			this.m_ok.UseVisualStyleBackColor = true;
			this.m_ok.Click += new System.EventHandler(this.OnOK);
			// 
			// InfoWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_version);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_version_label);
			this.Controls.Add(this.m_headline);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoWindow";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
