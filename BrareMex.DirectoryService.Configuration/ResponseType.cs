using System;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Defines all avaliable responses.
	/// </summary>
	public enum ResponseType {

		/// <summary>
		/// Unknown response
		/// </summary>
		ResponseTypeUnknown,
		
		/// <summary>
		/// The hostname of the responding client is returned
		/// </summary>
		ResponseTypeHostname,
		
		/// <summary>
		/// The Serial number of the responding client is returned
		/// </summary>
		ResponseTypeSerial,

		/// <summary>
		/// The Version number of the responding client is returned
		/// </summary>
		ResponseTypeVersion,

		/// <summary>
		/// The current Channel info of the responding client is returned
		/// </summary>
		ResponseTypeChannelInfo,

		/// <summary>
		/// The detailed Channel info from the responding Client is returned
		/// </summary>
		ResponseTypeChannelInfo2

	}

}
