using System;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Classes
{
	//		The enum 'WNBFCStatusCodes' holds the values returned by the search methods of
	// 'DRWNetworkLibrary.WNBrowseForNetworkObjects' ('StartSearch' and 'AsyncStartSearch').
	//
	public enum WNBFCStatusCodes : int
	{
		//		The synchronous search was successful.
		WNBFC_SUCCCESS_NO_ERROR = 0,

		//		The asynchronous search has been started; its result arrives through the
		// 'SearchFinished' or 'SearchError' events.
		WNBFC_SUCCESS_NETWORK_OBJECTS_SEARCH_STARTED_SUCCESSFULLY = 1,

		//		A search of the same object is already in progress.
		WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS = 2,

		//		The search has failed; the details are in 'LastException'.
		WNBFC_EXTENDED_OPERATION_ERROR = 3
	}

	//		The enum 'WNBFCInternalBufferSize' holds the sizes, in bytes, of the buffer that receives
	// the network objects found by one enumeration call.
	//
	public enum WNBFCInternalBufferSize : uint
	{
		//		The standard 16 KB buffer recommended for network resource enumerations.
		WNBFC_USE_STANDARD_16K = 16384
	}

	//		The class 'WNNetError' holds the extended error information of a network operation, as
	// read and set by 'DRWNetworkLibrary.WNErrorHandling' (WNetGetLastError/WNetSetLastError).
	//
	public class WNNetError
	{
		//		The error code reported by the network provider.
		public WNetErrorCodes NetworkErrorCode { get; set; }

		//		The description of the error.
		public string NetworkErrorDescription { get; set; }

		//		The name of the network provider that reported the error.
		public string NetworkErrorProviderName { get; set; }
	}
}
