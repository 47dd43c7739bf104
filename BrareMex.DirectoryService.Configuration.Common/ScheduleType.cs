namespace BrareMex.DirectoryService.Configuration.Common
{
	/// <summary>
	/// Kind of a schedule; stored in the configuration file as its int value.
	/// </summary>
	public enum ScheduleType
	{
		ScheduleTypeMinute = 0,
		ScheduleTypeHourly = 1,
		ScheduleTypeDaily = 2,
		ScheduleTypeWeekly = 3,
		ScheduleTypeMonthly = 4
	}
}
