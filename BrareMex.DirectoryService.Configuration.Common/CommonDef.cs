/*
 * Holds the configuration data model for the directory service. Hardware, schedule and plugin
 * items each have a typed CollectionBase list, and a schedule refers to hardware through the
 * strings in its ConfigLinks. XMLCFG reads and writes single child elements through XmlNode and
 * XmlWriter, and UserInterfaceConfiguration uses it to restore the last opened node. CsLog adds a
 * timestamp to each line and appends it to a file, checking the size limit and creating the file
 * before each write. InfoTextBox is a user control that hosts an inner TextBox, which paints a
 * gray display name over its right end and forwards text changes as OnModified.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Design;

using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BrareMex.DirectoryService.Configuration.Common
{
	// ConfigLinks
	public class ConfigLinks : System.Collections.CollectionBase
	{
		// Indexer
		public string this[int index] 
		{
			get
			{
				// The typed members here store only strings, so this cast fails only if another
				// object was put in through the collection's untyped IList interface.
				return (string) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		// Methods
		public int Add(string item)
		{
			// Returns the zero-based position of the new entry, and duplicates are stored again
			// rather than rejected.
			return List.Add(item);
		}
		
		public int IndexOf(string item)
		{
			return List.IndexOf(item);
		}
		
		public void Insert(int index, string item)
		{
			List.Insert(index, item);
		}
		
		public void Remove(string item)
		{
			// Only the first equal string is removed, and removing a string that is not present
			// throws ArgumentException from CollectionBase.
			List.Remove(item);
		}
		
		public bool Contains(string item)
		{
			return List.Contains(item);
		}
	}

	// ConfigHardware
    public class ConfigHardwareItem
	{
		/// <summary>
		/// Every field starts as an empty string, so readers get "" rather than null until a value
		/// is assigned.
		/// </summary>
		public string	DisplayName = "";
		public string	Address = "";
		public string	Password = "";
		public string	Description = "";
		public string	BoxID = "";
	}
		
	// ConfigHardwareItemCollection
	public class ConfigHardwareItemCollection : System.Collections.CollectionBase
	{
		// Indexer
		public ConfigHardwareItem this[int index] 
		{
			get
			{
				return (ConfigHardwareItem) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		// Methods
		public int Add(ConfigHardwareItem item)
		{
			// Returns the new index, and adding null throws ArgumentNullException from
			// CollectionBase's default validation.
			return List.Add(item);
		}
		
		public int IndexOf(ConfigHardwareItem item)
		{
			// ConfigHardwareItem does not override Equals, so IndexOf, Contains and Remove match
			// only the same instance, never an equal copy.
			return List.IndexOf(item);
		}
		
		public void Insert(int index, ConfigHardwareItem item)
		{
			List.Insert(index, item);
		}
		
		public void Remove(ConfigHardwareItem item)
		{
			List.Remove(item);
		}
		
		public bool Contains(ConfigHardwareItem item)
		{
			return List.Contains(item);
		}
	}
	
	
	// ConfigSCheduleItem
    public class ConfigScheduleItem
	{
		/// <summary>
		/// ScheduleType has no initializer, so a new item holds the enum's zero value.
		/// </summary>
		public ScheduleType	ScheduleType;
		public string		DisplayName = "";
		/// <summary>
		/// Time is taken from the clock when the item is constructed, so a new item carries its
		/// creation time until it is set.
		/// </summary>
		public System.DateTime Time = DateTime.Now;
		/// <summary>
		/// Unlike Time, this starts at a fixed constant in the past rather than at the current
		/// time.
		/// </summary>
		public System.DateTime LastExecutionTime = new DateTime(2000, 1, 1, 0, 0, 0);
		
		public int			Enable = 1;
		public int			MinuteInterval = 15;
		public int			WeekDay = 15;
		public string		ScheduleId = "";
		public string		Description =  "";

		// List of assigned hardware
		public ConfigLinks	HardwareLinks = new ConfigLinks();
	}
	
	// ConfigScheduleItemCollection
	public class ConfigScheduleItemCollection : System.Collections.CollectionBase
	{
		// Indexer
		public ConfigScheduleItem this[int index] 
		{
			get
			{
				// The getter returns the stored instance itself, so a change made through the
				// returned item is seen through the collection too.
				return (ConfigScheduleItem) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		// Methods
		public int Add(ConfigScheduleItem item)
		{
			return List.Add(item);
		}
		
		public int IndexOf(ConfigScheduleItem item)
		{
			return List.IndexOf(item);
		}
		
		public void Insert(int index, ConfigScheduleItem item)
		{
			List.Insert(index, item);
		}
		
		public void Remove(ConfigScheduleItem item)
		{
			List.Remove(item);
		}
		
		public bool Contains(ConfigScheduleItem item)
		{
			return List.Contains(item);
		}
	}

	// ConfigPLuginItem
    public class ConfigPluginItem
	{
		public string DisplayName = "";
		/// <summary>
		/// The XML is held as a plain string and nothing here parses it.
		/// </summary>
		public string XmlData = "";
	}
		
	// ConfigPluginItemCollection
	public class ConfigPluginItemCollection : System.Collections.CollectionBase
	{
		// Indexer
		public ConfigPluginItem this[int index] 
		{
			get
			{
				return (ConfigPluginItem) List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		// Methods
		public int Add(ConfigPluginItem item)
		{
			return List.Add(item);
		}
		
		public int IndexOf(ConfigPluginItem item)
		{
			return List.IndexOf(item);
		}
		
		public void Insert(int index, ConfigPluginItem item)
		{
			List.Insert(index, item);
		}
		
		public void Remove(ConfigPluginItem item)
		{
			List.Remove(item);
		}
		
		public bool Contains(ConfigPluginItem item)
		{
			return List.Contains(item);
		}
	}
	
	// UserInterfaceConfiguration
	public class UserInterfaceConfiguration
	{
		public string	LastNode = "";

		public UserInterfaceConfiguration()
		{

		}
		
		public UserInterfaceConfiguration(XmlNode Configuration)
		{
			// Configuration must not be null because its ChildNodes are read directly; a missing
			// or empty LastOpenedNode element leaves LastNode as "".
			LastNode = XMLCFG.GetElementString(Configuration, "LastOpenedNode");
		}
	}

	public class XMLCFG
	{
		public static void SetElementString(XmlWriter writer, string Element, string Value)
		{
			writer.WriteElementString(Element, Value);
		}

		/// <summary>
		/// Writes lowercase "true" or "false", which GetElementBool accepts because its comparison
		/// ignores case.
		/// </summary>
		public static void SetElementBool(XmlWriter writer, string Element, bool Value)
		{
			if (Value == true)
				writer.WriteElementString(Element, "true");
			else
				writer.WriteElementString(Element, "false");
		}

		/// <summary>
		/// Searches only direct children, matches Name exactly and case-sensitively, and the first
		/// match wins. The value is the InnerText of that element's first child only, so
		/// &lt;A&gt;x&lt;B/&gt;y&lt;/A&gt; yields "x".
		/// </summary>
		public static string GetElementString(XmlNode Parent, string Element)
		{
			foreach (XmlNode xmlNode in Parent.ChildNodes)
			{
				if (xmlNode.Name == Element)
				{
					// An empty element such as <Name/> has no first child, and breaking out here
					// gives the same "" as a missing element.
					if (xmlNode.FirstChild == null)
						break;
					return xmlNode.FirstChild.InnerText;
				}
			}
			return "";
		}
		
		/// <summary>
		/// Returns true only when the first child's text lowercases to "true", so "TRUE" gives true
		/// but "1" gives false. A match that is not true does not end the scan, so a later element
		/// of the same name can still return true.
		/// </summary>
		public static bool GetElementBool(XmlNode Parent, string Element)
		{
			foreach (XmlNode xmlNode in Parent.ChildNodes)
			{
				if (xmlNode.Name == Element)
				{
					if (xmlNode.FirstChild == null)
						break;
					string	strBoolean = xmlNode.FirstChild.InnerText;
					if (strBoolean.ToLower() == "true")
						return true;
				}
			}
			return false;
		}
	}

	public enum LogfileOverflowMode
	{
		LogfileOverflowDestroy	= 0,
		LogfileOverflowNumerize	= 1
	};
	
	/// <summary>
	/// Entwicklerlog-Klasse
	/// </summary>
	public class CsLog
	{
		private const string LogFile = "c:\\BrareMex.DirectoryService.log";

		private string				m_logfile = LogFile;
		/// <summary>
		/// The value -1 means no size limit, and CheckFileSize returns at once when it sees it.
		/// </summary>
		private long				m_max_size = -1;
		/// <summary>
		/// m_mode stays at its default, LogfileOverflowDestroy, unless the three-argument
		/// constructor sets it.
		/// </summary>
		private	LogfileOverflowMode	m_mode;

		// Log-Objekt für den Entwickler
		public CsLog()
		{
		}

		public CsLog(string Logfile)
		{
			m_logfile = Logfile;
		}

		public CsLog(string Logfile, long MaximumFileSize)
		{
			m_logfile = Logfile;
			m_max_size = MaximumFileSize;
		}

		public CsLog(string Logfile, long MaximumFileSize, LogfileOverflowMode Mode)
		{
			m_logfile = Logfile;
			m_max_size = MaximumFileSize;
			m_mode = Mode;
		}

		// public Log-Funktionen
		public void LogString(string LogString)
		{
			// All exceptions are swallowed, so logging never throws to the caller and a line that
			// cannot be written is lost.
			try
			{
				DateTime ct = DateTime.Now.ToLocalTime();
				// The prefix has the form [dd.MM.yyyy HH:mm:ss.fff] with zero padding, so second 3
				// and millisecond 42 appear as ":03.042".
				LogString = String.Format("[{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}.{6:D3}] ", ct.Day, ct.Month, ct.Year, ct.Hour, ct.Minute, ct.Second, ct.Millisecond) + LogString;

				// An empty file name turns off file output, although the timestamp has already
				// been built.
				if (m_logfile == "")
					return;

				try
				{
					// The order matters: the size check may delete or rename the current file, and
					// EnsureFile then recreates an empty one before the append.
					CheckFileSize();

					EnsureFile();

					// Anhängen
					StreamWriter filewriter = File.AppendText(m_logfile);
					// The writer is opened and closed for each line, so no handle stays open
					// between calls.
					filewriter.WriteLine(LogString);			
					filewriter.Flush();
					filewriter.Close();
				}
				catch
				{
					return;
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Follows the same path as LogString after formatting; a bad format string is caught by
		/// the outer try and the entry is dropped.
		/// </summary>
		public void LogFormat(string Format, params object[] args)
		{
			try
			{
				string LogString = String.Format(Format, args);

				DateTime ct = DateTime.Now.ToLocalTime();
				LogString = String.Format("[{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}.{6:D3}] ", ct.Day, ct.Month, ct.Year, ct.Hour, ct.Minute, ct.Second, ct.Millisecond) + LogString;

				if (m_logfile == "")
					return;

				try
				{
					CheckFileSize();

					EnsureFile();

					// Anhängen
					StreamWriter filewriter = File.AppendText(m_logfile);
					filewriter.WriteLine(LogString);			
					filewriter.Flush();
					filewriter.Close();

				}
				catch
				{
					return;
				}
			}
			catch 
			{
			}
		}
				
		// private Helper-Functions
		private void EnsureFile()
		{
			// Datei existiert nicht: ggf. Pfad erstellen und Datei anlegen
			try
			{
				// Acts only when the log file is missing, creating it empty so that the following
				// append writes into a new file.
				if (System.IO.File.Exists(m_logfile) == false)
				{
					Directory.CreateDirectory(Path.GetTempPath() + "PrirozaLogFiles");
					StreamWriter	filewriter = File.CreateText(m_logfile);
					filewriter.Flush();
					filewriter.Close();
				}
			}
			catch 
			{
			}

		}

		/// <summary>
		/// The limit is in bytes and the comparison is strict: with a limit of 1000, a 1001-byte
		/// file triggers overflow handling but a 1000-byte file does not.
		/// </summary>
		private void CheckFileSize()
		{
			if (m_max_size == -1)
				return;				// Overflow disabled

			if (m_logfile == "")
				return;

			FileInfo	info = new System.IO.FileInfo(m_logfile);
			
			// A file not written yet has no length to check.
			if (info.Exists && info.Length > m_max_size)
			{
				// Destroy deletes the file so the next write starts a fresh one, while Numerize
				// keeps the old content under a numbered name.
				if (m_mode == LogfileOverflowMode.LogfileOverflowDestroy)
				{
					// Löschen
					try
					{
						// If the delete fails, the error is swallowed and the append still goes to
						// the oversized file.
						File.Delete(m_logfile);
					}
					catch
					{
					}
				}
				else if (m_mode == LogfileOverflowMode.LogfileOverflowNumerize)
				{
					// Umnummerieren
					string	newname = GetNewLogfileName();
					
					// rename file
					try
					{
						File.Move(m_logfile, newname);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Finds the first unused numbered name in the log's folder: for dir\svc.log it tries
		/// dir\svc-0001.log, then dir\svc-0002.log, and so on, starting again from 1 on every call.
		/// </summary>
		private string GetNewLogfileName()
		{
			string	newname = this.m_logfile;

			// Read filename
			System.IO.FileInfo	info = new System.IO.FileInfo(m_logfile);
			int count = 1;
			string	testfile = "";

			for (;;)
			{
				// The D4 format pads the counter to four digits, so 12 becomes 0012 and counts
				// above 9999 simply get wider.
				testfile = String.Format("{0}\\{1}-{2:D4}{3}",info.DirectoryName, info.Name.Substring(0, info.Name.Length - info.Extension.Length), count, info.Extension);
				System.IO.FileInfo info1 = new System.IO.FileInfo(testfile);
				if (info1.Exists == false)
				{
					newname = testfile;
					break;
				}
				count++;
			}
			return newname;
		}
		
		// Static logging to default file
		public static void Log(string LogString)
		{
			try
			{
				DateTime ct = DateTime.Now.ToLocalTime();
				LogString = String.Format("[{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}.{6:D3}] ", ct.Day, ct.Month, ct.Year, ct.Hour, ct.Minute, ct.Second, ct.Millisecond) + LogString;

				try
				{
					// Anhängen
					StreamWriter filewriter = File.AppendText(CsLog.LogFile);
					filewriter.WriteLine(LogString);			
					filewriter.Flush();
					filewriter.Close();

				}
				catch
				{
					return;
				}
			}
			catch 
			{
			}
		}
		
		// Debugger
		public	static void Output(string Text)
		{
		}
					
		// Debugger
		public	static void Output(string Format, params object[] args)
		{
		}
	}
	
	/// <summary>
	/// Ausgabe der Errlorinformationen, nachdem ein Auftrag bearbeitet wurde
	/// </summary>
    public class JobExecutionInfo
	{
		public const uint	E_FAIL = 0x80004005;
			
		public			uint	ErrorCode = 0;
		public			bool	bWarning = false;

		// Format der Fehlermeldung
		public void ErrorTextFormat(string Format, params object[] args)
		{
			// A bad format string or a missing argument leaves ErrorText unchanged instead of
			// throwing.
			try
			{
				this.ErrorText = String.Format(Format, args);
			}
			catch
			{
			}
		}
		public string ErrorText = "";
	}

	/// <summary>
	/// Zusammenfassung für InfoTextbox.
	/// </summary>
    public class InfoTextBox : UserControl
	{
		// Event für Änderungen
		public		event EventHandler		OnModified;
		/// <summary>
		/// Text and Displayname pass straight through to the inner box; the control's own base Text
		/// is not used for display.
		/// </summary>
		public	override string Text
		{
			get
			{
				return m_inplace_box.Text;
			}
			set
			{
				// Setting Text raises the inner box's TextChanged, which reaches OnModified.
				m_inplace_box.Text = value;
			}
		}
		public string Displayname
		{
			get
			{
				return m_inplace_box.DisplayName;
			}
			set
			{
				m_inplace_box.DisplayName = value;
			}
		}
			
		// Textbox, in dei us Informationen angezeigt werden.
		private class _InfoTextBox : System.Windows.Forms.TextBox
		{
			// msgs
			private const int WM_PAINT = 0x0f;
		
			[System.Runtime.InteropServices.DllImport("user32")]
			static extern IntPtr GetWindowDC(IntPtr hwnd);
        
			private InfoTextBox m_parent;
		
			public			_InfoTextBox(InfoTextBox parent)
			{
				m_parent = parent;
				this.TextChanged += new System.EventHandler(this.On_InfoTextBoxTextChanged);
				this.KeyPress += new KeyPressEventHandler(this.On_InfoTextBoxKeyPress);
			}
			/// <summary>
			/// Any character key clears the label, so the gray name is left out of the next paint
			/// once the user types.
			/// </summary>
			private void	On_InfoTextBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
			{
				// Anzeige löschen
				m_displayname = "";
			}
			private void	On_InfoTextBoxTextChanged(object sender, System.EventArgs e)
			{
				// Forwards the event with the inner box as sender. The nested class can invoke the
				// parent's private event field, and the null check avoids a throw when no handler
				// is attached.
				if (m_parent.OnModified != null)
					m_parent.OnModified(sender, e);
			}
		
			private string	m_displayname = "";
			public string	DisplayName
			{
				set
				{
					m_displayname = value;
					// Invalidate queues a WM_PAINT, so the new label is drawn without waiting for
					// another change.
					this.Invalidate();
				}
				get
				{
					return m_displayname;
				}
			}
			
			/// <summary>
			/// The TextBox paints itself first and the label is drawn on top afterwards, since a
			/// native TextBox does not route its drawing through OnPaint. The handle check limits
			/// this to paint messages for this window.
			/// </summary>
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				if ( m.Msg == WM_PAINT && m.HWnd == this.Handle )
				{
					base.WndProc(ref m);
				
					// Draws on the box's own surface; coordinates are relative to its corner.
					using (Graphics g = this.CreateGraphics())
					{
						this.OnCustomPaint(g);
					}

					return;
				}

				base.WndProc(ref m);
			}
			/// <summary>
			/// Places the label near the right edge: with Bounds.Right 383 and a label 60 wide, X =
			/// 383 - 60 - 10 = 313, and Y is Location.Y plus 3.
			/// </summary>
			protected void OnCustomPaint(System.Drawing.Graphics graph)
			{
				SizeF	size = graph.MeasureString(m_displayname, Font);
				PointF	point = Location;
				point.X = Bounds.Right - size.Width - 10;
				point.Y += 3;

				RectangleF	r1 = new RectangleF(point, size);
			
				StringFormat	f = new StringFormat();
				f.Alignment = System.Drawing.StringAlignment.Far;
				f.LineAlignment = System.Drawing.StringAlignment.Center;
			
				// Nothing is drawn for an empty name, which is how clearing it on a key press
				// hides the label.
				if (m_displayname != "")
					graph.DrawString(m_displayname, Font, new SolidBrush(Color.Gray), r1, f );							
			}
		}
		
		
		private System.ComponentModel.IContainer components;

		public			InfoTextBox()
		{
			// This must run first because it creates m_dummy, which is then hidden; the visible
			// box is the docked inner box added afterwards.
			InitializeComponent();
			
			// Eigentliches Textfeld erstellen
			m_inplace_box = new _InfoTextBox(this);
			m_inplace_box.Dock = DockStyle.Fill;
			m_dummy.Visible = false;
			
			Controls.Add(m_inplace_box);
			m_inplace_box.Visible = true;
		}
		
		// Verstecktes Textfeld, steht für Settings im Control Host zur Verfügung
		private System.Windows.Forms.TextBox m_dummy;
		
		// Tatsächliches Textfeld
		private _InfoTextBox m_inplace_box;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_dummy = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_dummy
			// 
			this.m_dummy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dummy.Location = new System.Drawing.Point(0, 0);
			this.m_dummy.Name = "m_dummy";
			this.m_dummy.Size = new System.Drawing.Size(383, 20);
			this.m_dummy.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_dummy);
			this.Name = "InfoTextBox";
			this.Size = new System.Drawing.Size(383, 21);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}	
}
