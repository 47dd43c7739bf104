/*
 * Round-trips a complete MainConfigurationData through Save and Load in the application's startup
 * folder: user interface state, log file path, a hardware item, a schedule linked to that
 * hardware, and a plugin's XML. The password holds an accented letter and the characters ; < > &,
 * so the raw-text check and the load-back together show it is stored encoded yet restored exactly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using Xunit;

namespace BrareMex.DirectoryService.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void SavedConfigurationLoadsBackWithItsValues()
		{
			MainConfigurationData data = new MainConfigurationData();
			data.CreateUserInterfaceConfig().LastNode = "Hardware";
			data.LogFile = "/tmp/service.log";
			data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box 1", Address = "127.0.0.1", Password = "sécret;<1>&", Description = "first", BoxID = "b1" });
			ConfigScheduleItem schedule = new ConfigScheduleItem { DisplayName = "Nightly", ScheduleType = ScheduleType.ScheduleTypeDaily, Time = new DateTime(2001, 1, 1, 3, 15, 0), ScheduleId = "s1", MinuteInterval = 5, WeekDay = 2 };
			schedule.HardwareLinks.Add("b1");
			data.ScheduleItems.Add(schedule);
			data.PluginItems.Add(new ConfigPluginItem { DisplayName = "CSV", XmlData = "<CSV><Item>1</Item></CSV>" });
			// Save without an argument writes CONFIGURATION_FILE beside the application, the same
			// place that Load without an argument reads from.
			Assert.True(data.Save());

			string file = Path.Combine(Application.StartupPath, MainConfigurationData.CONFIGURATION_FILE);
			Assert.True(File.Exists(file));
			// A file that cannot be written, here in a folder that doesn't exist, is reported.
			Assert.False(data.Save(Path.Combine(file + ".missing", MainConfigurationData.CONFIGURATION_FILE)));
			Assert.DoesNotContain("sécret", File.ReadAllText(file));

			MainConfigurationData loaded = new MainConfigurationData();
			loaded.Load();
			Assert.Equal("Hardware", loaded.UserInterface.LastNode);
			Assert.Equal("/tmp/service.log", loaded.LogFile);
			Assert.Equal(new[] { "sécret;<1>&", "first" }, new[] { loaded.HardwareItems[0].Password, loaded.HardwareItems[0].Description });
			Assert.Equal("127.0.0.1", loaded.GetHardwareItem("b1").Address);
			ConfigScheduleItem back = loaded.GetScheduleItem("s1");
			Assert.Equal(ScheduleType.ScheduleTypeDaily, back.ScheduleType);
			Assert.Equal(new DateTime(2001, 1, 1, 3, 15, 0), back.Time);
			Assert.Equal(new[] { 5, 2 }, new[] { back.MinuteInterval, back.WeekDay });
			Assert.Equal("b1", back.HardwareLinks[0]);
			// The item is saved under the name "CSV" and fetched as "csv", so GetPluginItem
			// matches plugin names without regard to case.
			Assert.Contains("<Item>1</Item>", loaded.GetPluginItem("csv").XmlData);
		}
	}
}
