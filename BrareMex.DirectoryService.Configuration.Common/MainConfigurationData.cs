/*
 * Holds the service configuration in memory and reads and writes it as one XML file. Load parses
 * the file into the hardware, schedule and plugin collections, the user-interface settings and the
 * log path. Save writes the same structure back, so element names in the two must match. Lookup
 * helpers find items by id or name, and MustExecuteScheduleItem decides whether a schedule falls
 * due in the current minute. Load replaces the public collection fields with new lists, so
 * references taken before a Load can point to the old lists.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Xml;
	using System.Windows.Forms;
	using System.IO;

	public class MainConfigurationData
	{
		/// <summary>
		/// Default log file name; a loaded GlobalConfiguration section replaces it, with an empty
		/// string if that section has no Logpath.
		/// </summary>
		public string LogFile = "BrareMex.Directory.Service.Log";
        /// <summary>
        /// Null until Load finds a UserInterfaceConfiguration section or CreateUserInterfaceConfig
        /// makes one.
        /// </summary>
        public UserInterfaceConfiguration UserInterface;
		public ConfigHardwareItemCollection            HardwareItems = new ConfigHardwareItemCollection();
		public ConfigScheduleItemCollection            ScheduleItems = new ConfigScheduleItemCollection();
		public ConfigPluginItemCollection              PluginItems = new ConfigPluginItemCollection();

		public const string CONFIGURATION_FILE = "BrareMex.Directory.Service.Config";

		/// <summary>
		/// Time and LastExecutionTime values whose Ticks are at or below this are written with a
		/// "[No Entry]" label instead of a formatted date.
		/// </summary>
		public const long NULL_TIME = 630822816000000000L;

		public void Load()
		{
			Load(Application.StartupPath+@"\"+CONFIGURATION_FILE);
		}

		public void Load(string Filename)
		{
			// Any failure, from a missing file to a bad number in a schedule, ends the load
			// silently: sections read before it keep their new values and the rest keep what they
			// had.
			try
			{ 
				XmlDocument document = new XmlDocument();
				document.Load(Filename);
	
				// Sections are matched by element name under the root, so their order in the file
				// does not matter and unknown names are skipped; a section that appears twice ends
				// up as the later copy.
				foreach(XmlNode first in document.DocumentElement.ChildNodes)
				{
					switch(first.Name)
					{
						case "UserInterfaceConfiguration":
							UserInterface   = new UserInterfaceConfiguration(first);
							break;
						case "HardwareConfiguration":
							HardwareItems   = GetHardwareItems(first);
							break;
						case "PluginConfiguration":
							PluginItems = GetPluginItems(first);
							break;
						case "ScheduleConfiguration":
							ScheduleItems   = GetScheduleItems(first);
							break;
						case "GlobalConfiguration":
							LogFile  = GetElementString(first,"Logpath");
							break;
                    }
				}
			}catch
			{
            }
		}

        /// <summary>
        /// Returns the existing settings or makes empty ones on first use, so callers never get
        /// null.
        /// </summary>
        public UserInterfaceConfiguration CreateUserInterfaceConfig()
        {
            if (UserInterface == null)
            {
                UserInterface = new UserInterfaceConfiguration();
            }

            return UserInterface;
        }	

		/// <summary>
		/// Compares display names after lowercasing both, so "Foo" matches "FOO"; returns the first
		/// match or null.
		/// </summary>
		public ConfigPluginItem GetPluginItem(string PluginName)
		{
			foreach(ConfigPluginItem item in PluginItems)
			{
				if(item.DisplayName.ToLower() == PluginName.ToLower())
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same match as GetPluginItem and adds a new item only when none matches, so
		/// repeated calls return the same object. The new item has only its display name set.
		/// </summary>
		public ConfigPluginItem CreatePluginItem(string PluginName)
		{
			foreach(ConfigPluginItem item in PluginItems)
			{
				if(item.DisplayName.ToLower() == PluginName.ToLower())
				{
					return item;
				}
			}
			ConfigPluginItem plugin = new ConfigPluginItem();
			plugin.DisplayName = PluginName;
			PluginItems.Add(plugin);
			return plugin;
		}

		/// <summary>
		/// An unknown id returns false without logging anything.
		/// </summary>
		public bool MustExecuteScheduleItem(string ScheduleGuid, DateTime StartReference, CsLog LogEngine)
		{
			ConfigScheduleItem item = GetScheduleItem(ScheduleGuid);
			if(item != null)
			{
				return MustExecuteScheduleItem(item,StartReference,LogEngine);
			}
			return false;
		}

		/// <summary>
		/// Every check is to the minute: any call during a matching minute returns true, so two
		/// calls in that minute both do. The log engine is optional, the weekly and monthly cases
		/// log only the opening line, and an unknown schedule type returns false.
		/// </summary>
		public bool MustExecuteScheduleItem(ConfigScheduleItem item, DateTime StartReference, CsLog LogEngine)
		{
			DateTime CurrentTime = DateTime.Now;

			if(LogEngine != null)
			{
				LogEngine.LogFormat("Checking schedule '{0}' for current time.",item.DisplayName);
			}

			switch(item.ScheduleType)
			{
				case ScheduleType.ScheduleTypeMinute:
				{
					int startMinute = StartReference.Minute;
					int interval = item.MinuteInterval;
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Schedule '{0}' is per minute.",item.DisplayName);
					}
					
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Item Minute {0} --> Current Minute {1} / Start Minute {2}.",item.MinuteInterval,CurrentTime.Minute,startMinute);
					}
					// The delta counts the minutes since the start reference, so any interval
					// keeps its spacing across hours. An interval of 0 is never due.
					long delta = CurrentTime.Ticks/TimeSpan.TicksPerMinute - StartReference.Ticks/TimeSpan.TicksPerMinute;
					// Example: start reference 10:58, now 11:04, interval 3 gives a delta of 6,
					// and 6 % 3 == 0, so the item is due; at 11:05 the delta is 7 and it is not.
					if(interval > 0 && (delta)%interval == 0)
					{
					    if(LogEngine != null)
						{
							LogEngine.LogFormat("Schedule '{0}' must be executed now.",item.DisplayName);
						}
						return true;
					}
					break;
				}
				case ScheduleType.ScheduleTypeHourly:
				{
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Schedule '{0}' is hourly.",item.DisplayName);
					}
					
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Item Minute {0} --> Date Minute {1}.",item.MinuteInterval,CurrentTime.Minute);
					}

					// Here MinuteInterval is read as a minute of the hour: 30 fires at 00:30,
					// 01:30 and so on.
					if(item.MinuteInterval == CurrentTime.Minute)
					{
						if(LogEngine != null)
						{
							LogEngine.LogFormat("Schedule '{0}' must be executed now.",item.DisplayName);
						}
						return true;
					}
					break;
				}
				case ScheduleType.ScheduleTypeDaily:
				{
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Schedule '{0}' is dayly.",item.DisplayName);
					}
					
					if(LogEngine != null)
					{
						LogEngine.LogFormat("Item Time {0:D2}:{1:D2} --> Time {2:D2}:{3:D2}.",item.Time.Hour,item.Time.Minute,CurrentTime.Hour,CurrentTime.Minute);
					}

					// Seconds and the date part of Time are ignored; only hour and minute are
					// compared.
					if(item.Time.Hour == CurrentTime.Hour && 
						item.Time.Minute == CurrentTime.Minute)
					{
						if(LogEngine != null)
						{
							LogEngine.LogFormat("Schedule '{0}' must be executed now.",item.DisplayName);
						}
						return true;
					}
					break;
				}
				case ScheduleType.ScheduleTypeWeekly:
				{
					// WeekDay is compared with DayOfWeek as a number, where Sunday is 0 and
					// Saturday is 6.
					if(item.Time.Hour == CurrentTime.Hour && item.Time.Minute == CurrentTime.Minute && (item.WeekDay) == (int)(CurrentTime.DayOfWeek))
					{
						return true;
					}
					break;
				}
				case ScheduleType.ScheduleTypeMonthly:
				{
					// For monthly schedules WeekDay holds the day of the month less one (0 for the
					// 1st to 30 for the 31st), so the last day never fires in shorter months.
					if(item.Time.Hour == CurrentTime.Hour && item.Time.Minute == CurrentTime.Minute && (item.WeekDay + 1) == (CurrentTime.Day))
					{
						return true;
					}
					break;
				}
			}


			return false;
		}

		/// <summary>
		/// Takes the first child of the section, whatever its name, and makes one item per element
		/// under it. The element name becomes the display name, and the full XML is kept so Save
		/// can copy it back unchanged. An empty section logs a message and yields an empty list.
		/// </summary>
		private ConfigPluginItemCollection GetPluginItems(XmlNode confignode)
		{
			ConfigPluginItemCollection items = new ConfigPluginItemCollection();

			XmlNode search_root = confignode.FirstChild;
			if(search_root == null)
			{
				CsLog.Log("Configuration: There are no plugin configurations in the configuration file.");
			}
			else
			{
				foreach(XmlNode element in search_root.ChildNodes)
				{
					ConfigPluginItem	  item = new ConfigPluginItem();
					item.DisplayName = element.Name;
					item.XmlData     = element.OuterXml;
					items.Add(item);
				}
			}

			return items;
		}

		/// <summary>
		/// Exact, case-sensitive match on BoxID; returns null when none matches.
		/// </summary>
		public ConfigHardwareItem GetHardwareItem(string HardwareGuid)
		{
			ConfigHardwareItem result = null;
			foreach(ConfigHardwareItem item in HardwareItems)
			{
				if(item.BoxID == HardwareGuid)
				{
					return item;
				}
			}
			return result;
		}	

		/// <summary>
		/// Returns null when no id matches, unlike GetConfigScheduleItem.
		/// </summary>
		public ConfigScheduleItem GetScheduleItem(string ScheduleGuid)
		{
			ConfigScheduleItem result = null;
			foreach(ConfigScheduleItem item in ScheduleItems)
			{
				if(item.ScheduleId == ScheduleGuid)
				{
					return item;
				}
			}
			return result;
		}	

		/// <summary>
		/// Looks for a child named HardwareLinks, and if several exist the last one is used.
		/// Children whose HardwareUniqueID is missing or empty are left out.
		/// </summary>
		private ConfigLinks GetHardwareLinks(XmlNode confignode)
		{
			ConfigLinks items = new ConfigLinks();

			XmlNode search_root = null;

			foreach(XmlNode element in confignode.ChildNodes)
			{
				if(element.Name == "HardwareLinks")
				{
					search_root = element;	
				}
			}

			if(search_root == null)
			{
				CsLog.Log("Configuration: There are no schedule hardware links in the configuration file.");
			}
			else
			{	

				foreach(XmlNode element in search_root.ChildNodes)
				{
					string		  uniqueid = GetElementString(element,"HardwareUniqueID");

					if(uniqueid != "")
					{
						items.Add(uniqueid);
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Reads the first child of the section as the device list; passwords go through Decode,
		/// the counterpart of Encode in Save.
		/// </summary>
		private ConfigHardwareItemCollection GetHardwareItems(XmlNode confignode)
		{
			ConfigHardwareItemCollection items = new ConfigHardwareItemCollection();

			XmlNode search_root = confignode.FirstChild;
			if(search_root == null)
			{
				CsLog.Log("Configuration: There are no hardware devices in the configuration file.");
			}
			else
			{
				foreach(XmlNode element in search_root.ChildNodes)
				{
					ConfigHardwareItem item = new ConfigHardwareItem();
					item.DisplayName = GetElementString(element,"Name");
					item.Address     = GetElementString(element,"Address");
					item.Password    = Decode(GetElementString(element,"Password"));
					item.Description = GetElementString(element,"Description");
					item.BoxID	     = GetElementString(element,"UniqueID");
					items.Add(item);
				}
			}

			return items;
		}

		private ConfigScheduleItemCollection GetScheduleItems(XmlNode confignode)
		{
			ConfigScheduleItemCollection items = new ConfigScheduleItemCollection();

			XmlNode search_root = confignode.FirstChild;
			if(search_root == null)
			{
				CsLog.Log("Configuration: There are no schedule items in the configuration file.");
			}
			else
			{	
				foreach(XmlNode element in search_root.ChildNodes)
				{
					ConfigScheduleItem item = new ConfigScheduleItem();

					item.DisplayName       = GetElementString(element,"Name");
					// A missing or empty numeric element comes back as "", which Convert rejects
					// with a FormatException; that ends the whole Load through its catch.
					item.Enable            = Convert.ToInt16(GetElementString(element,"Enabled"));
					item.MinuteInterval    = Convert.ToInt16(GetElementString(element,"MinuteInterval"));
					item.WeekDay           = Convert.ToInt16(GetElementString(element,"WeekDay"));
					// Both times are read from the element text, which Save writes as raw ticks;
					// the readable Value attribute is not read back.
					item.Time              = new DateTime(Convert.ToInt64(GetElementString(element,"Time")));
					item.LastExecutionTime = new DateTime(Convert.ToInt64(GetElementString(element,"LastExecutionTime")));
					item.ScheduleType      = (ScheduleType)Convert.ToInt16(GetElementString(element,"ScheduleType"));
					item.Description       = GetElementString(element,"Description");
					item.ScheduleId        = GetElementString(element,"UniqueID");
					item.HardwareLinks     = GetHardwareLinks(element);

					items.Add(item);
				}
			}

			return items;
		}

		/// <summary>
		/// Returns the inner text of the first child of the first element with this name. A missing
		/// element and one with no content both give "", so callers cannot tell the two apart.
		/// Example: &lt;Name&gt;Nightly&lt;/Name&gt; gives "Nightly", and &lt;Name/&gt; gives "".
		/// </summary>
		private string GetElementString(XmlNode Parent, string Element)
		{
			foreach(XmlNode element in Parent.ChildNodes)
			{
				if(element.Name == Element)
				{
					if(element.FirstChild == null)
					{
						break;
					}
					else
					{
						return element.FirstChild.InnerText;
					}
				}
			}

			return "";
		}	

		/// <summary>
		/// Exact, case-sensitive match on ScheduleId.
		/// </summary>
		public bool ExistConfigScheduleItem(string UniqueId)
		{
			foreach(ConfigScheduleItem item in ScheduleItems)
			{
				if(item.ScheduleId == UniqueId)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// When no id matches, returns a new default item that is not added to ScheduleItems, so
		/// the caller never gets null, but changes to that item are not saved.
		/// </summary>
		public ConfigScheduleItem GetConfigScheduleItem(string UniqueId)
		{
			ConfigScheduleItem result = new ConfigScheduleItem();

			foreach(ConfigScheduleItem item in ScheduleItems)
			{
				if(item.ScheduleId == UniqueId)
				{
					return item;
				}
			}

			return result;
		}

		public bool Save()
		{
			// Written where Load() reads it: the application's startup folder.
			return Save(Application.StartupPath+@"\"+CONFIGURATION_FILE);
		}

		private string Encode(string StringToEncode)
		{
			CSVarCrypt crypt = new CSVarCrypt();
			return crypt.Encode(StringToEncode,true);
		}

		private string Decode(string StringToDecode)
		{
			// If decoding throws, the stored text is returned as it is.
			try
			{
				CSVarCrypt crypt = new CSVarCrypt();
				return crypt.Decode(StringToDecode,true);
			}
			catch
			{
				return StringToDecode;
			}
		}


		/// <summary>
		/// Retries up to 10 times with no delay and returns false if every attempt fails.
		/// Element names must match what Load expects.
		/// </summary>
		public bool Save(string Filename)
	    {
			// XmlWriter.Create replaces the file, so each attempt writes it from the start.
			for(int i = 0;i<10;i++) 
			{
				XmlWriter writer = null;
				try
				{ 

					XmlWriterSettings writersettings = new XmlWriterSettings();
					writersettings.Indent = true;
					writersettings.IndentChars = "   ";
					// Line breaks in values that a reader would normalize are written as character
					// entities, so they survive a reload.
					writersettings.NewLineHandling = NewLineHandling.Entitize;

					writer = XmlWriter.Create(Filename,writersettings);
					writer.WriteStartElement("Document");

					// USER INTERFACE CONFIGURATION //////////////////////////////////////////////
					{
						writer.WriteStartElement("UserInterfaceConfiguration");
						writer.WriteElementString("LastUpdate",DateTime.Now.ToString("F"));
						// A Load that found no configuration left UserInterface unset: a new one
						// is made, so the whole file is written.
						writer.WriteElementString("LastOpenedNode",CreateUserInterfaceConfig().LastNode);
						writer.WriteEndElement();
					}

					// HARDWARE CONFIGURATION ////////////////////////////////////////////////////
					{
						writer.WriteStartElement("HardwareConfiguration");
						
						// HARDWARE DEVICES //////////////////////////////////////////////////////////
						{
							writer.WriteStartElement("HardwareDevices");
							
							foreach(ConfigHardwareItem item in HardwareItems)
							{
								writer.WriteStartElement("HardwareDevice");
								writer.WriteElementString("Name",item.DisplayName);
								writer.WriteElementString("Address", item.Address);
								writer.WriteElementString("Password",Encode(item.Password));
								writer.WriteElementString("Description", item.Description);
								writer.WriteElementString("UniqueID", item.BoxID);
								writer.WriteEndElement();
							}
							writer.WriteEndElement();
						}
						
						writer.WriteEndElement();
					}

					// SCHEDULE CONFIGURATION ////////////////////////////////////////////////////
					{
						writer.WriteStartElement("ScheduleConfiguration");
						
						// SCHEDULE ITEMS ////////////////////////////////////////////////////////////
						{
							writer.WriteStartElement("ScheduleItems");

							foreach(ConfigScheduleItem item in ScheduleItems)
							{
								writer.WriteStartElement("ScheduleItem");

								writer.WriteElementString("UniqueID", item.ScheduleId);
								writer.WriteElementString("Name", item.DisplayName);
								writer.WriteElementString("Enabled", String.Format("{0}",item.Enable));
								writer.WriteElementString("WeekDay", String.Format("{0}",item.WeekDay));
								writer.WriteElementString("MinuteInterval", String.Format("{0}",item.MinuteInterval));

								writer.WriteStartElement("Time");
								// The Value attribute is only a readable label; Load reads the
								// ticks written as the element's text below.
								if(item.Time.Ticks <= NULL_TIME)
								{
									writer.WriteAttributeString("Value", "[No Entry]");
								}
								else
								{
									writer.WriteAttributeString("Value", item.Time.ToLongDateString()+" "+item.Time.ToLongTimeString());
								}
								writer.WriteString(String.Format("{0}",item.Time.Ticks));
								writer.WriteEndElement();

								writer.WriteStartElement("LastExecutionTime");
								if(item.LastExecutionTime.Ticks <= NULL_TIME)
								{
									writer.WriteAttributeString("Value", "[No Entry]");
								}
								else
								{
									writer.WriteAttributeString("Value", item.LastExecutionTime.ToLongDateString()+" "+item.LastExecutionTime.ToLongTimeString());
								}
								writer.WriteString(String.Format("{0}",item.LastExecutionTime.Ticks));
								writer.WriteEndElement();
								
								// Written as the enum's number, which Load casts back, so the enum
								// values must keep their numbers.
								writer.WriteElementString("ScheduleType", String.Format("{0}",(int)item.ScheduleType));
								writer.WriteElementString("Description", item.Description);
								
								// An empty link list still writes the HardwareLinks element.
								writer.WriteStartElement("HardwareLinks");
								foreach(string link in item.HardwareLinks)
								{
									writer.WriteStartElement("HardwareLink");
									writer.WriteElementString("HardwareUniqueID",link);
									writer.WriteEndElement();
								}
								writer.WriteEndElement();
								
								writer.WriteEndElement(); // schedule item
							}
							writer.WriteEndElement();
						}
						
						writer.WriteEndElement(); // ScheduleConfiguration
					}

					// Service Plugins  ////////////////////////////////////////////////////////

					{
						writer.WriteStartElement("PluginConfiguration");
						
						// PLUGIN ITEMS //////////////////////////////////////////////////////////
						{
							writer.WriteStartElement("PluginItems");

							foreach(ConfigPluginItem item in this.PluginItems)
							{
								// Each plugin's stored XML is parsed and copied under PluginItems.
								// The element name stays the plugin's display name, which is how
								// Load recovers it. Stored XML that does not parse makes the
								// attempt fail.
								XmlReaderSettings readersettings = new XmlReaderSettings();
								readersettings.IgnoreWhitespace = true;
								XmlReader reader = XmlReader.Create(new StringReader(item.XmlData),readersettings);
								writer.WriteNode(reader, true);
							}
							writer.WriteEndElement();
						}

						writer.WriteEndElement(); // Plugin Configuration
					}

					// SERIVCE CONFIGURATION /////////////////////////////////////////////////////
					{
						writer.WriteStartElement("GlobalConfiguration");
						writer.WriteElementString("Logpath",LogFile);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				
					writer.Flush();
					writer.Close();
				} catch (Exception) { 
					// A failed attempt closes the writer, when it was opened, and retries.
					try { writer.Close(); } catch { }
					continue;
				}
				// Reached only after a full write and close.
				return true;
			}
			return false;
		}
	}
}
