using System;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{

	#region Delegaten

	/// <summary>
	/// Represents a method which handles BoxFindingFinished events.
	/// </summary>
	public delegate void OnBoxFindingFinished(object sender, EventArgs e);

	/// <summary>
	/// Represents a method which handles BoxFindingPercentageChanged events.
	/// </summary>
	public delegate void OnBoxFindingPercentageChanged(object sender, BoxFindingEventArgs e);

	#endregion  // Delegaten

}
