using System;

namespace BrareMex.DirectoryService.Configuration
{
	#region Enumeration

	/// <summary>
	/// Type of Dialog
	/// </summary>
	public enum ScheduleConfigurationType
	{
		/// <summary>
		/// Add new Schedule.
		/// </summary>
		ScheduleConfigurationTypeAdd,

		/// <summary>
		/// Edit Schedule.
		/// </summary>
		ScheduleConfigurationTypeEdit
	}

	/// <summary>
	/// Type of Type
	/// </summary>
	public enum HardwareConfigurationType
	{
		/// <summary>
		/// Add new Hardware.
		/// </summary>
		HardwareConfigurationTypeAdd,

		/// <summary>
		/// Edit Hardware.
		/// </summary>
		HardwareConfigurationTypeEdit
	}
    #endregion
}
