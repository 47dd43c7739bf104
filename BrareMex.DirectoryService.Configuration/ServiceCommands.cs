/*
 * Defines the command codes for controlling a box through the service. ServiceCommand gives each
 * code an explicit value from 0 to 5.
 */
namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Service Commands
	/// </summary>
	public enum ServiceCommand 
	{
		/// <summary>
		/// Unknown
		/// </summary>
		ServiceCommandUnknown = 0,

		/// <summary>
		/// Send to service to start a box
		/// </summary>
		ServiceCommandStart = 1,

		/// <summary>
		/// Send to service to stop a box
		/// </summary>
		ServiceCommandStop = 2,

		/// <summary>
		/// Pause a box. Only if alldy started.
		/// </summary>
		ServiceCommandPause = 3,
		
		/// <summary>
		/// Continue a paused box
		/// </summary>
		ServiceCommandContinue = 4,

		/// <summary>
		/// Restart box (send Stop and after Stop succsesfull send start)
		/// </summary>
		ServiceCommandRestart = 5
	} 


	/// <summary>
	/// Uses the same names with different values: Start is 0 here and 1 in ServiceCommand. It has
	/// no Continue member and no unknown member, so a numeric cast between the two enums does not
	/// keep the name.
	/// </summary>
	public enum ServiceCntCommand
	{
		ServiceCommandStart = 0,
		ServiceCommandStop = 1,
		ServiceCommandPause = 2,
		ServiceCommandRestart = 3,
	}

}
