using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
	//		The 'DRWNetworkLibrary' class stores network-related methods and objects.
	//
	internal sealed class DRWNetworkLibrary
	{
		/// <summary>
		/// This outer class holds no state. All work is done through the nested classes.
		/// </summary>
		public DRWNetworkLibrary()
		{
		}

		//		The class 'WNNetworkQueryObjectsResult' represents an abstraction of objects found in a
		//	network or a workgroup.
		//
		public sealed class WNNetworkQueryObjectsResult
		{
			//		The constructor 'WNNetworkQueryObjectsResult()'
			//
			public WNNetworkQueryObjectsResult()
			{
				// Both fields start null. The search methods fill them in through the other
				// constructors.
				networkObjectsList = null;
				data = null;
			}

			//		The constructor 'WNNetworkQueryObjectsResult(NetworkObjectsList)' constructs and initializes
			// objects of this class.
			//
			//		'NetworkObjectsList'			- a list of 'WNNetworkObject' objects representing network and
			//										  computers found in the last search operation
			public WNNetworkQueryObjectsResult(System.Collections.Generic.List<WNNetworkObject> NetworkObjectsList)
			{
				networkObjectsList = NetworkObjectsList;
				data = null;
			}

			//		The constructor 'WNNetworkQueryObjectsResult(NetworkObjectsList, ExtraData)' constructs and
			// initializes objects of this class.
			//
			//		'NetworkObjectsList'			- a list of 'WNNetworkObject' objects representing network and
			//										  computers found in the last search operation
			//
			//		'ExtraData'						- a generic objct representing extra search information
			//										  (e.g., a list of 'SERVER_INFO_101' objects)
			public WNNetworkQueryObjectsResult(System.Collections.Generic.List<WNNetworkObject> NetworkObjectsList,
				object extraData)
			{
				networkObjectsList = NetworkObjectsList;
				data = extraData;
			}

			//		The member variable 'networkObjectsList' contains a list of 'DRWNetworkLibrary.WNNetworkObject'
			// objects of network objects and computers found in the last computer search.
			//
			private System.Collections.Generic.List<WNNetworkObject> networkObjectsList;

			//		The property 'NetworkObjectsList' holds the value stored in the 'networkObjectsList' member
			// variable
			public System.Collections.Generic.List<WNNetworkObject> NetworkObjectsList
			{
				get { return networkObjectsList; }
				set { networkObjectsList = value; }
			}

			//		The member variable 'data' contains any generic data associated with network objects 
			// found in the last computer search.
			//
			private object data;

			//		The property 'ExtraData' holds the value stored in the 'data' member variable. Its value
			// depends on the options passed to the 'WNBrowseForNetworkObjects.StartSearch()' method. By
			// default, it contains 'NETRESOURCE' objects.
			//
			//		NOTES:
			//
			//		1)	The 'data' memebr variable points to a list of 'NETRESOURCE' objects that were found
			//			during a search for network objects using the method
			//			'WNBrowseForNetworkObjects.StartSearch()'.
			//
			//		2)	The 'data' member variable points to a list of 'SERVER_INFO_101' objects that were
			//			found during a search for computers using the method
			//			'WNBrowseForNetworkObjects.StartSearch(workgroupOrDomainName, serverTypeToEnumerate)'.
			//
			public object ExtraData
			{
				get { return data; }
				set { data = value; }
			}
		}

		//		The class 'WNNetworkObject' stores information about network resources and computers found
		// during a search.
		//
		public sealed class WNNetworkObject
		{
			//		The constructor 'WNNetworkObject()' constructs and initialize objects of this class.
			//
			public WNNetworkObject()
			{
				// The name starts empty instead of null, so reading it before assignment is safe
				// for string operations.
				networkObjectName = string.Empty;
				extraData = null;
			}

			//		The constructor 'WNNetworkObject(NetworkObjectName)' constructs and initialize objects of
			// this class.
			//
			//		'NetworkObjectName'			- the network path of the network object or PC name.
			//									  Note: If the 'extraData' object is a 'NETRESOURCE'
			//									  object, 'NetworkObjectName' represents the "Remote Name"
			//									  property of the resourse.
			public WNNetworkObject(string NetworkObjectName)
			{
				networkObjectName = NetworkObjectName;
				extraData = null;
			}

			//		The constructor 'WNNetworkObject(NetworkObjectName, ExtraData)' constructs and initializes
			// objects of this class
			//
			//		'NetworkObjectName'			- the network path of the network object or PC name.
			//									  Note: If the 'extraData' object is a 'NETRESOURCE'
			//									  object, 'NetworkObjectName' represents the "Remote Name"
			//									  property of the resourse.
			//
			//		'ExtraData'					- a generic objct representing extra search information
			//									  (e.g., a list of 'SERVER_INFO_101' objects)
			public WNNetworkObject(string NetworkObjectName, object ExtraData)
			{
				networkObjectName = NetworkObjectName;
				extraData = ExtraData;
			}

			//		The member variable 'networkObjectName' holds the value stored in the 'NetworkObjectName'
			// property.
			//
			private string networkObjectName;

			//		The property 'NetworkObjectName' holds the value stored in the 'networkObjectName' member
			// variable. The value of the this property depends on options passed to the constructor of this
			// class. Note: If the 'extraData' object is a 'NETRESOURCE' object, 'NetworkObjectName'
			// represents the "Remote Name" property of the resourse.
			//
			public string NetworkObjectName
			{
				get { return networkObjectName; }
				set { networkObjectName = value; }
			}

			//		The member variable 'extraData' holds the value stored by the 'ExtraData' property
			//
			private object extraData;

			//		The property 'ExtraData' holds the value stored in the 'extraData' member variable
			//
			public object ExtraData
			{
				get { return extraData; }
				set { extraData = value; }
			}
		}

		//		The class 'WNDetailedErrorDescription' stores the last error as an exception object.
		//
		public sealed class WNDetailedErrorDescription
		{
			//		The constructor 'WNDetailedErrorDescription' constructs and initializes objects of this
			// class.
			//
			public WNDetailedErrorDescription()
			{
				// The default state is "no error": a Win32Exception with code 0 paired with
				// NO_ERROR.
				Exception = new System.ComponentModel.Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);
				ErrCode = WNetErrorCodes.NO_ERROR;
			}

			//		The constructor 'WNDetailedErrorDescription(errorCode)' constructs and initializes objects
			// of this class.
			//
			//		'errorCode'					- the "Win32Exception" error code to set
			public WNDetailedErrorDescription(WNetErrorCodes errorCode)
			{
				lastException = new System.ComponentModel.Win32Exception((int)errorCode);
				ErrCode = errorCode;
			}

			//		The constructor 'WNDetailedErrorDescription(ErrorNumber)' constructs and initializes objects
			// of this class.
			//
			//		'ErrorNumber'				- a 32-bit unsigned error number to be converted as a
			//									  "Win32Exception" object
			public WNDetailedErrorDescription(uint ErrorNumber)
			{
				// The unsigned value is reinterpreted as a signed int. For example, 0x80000000
				// becomes -2147483648, so large values keep their bit pattern but appear negative
				// in NativeErrorCode.
				lastException = new System.ComponentModel.Win32Exception((int)ErrorNumber);
				ErrCode = (WNetErrorCodes)ErrorNumber;
			}

			//		The constructor 'WNDetailedErrorDescription(ErrorNumber)' constructs and initializes objects
			// of this class.
			//
			//		'ErrorNumber'				- a 32-bit signed error number to be converted as a
			//									  "Win32Exception" object
			public WNDetailedErrorDescription(int ErrorNumber)
			{
				lastException = new System.ComponentModel.Win32Exception(ErrorNumber);
				ErrCode = (WNetErrorCodes)ErrorNumber;
			}

			//		The constructor 'WNDetailedErrorDescription(ErrorObject, ErrorCode)' constructs and
			// initializes objects of this class.
			//
			//		'ErrorObject'				- the exception object to be stored
			//
			//		'ErrorCode'					- a 'WNetErrorCodes' enum value represting the detailed error
			//									  code
			public WNDetailedErrorDescription(Exception ErrorObject, WNetErrorCodes ErrorCode)
			{
				Exception = ErrorObject;
				ErrCode = ErrorCode;
			}

			//		The member variable 'lastException' holds the value stored by the 'Exception' proeprty
			//
			private Exception lastException;

			//		The exception object established as a last error code of the last network
			// probe/connection.
			//
			public Exception Exception
			{
				get { return lastException; }
				set { lastException = value; }
			}

			//		The member variable 'ErrCode' holds the value stored by the 'ErrorCode' property
			//
			private WNetErrorCodes ErrCode;

			public WNetErrorCodes ErrorCode
			{
				get { return ErrCode; }
				set { ErrCode = value; }
			}
		}

		//		The class 'WNBrowseForNetworkObjects' represents a method and objects to search and
		// probe network objects, and computers in the same workgroup or domain.
		//
		public sealed class WNBrowseForNetworkObjects
		{
			//		The member variable 'internalBufferSize' holds the value stored by the 'InternalBufferSize'
			// property. Its value affect the way network objects found during a search are stored.
			//
			private WNBFCInternalBufferSize internalBufferSize;

			//		The property 'InternalBufferSize' sets or retrieves the size of an internal buffer used to
			// store the result of a search for computers or network objects.
			//
			public WNBFCInternalBufferSize InternalBufferSize
			{
				get { return internalBufferSize; }
				set { internalBufferSize = value; }
			}

			//		The member variable 'lastException' holds the value stored by the 'LastException' property
			//
			private WNDetailedErrorDescription lastException;

			//		The propert 'LastException' keeps track of the last network error ocurred during kernel
			// mode methods invocations.
			//
			public WNDetailedErrorDescription LastException
			{
				get { return lastException; }
				set { lastException = value; }
			}
			//		The member variable 'searchInProgress' holds the value stored by the 'SearchInProgress'
			// property.
			//
			private bool searchInProgress = false;

			//		The propert 'SearchInProgress' provides infromation regarding an ongoing network objects
			// search.
			//
			public bool SearchInProgress
			{
				get { return searchInProgress; }
				set { searchInProgress = value; }
			}

			//		The member variable 'instanceIdentifier' is a 'System.Guid' that is used to uniquely 
			// identify an instance of this class. 
			//
			private Guid instanceIdentifier;

			//		The property 'InstanceIdentifier' returns the value that uniquely identifies an instance
			// of this class.
			//
			public Guid InstanceIdentifier
			{
				get { return instanceIdentifier; }
			}

			//		The member variable 'threadNetworkObjectsSearcherThread' represents the thread invoked
			// asynchronously for the purpose of searching network objects and/or computers in a workgroup
			// or domain.
			//
			private Thread threadNetworkObjectsSearcherThread;

			//		The member variable 'workgroupOrDomainName' holds the value stored by the
			// 'WorkGrupOrDomainName' property.
			//
			private string workgroupOrDomainName;

			//		The property 'WorkGroupOrDomainName' returns the name of the worgroup/domain the local
			// computer has logged on to.
			//
			public string WorkGroupOrDomainName
			{
				get { return workgroupOrDomainName; }
			}

			//		The property 'TargetMachineName' retrieves or sets the name of the machine this class
			// object refers to.
			//
			public string TargetMachineName { get; set; }

			//	The class constructor 'WNBrowseForNetworkObjects()' constructs and initializes objects of
			//  this class.
			//
			public WNBrowseForNetworkObjects()
			{
				// TargetMachineName is null, so the group lookup below concerns the local machine.
				TargetMachineName = null;
				instanceIdentifier = Guid.NewGuid();
				lastException = new WNDetailedErrorDescription();
				internalBufferSize = WNBFCInternalBufferSize.WNBFC_USE_STANDARD_16K;
				// The group name is read once, here. If the workstation query fails it stays null
				// for the life of the object.
				workgroupOrDomainName = GetComputerWorkgroupOrDomainName(TargetMachineName);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			//	The procedure 'GetComputerWorkgroupOrDomainName()' retrieves the name of the domain or
			// workgroup the local machine is a member of.
			//
			//	Parameters:
			//
			//		- 'MachineName'				- the name of the target machine.
			private string GetComputerWorkgroupOrDomainName(string MachineName)
			{
				// A new WNNetworkInformation with no target machine is used, so the MachineName
				// argument has no effect on the result.
				WNNetworkInformation NetInfo = new WNNetworkInformation();
				return NetInfo.ComputerLANGroup;
			}

			//		The method 'StartSearch(NetworkObjectsList)' search synchronously and returns for network
			// objects exposed in the local network neighborhood.
			//
			//		NOTE:
			//
			//		Invoking this method makes the application unresponseive to any user input commands at 
			//		least until this method finishes.
			//
			//		'NetworkObjectsList'		- a generic object of type 'WNNetworkQueryObjectsResult' as returned
			//									  on completion of this method. The 'ExtraData' property of this object
			//									  points to a list of 'NETRESOURCE' objects.
			//
			//		The method returns one of the following 'WNBFCStatusCodes' values:
			//
			//		'WNBFC_SUCCCESS_NO_ERROR'	- The network objects search was successful
			//
			//		'WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS'
			//									- a network objects search is already in progress
			//
			//		'WNBFC_EXTENDED_OPERATION_ERROR'
			//									- The search for network objects has failed. Details about the
			//									  last error encountered have been stored in 'LastException'
			//									  member variable.
			//
			public WNBFCStatusCodes StartSearch(out WNNetworkQueryObjectsResult NetworkObjectsList)
			{
				List<NETRESOURCE> networkObjectsLocalCollection = null;
				WNNetworkQueryObjectsResult queryResult = null;
				
				// A call made while a search is running does not disturb that search. It only
				// replaces lastException, raises SearchError and returns with a null result.
				if(searchInProgress == true)
				{
					lastException = new WNDetailedErrorDescription(267009);

					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					NetworkObjectsList = null;
					return WNBFCStatusCodes.WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS;
				}

				// The error state is cleared before SearchStarted fires. Handlers therefore never
				// see the error from a previous search.
				WNetErrorCodes status = WNetErrorCodes.NO_ERROR;
				WNErrorHandling.WNSetLastException(ref lastException, status);

				searchInProgress = true;

				if(SearchStarted != null)
				{
					SearchStarted(this, instanceIdentifier, workgroupOrDomainName);
				}

				status = ComputerSearcherLocalDomainOrWorkGroupInternal(out networkObjectsLocalCollection, out queryResult);
				if(status == WNetErrorCodes.NO_ERROR)
				{
					if(SearchFinished != null)
					{
						SearchFinished(this, instanceIdentifier, queryResult);
					}

					// The flag is cleared only after SearchFinished returns. A handler that starts
					// a new search from inside the event is therefore refused as already in
					// progress.
					searchInProgress = false;
					
					NetworkObjectsList = queryResult;
					return WNBFCStatusCodes.WNBFC_SUCCCESS_NO_ERROR;
				}
				else
				{
					// SearchError fires before lastException is overwritten below. Handlers see
					// the exception recorded inside the search, including any provider text. After
					// the handlers return, it is replaced by a plain Win32Exception built from the
					// returned status.
					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					searchInProgress = false;
					
					NetworkObjectsList = null;
					WNErrorHandling.WNSetLastException(ref lastException, status);
					return WNBFCStatusCodes.WNBFC_EXTENDED_OPERATION_ERROR;
				}
			}

			//		The method 'AsyncStartSearch()' searches asynchronously for network objects exposed in the
			// local network neighborhood.
			//
			//		The method returns one of the following 'WNBFCStatusCodes' values:
			//
			//		'WNBFC_SUCCESS_NETWORK_OBJECTS_SEARCH_STARTED_SUCCESSFULLY'
			//									- the search for network objects has been successfully started
			//
			//		'WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS'
			//									- a network objects search is already in progress
			//
			//		'WNBFC_EXTENDED_OPERATION_ERROR'
			//									- an error has occurred while attempting to start a network
			//									  objects search. Details about the last error encountered have
			//									  been stored in 'LastException' member variable.
			//
			public WNBFCStatusCodes AsyncStartSearch()
			{
				// searchInProgress is set before the thread starts, so a second call made right
				// after this returns is refused. If creating or starting the thread throws, the
				// flag is cleared again in the catch.
				try
				{
					if(searchInProgress == true)
					{
						lastException = new WNDetailedErrorDescription(267009);

						if(SearchError != null)
						{
							SearchError(this, instanceIdentifier, lastException);
						}

						return WNBFCStatusCodes.WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS;
					}

					searchInProgress = true;
					// The worker is a background thread, so it does not keep the process alive
					// once the forms close. It gets the caller's culture so that any localized
					// text produced during the search matches the UI.
					threadNetworkObjectsSearcherThread = new Thread(
						new ParameterizedThreadStart(ComputerSearcherLocalDomainOrWorkGroupThreadProc));
					threadNetworkObjectsSearcherThread.Name = "threadComputerSearcherThread";
					threadNetworkObjectsSearcherThread.Priority = System.Threading.ThreadPriority.Normal;
					threadNetworkObjectsSearcherThread.CurrentCulture = CultureInfo.CurrentCulture;
					threadNetworkObjectsSearcherThread.CurrentUICulture = CultureInfo.CurrentUICulture;
					threadNetworkObjectsSearcherThread.IsBackground = true;
					// The argument passed to Start is ignored by the local thread procedure, which
					// works on the instance fields.
					threadNetworkObjectsSearcherThread.Start(this);

					return WNBFCStatusCodes.WNBFC_SUCCESS_NETWORK_OBJECTS_SEARCH_STARTED_SUCCESSFULLY;
				}
				catch(Exception ex)
				{
					// Only an exception while starting the worker lands here. Failures inside the
					// search itself are reported later through SearchError and LastException.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);

					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					searchInProgress = false;

					return WNBFCStatusCodes.WNBFC_EXTENDED_OPERATION_ERROR;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private WNetErrorCodes ComputerSearcherLocalDomainOrWorkGroupInternal(
				out List<NETRESOURCE> networkResourcesList, out WNNetworkQueryObjectsResult networkObjectsList)
			{
				IntPtr hEnum = IntPtr.Zero;
				IntPtr buffer = IntPtr.Zero;
				// The enum value itself is used as the byte count of the unmanaged buffer. The
				// call may also write back a required size into bufsize, so bufsize is not fixed
				// after the first call.
				uint bufsize = (uint)internalBufferSize;
				// A value of -1 asks WNetEnumResource to return as many entries as fit in the
				// buffer. The call overwrites it with the number actually returned, which the loop
				// below then uses as its bound.
				int cEntries = -1;
				int n = System.Runtime.InteropServices.Marshal.SizeOf(
					typeof(NETRESOURCE));
				int offset = 0;
				WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;

				WNErrorHandling.WNSetLastException(ref lastException, retVal);

				try
				{
					List<NETRESOURCE> lNetworkResources = new List<NETRESOURCE>();
					List<WNNetworkObject> lNetworkObjectsList = new List<WNNetworkObject>();

					string workGroupOrDomainName = this.workgroupOrDomainName;

					// The extended network error is reset before the enumeration starts. This way
					// a later WNetGetLastError does not report text left over from an earlier,
					// unrelated call.
					NetworkManagementAPI.WNetSetLastError(WNetErrorCodes.NO_ERROR,
						(new System.ComponentModel.Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS)).Message,
						(new System.ComponentModel.Win32Exception(4985)).Message);

					// RESOURCE_CONTEXT with a null container enumerates the disk resources in the
					// caller's own network context. Only RESOURCETYPE_DISK entries come back, so
					// printers are never listed here.
					retVal = NetworkManagementAPI.WNetOpenEnum(NetResourceScope.RESOURCE_CONTEXT,
						NetResourceType.RESOURCETYPE_DISK, NetResourceUsage.RESOURCEUSAGE_EVERYTHING,
						null, out hEnum);

					if(retVal != WNetErrorCodes.NO_ERROR)
					{
						// WNetOpenEnum failing leaves hEnum at IntPtr.Zero, so the finally block
						// skips WNetCloseEnum. The thrown exception carries the provider's
						// extended text when the code is ERROR_EXTENDED_ERROR.
						ThrowWNetError(retVal);
					}

					buffer = DeviceRemoverAPI.DRAllocHGlobal(bufsize);

					do
					{
						//Retrieve network resource information
						retVal = NetworkManagementAPI.WNetEnumResource(hEnum, ref cEntries,
							buffer, ref bufsize);

						// ERROR_NO_MORE_ITEMS is treated as a normal end of enumeration, not a
						// failure. Any other code is turned into an exception, which the catch
						// below records in lastException and reports as ERROR_EXTENDED_ERROR.
						switch(retVal)
						{
							case WNetErrorCodes.NO_ERROR:
							break;

							case WNetErrorCodes.ERROR_NO_MORE_ITEMS:
							break;

							default:
								ThrowWNetError(retVal);
							break;
						}

						// Each NETRESOURCE entry is read n bytes further on than the previous one,
						// where n is Marshal.SizeOf(NETRESOURCE). For example, with n = 32 and
						// three entries, the reads fall at buffer + 0, buffer + 32 and buffer +
						// 64. The loop bound is the count the enumeration wrote back into
						// cEntries, not the value passed in.
						for(int iii = 0; iii < cEntries; iii++)
						{
							NETRESOURCE pNetworkResource =
								DRStaticMethods.RuntimeOperations.GenericMarshal<NETRESOURCE>.PtrToStructure(
								new IntPtr(buffer.ToInt64() + offset));

							lNetworkResources.Add(pNetworkResource);

							// The raw NETRESOURCE is always kept, but a WNNetworkObject is created
							// only when RemoteName is present. The two lists in the result can
							// therefore differ in length and must not be matched by index.
							if(pNetworkResource.RemoteName != null)
							{
								// Both names are trimmed. Trim is called on the cached workgroup
								// name, so a null name (ComputerLANGroup failed in the
								// constructor) throws here and the whole search ends as
								// ERROR_EXTENDED_ERROR.
								lNetworkObjectsList.Add(new WNNetworkObject(pNetworkResource.RemoteName.Trim(), workGroupOrDomainName.Trim()));
							}

							offset = offset + n;

							// DoEvents lets the UI message loop run while a synchronous search
							// walks the entries. Handlers run during that time may call
							// StartSearch again, and the searchInProgress guard is what turns such
							// a call away.
							Application.DoEvents();
						}
						
						Application.DoEvents();
					}while((retVal != WNetErrorCodes.NO_ERROR) && (retVal != WNetErrorCodes.ERROR_NO_MORE_ITEMS));

					retVal = NetworkManagementAPI.WNetEnumResource(hEnum, ref cEntries,
						buffer, ref bufsize);

					// Both out parameters are assigned on every path, success or failure, as C#
					// requires for out arguments. On failure both are null.
					networkResourcesList = lNetworkResources;
					networkObjectsList = new WNNetworkQueryObjectsResult(lNetworkObjectsList,
						lNetworkResources);

					return WNetErrorCodes.NO_ERROR;
				}
				catch(Exception ex)
				{
					// The original exception is kept, so provider text from ThrowWNetError
					// survives in LastException.Exception.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					
					networkResourcesList = null;
					networkObjectsList = null;

					return WNetErrorCodes.ERROR_EXTENDED_ERROR;
				}
                finally
				{
					// The enumeration handle and the unmanaged buffer are released on every path,
					// including after an exception. Resetting searchInProgress here means the flag
					// is already false when the callers reset it again after raising their events.
					if(hEnum != IntPtr.Zero)
					{
						NetworkManagementAPI.WNetCloseEnum(hEnum);
					}
					
					if(buffer != IntPtr.Zero)
					{
						DeviceRemoverAPI.DRFreeHGlobal(buffer);
					}
					
					searchInProgress = false;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private void ComputerSearcherLocalDomainOrWorkGroupThreadProc(object parameter)
			{
				// This procedure runs on the worker thread, so SearchStarted, SearchFinished and
				// any error state are produced off the UI thread. Handlers that touch controls
				// must marshal the call back to the UI thread themselves.
				searchInProgress = true;

				WNetErrorCodes status = WNetErrorCodes.NO_ERROR;
				WNErrorHandling.WNSetLastException(ref lastException, status);

				if(SearchStarted != null)
				{
					SearchStarted(this, instanceIdentifier, workgroupOrDomainName);
				}

				List<NETRESOURCE> networkObjectsLocalCollection = null;
				WNNetworkQueryObjectsResult queryResult = null;
				status = ComputerSearcherLocalDomainOrWorkGroupInternal(
					out networkObjectsLocalCollection, out queryResult);

				if(status == WNetErrorCodes.NO_ERROR)
				{
					if(SearchFinished != null)
					{
						SearchFinished(this, instanceIdentifier, queryResult);
					}
				}
				else
				{	
					// As in the synchronous search, SearchError fires with the exception recorded
					// inside the search before the returned status replaces it.
					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					WNErrorHandling.WNSetLastException(ref lastException, status);
				}

				searchInProgress = false;
			}

			/// <summary>
			/// This is the synchronous search for computers of a given group. Events fire on the
			/// calling thread, and the result is null whenever the returned status is not
			/// WNBFC_SUCCCESS_NO_ERROR.
			/// </summary>
			public WNBFCStatusCodes StartSearch(string workgroupOrDomainName,
				SVWorkstationAndServerTypes serverTypeToEnumerate,
				out WNNetworkQueryObjectsResult networkObjectsList)
			{
				List<SERVER_INFO_101> serversInfoList = null;
				WNNetworkQueryObjectsResult queryResult = null;
				
				// This overload follows the same rules as StartSearch(out ...). The difference is
				// that ExtraData of the result holds the SERVER_INFO_101 list instead of
				// NETRESOURCE entries.
				if(searchInProgress == true)
				{
					lastException = new WNDetailedErrorDescription(267009);

					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					networkObjectsList = null;
					return WNBFCStatusCodes.WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS;
				}

				WNetErrorCodes status = WNetErrorCodes.NO_ERROR;
				WNErrorHandling.WNSetLastException(ref lastException, status);

				searchInProgress = true;

				if(SearchStarted != null)
				{
					SearchStarted(this, instanceIdentifier, workgroupOrDomainName);
				}

				// Unlike the asynchronous overload, a null or empty name is passed through to the
				// search unchanged.
				status = ComputerSearcherGlobalDomainOrWorkGroupInternal(workgroupOrDomainName,
					serverTypeToEnumerate, out serversInfoList, out queryResult);

				if(status == WNetErrorCodes.NO_ERROR)
				{
					if(SearchFinished != null)
					{
						SearchFinished(this, instanceIdentifier, queryResult);
					}

					searchInProgress = false;
					
					networkObjectsList = queryResult;
					return WNBFCStatusCodes.WNBFC_SUCCCESS_NO_ERROR;
				}
				else
				{
					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					searchInProgress = false;

					networkObjectsList = null;
					
					WNErrorHandling.WNSetLastException(ref lastException, status);
					return WNBFCStatusCodes.WNBFC_EXTENDED_OPERATION_ERROR;
				}
			}

			public WNBFCStatusCodes AsyncStartSearch(string domainOrWorkGroupName,
				SVWorkstationAndServerTypes serverTypeToEnumerate)
			{
				try
				{
					if(searchInProgress == true)
					{
						lastException = new WNDetailedErrorDescription(267009);

						if(SearchError != null)
						{
							SearchError(this, instanceIdentifier, lastException);
						}

						return WNBFCStatusCodes.WNBFC_ERROR_NETWORK_OBJECTS_SEARCH_ALREADY_IN_PROGRESS;
					}

					searchInProgress = true;
					threadNetworkObjectsSearcherThread = new Thread(
						new ParameterizedThreadStart(ComputerSearcherGlobalDomainOrWorkGroupThreadProc));
					threadNetworkObjectsSearcherThread.Name = "threadComputerSearcherThread";
					threadNetworkObjectsSearcherThread.Priority = System.Threading.ThreadPriority.Normal;
					threadNetworkObjectsSearcherThread.CurrentCulture = CultureInfo.CurrentCulture;
					threadNetworkObjectsSearcherThread.CurrentUICulture = CultureInfo.CurrentUICulture;
					threadNetworkObjectsSearcherThread.IsBackground = true;

					object[] argsList = new object[2];

					// A null or empty name falls back to the workgroup or domain the local machine
					// was found in when this object was created.
					if(domainOrWorkGroupName == null)
					{
						domainOrWorkGroupName = workgroupOrDomainName;
					}
					else
					{
						if(domainOrWorkGroupName == string.Empty)
						{
							domainOrWorkGroupName = workgroupOrDomainName;
						}
					}

					// The thread procedure receives its arguments as an object array: index 0
					// holds the group name and index 1 holds the server type mask.
					argsList[0] = domainOrWorkGroupName;

					argsList[1] = serverTypeToEnumerate;

					threadNetworkObjectsSearcherThread.Start(argsList);

					return WNBFCStatusCodes.WNBFC_SUCCESS_NETWORK_OBJECTS_SEARCH_STARTED_SUCCESSFULLY;
				}
				catch(Exception ex)
				{
					// This is the same rule as the parameterless asynchronous overload: the flag
					// is cleared so a new search can be started.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);

					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					searchInProgress = false;
					return WNBFCStatusCodes.WNBFC_EXTENDED_OPERATION_ERROR;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private WNetErrorCodes ComputerSearcherGlobalDomainOrWorkGroupInternal(
				string workGroupOrDomainName, SVWorkstationAndServerTypes serverTypeToEnumerate,
				out List<SERVER_INFO_101> serversInfoList, out WNNetworkQueryObjectsResult networkObjectsList)
			{
				uint dwEntriesRead = 0;
				uint dwtotalEntries = 0;
				uint dwResumeHandle = 0;
				IntPtr tmpBuffer = IntPtr.Zero;
				int offset = 0;
				int n = System.Runtime.InteropServices.Marshal.SizeOf(
					typeof(SERVER_INFO_101));
				NET_API_STATUS retVal = NET_API_STATUS.NERR_Success;
				
				try
				{
					List<WNNetworkObject> lNetworkObjectsList = new List<WNNetworkObject>();
					List<SERVER_INFO_101> lServerInfoList = new List<SERVER_INFO_101>();

					NetworkManagementAPI.WNetSetLastError(WNetErrorCodes.NO_ERROR,
						(new System.ComponentModel.Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS)).Message,
						(new System.ComponentModel.Win32Exception(4985)).Message);

					// A null server name makes NetServerEnum query from the local machine.
					// MAX_PREFERRED_LENGTH lets the API size and allocate the result buffer
					// itself. dwEntriesRead then holds the number of SERVER_INFO_101 entries
					// returned in tmpBuffer.
					retVal = NetworkManagementAPI.NetServerEnum(null,
						NetComputerEnumerationLevel.LEVEL_SERVER_INFO_101, out tmpBuffer,
						NetServerEnumBufferAllocLevel.MAX_PREFERRED_LENGTH, ref dwEntriesRead, ref dwtotalEntries,
						serverTypeToEnumerate, workGroupOrDomainName, ref dwResumeHandle);

					// Any nonzero NetServerEnum status is thrown as a Win32Exception with that
					// code. The catch below stores it in lastException.
					if((uint)retVal != 0)
					{
						throw new System.ComponentModel.Win32Exception((int)retVal);
					}

					// Entries are laid out back to back, one every Marshal.SizeOf(SERVER_INFO_101)
					// bytes from tmpBuffer. Each one is copied into a managed structure before the
					// buffer is released in the finally block.
					for(int iii = 0; iii < (long)dwEntriesRead; iii++)
					{
						SERVER_INFO_101 networkServer = DRStaticMethods.RuntimeOperations.GenericMarshal<SERVER_INFO_101>.PtrToStructure(
							new IntPtr(tmpBuffer.ToInt64() + offset));

						// The extra data attached to each computer is the local machine's group
						// name taken from the property, not the group that was searched.
						lNetworkObjectsList.Add(new WNNetworkObject(
							networkServer.sv101_name,
							WorkGroupOrDomainName));

						lServerInfoList.Add(networkServer);

						offset = offset + n;

						Application.DoEvents();
					}

					serversInfoList = lServerInfoList;
					networkObjectsList = new WNNetworkQueryObjectsResult(
						lNetworkObjectsList, lServerInfoList);

					return WNetErrorCodes.NO_ERROR;
				}
				catch(Exception ex)
				{
					// The thrown Win32Exception, carrying the NetServerEnum status, is kept as the
					// recorded exception.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);

					serversInfoList = null;
					networkObjectsList = null;
					return WNetErrorCodes.ERROR_EXTENDED_ERROR;
				}
				finally
				{
					if(tmpBuffer != IntPtr.Zero)
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal(
							tmpBuffer);
					}
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private void ComputerSearcherGlobalDomainOrWorkGroupThreadProc(object parameter)
			{
				// The parameter must be the two-element array built by AsyncStartSearch(string,
				// SVWorkstationAndServerTypes). Any other shape throws on this thread.
				object[] argsList = (object[])parameter;

				// A null group name ends the worker immediately with ERROR_INVALID_PARAMETER.
				// Neither SearchStarted nor SearchError is raised in this case.
				if(argsList[0] == null)
				{
					DRWNetworkLibrary.WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.ERROR_INVALID_PARAMETER);
					searchInProgress = false;
					return;
				}

				string workGroupOrDomainName = argsList[0].ToString();
				SVWorkstationAndServerTypes serverTypeToEnumerate = (SVWorkstationAndServerTypes)argsList[1];

				searchInProgress = true;

				WNetErrorCodes status = WNetErrorCodes.NO_ERROR;
				WNErrorHandling.WNSetLastException(ref lastException, status);

				if(SearchStarted != null)
				{
					SearchStarted(this, instanceIdentifier, workGroupOrDomainName);
				}

				// This repeats the reset done just above, after SearchStarted handlers have run.
				// Any error state a handler left behind is cleared before the search.
				WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);

				List<SERVER_INFO_101> serversInfoList = null;
				WNNetworkQueryObjectsResult networkObjectsList = null;

				status = ComputerSearcherGlobalDomainOrWorkGroupInternal(
					workGroupOrDomainName, serverTypeToEnumerate,
					out serversInfoList, out networkObjectsList);

				if(status == WNetErrorCodes.NO_ERROR)
				{
					if(SearchFinished != null)
					{
						SearchFinished(this, instanceIdentifier, networkObjectsList);
					}
				}
				else
				{
					// As in the synchronous search, SearchError fires with the exception recorded
					// inside the search before the returned status replaces it.
					if(SearchError != null)
					{
						SearchError(this, instanceIdentifier, lastException);
					}

					WNErrorHandling.WNSetLastException(ref lastException, status);
				}

				searchInProgress = false;
			}

			/// <summary>
			/// This method always throws and never returns. For ERROR_EXTENDED_ERROR it asks the
			/// network provider for its own code, description and provider name. Every other code
			/// is wrapped as given.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private void ThrowWNetError(WNetErrorCodes wNetCallResult)
			{
				WNetErrorCodes NetworkErrorCode = WNetErrorCodes.NO_ERROR_INITIAL_VALUE;
				// Both buffers hold up to 2048 characters, and that capacity is passed to
				// WNetGetLastError as their length. Longer provider text is cut to fit.
				System.Text.StringBuilder NetworkErrorDescription = new System.Text.StringBuilder(2048);
				System.Text.StringBuilder NetworkErrorProviderName = new System.Text.StringBuilder(2048);

				switch(wNetCallResult)
				{
					case WNetErrorCodes.ERROR_EXTENDED_ERROR:
					{
						NetworkManagementAPI.WNetGetLastError(out NetworkErrorCode,
							NetworkErrorDescription, (uint)NetworkErrorDescription.Capacity,
							NetworkErrorProviderName, (uint)NetworkErrorProviderName.Capacity);

						throw new System.ComponentModel.Win32Exception((int)NetworkErrorCode,
							"Error Description: " + NetworkErrorDescription.ToString() +
							", Network Provider: " + NetworkErrorProviderName.ToString());
					}
					default:
						throw new System.ComponentModel.Win32Exception((int)wNetCallResult);
				}
			}

			public event SearchErrorDelegate SearchError;
			public event SearchFinishedDelegate SearchFinished;
			public event SearchStartedDelegate SearchStarted;

			//	The method 'SearchErrorDelegate' is used to handle the 'SearchError'  event exposed by this class
			//
			public delegate void SearchErrorDelegate(object sender, Guid instanceIdentifier,
				WNDetailedErrorDescription lastException);

			//	The method 'SearchFinishedDelegate' is used to handle the 'SearchFinished' event exposed by 
			// this class
			//
			public delegate void SearchFinishedDelegate(object sender, Guid instanceIdentifier,
				WNNetworkQueryObjectsResult networkObjectsList);

			//	The method 'SearchStartedDelegeate' is used to handle the 'searchStarted' event exposed by this
			// class
			//
			//		NOTES:
			//
			//		The parameter 'workgroupOrDomainName' will contain:
			//
			//		1)	- the domain or workgroup name that is being searched for computers. Note: In
			//			  this case, a 'StartSearch()' or 'AsyncStartSearch()' overload taking a
			//			  workgroup or domain name was used.
			//
			//		2)	- the domain or workgroup name that the local machine is a member of.
			//
			public delegate void SearchStartedDelegate(object sender, Guid instanceIdentifier,
				string workgroupOrDomainName);
		}

		//		The class 'WNErrorHandling' represents an encapsulation of error handling methods
		// and objects.
		//
		public sealed class WNErrorHandling
		{
			//		The member variable 'lastException' holds the last error recorded by the static
			// methods of this class.
			//
			private static WNDetailedErrorDescription lastException;

			//		The property 'WNProcessErrorMode' retrieves/sets the error mode of the process.
			//
			public static SetErrorModeFlags WNProcessErrorMode
			{
				// These read and set the process-wide error mode, so a change affects every thread
				// in the process, not just the caller.
				get { return Kernel32API.GetErrorMode(); }
				set { Kernel32API.SetErrorMode(value); }
			}

			//		The static constructor 'WNErrorHandling()' initializes the static members of
			// this class.
			//
			static WNErrorHandling()
			{
				lastException = new WNDetailedErrorDescription();
			}

			//		The method 'WNSetLastError(errorCode)' sets the last-error code for the calling thread
			//
			//		Parameters:
			//
			//		'errorCode'					- the last-error code for the calling thread that has to
			//									  be set
			public static void WNSetLastError(uint errorCode)
			{
				// The second argument to SetLastErrorEx is passed as 0.
				Kernel32API.SetLastErrorEx(errorCode, 0);
			}

			//		The method 'WNDebugBreak()' forces a breakpoint exception to occur in the current process.
			//
			public static void WNDebugBreak()
			{
				Kernel32API.DebugBreak();	
			}

			//		The method 'WNDebugWrite(string)' displays a string in the debugger of the calling process,
			// if the debugger is installed.
			//
			//		Parameters:
			//
			//		- 'debugString'				- the string to display.
			public static void WNDebugWrite(string debugString)
			{
				try
				{
					// Failures from OutputDebugString are ignored, so debug output can never stop
					// the caller.
					Kernel32API.OutputDebugString(debugString);
				}
				catch
				{
				}
			}

			//		The method 'WNSetLastError(errorCode)' sets the last-error code for the calling thread
			//
			//		Parameters:
			//
			//		'errorCode'					- the last-error code for the calling thread that has to
			//									  be set
			public static void WNSetLastError(WNetErrorCodes errorCode)
			{
				Kernel32API.SetLastErrorEx((uint)errorCode, 0);
			}

			//		The method 'WNWNetSetLastError(wNError)' sets the extended error information to be returned
			// on the next network error.
			//
			//		Parameters:
			//
			//			'wNError'				- the error information that has to be set
			//
			//		Returns:
			//
			//		The method does not returns any values.
			//
			public static void WNWNetSetLastError(WNNetError wNError)
			{
				NetworkManagementAPI.WNetSetLastError(wNError.NetworkErrorCode,
					wNError.NetworkErrorDescription, wNError.NetworkErrorProviderName);
			}
			
			//		The method 'WNGetLastError()' retrieves the calling thread's last-error code value and
			// wraps a 'Win32Exception' with its 'NativeErrorCode' member donated by the last-error code value.
			//
			//
			//		Returns:
			//
			//		A 'System.ComponentModel.Win32Exception' object with its 'NativeErrorCode' member donated by
			// the last-error code value.
			//
			public static Win32Exception WNGetLastError()
			{
				return new Win32Exception(Marshal.GetLastWin32Error());
			}

			//		The method 'WNWNetGetLastError()' retrieves extended error information for the last
			// network operation that failed on the calling thread.
			//
			//		Returns:
			//
			//		A 'WNNetError' object with its members filled in upon return from the method, or "null"
			// if the information could not be retrieved.
			//
			public static WNNetError WNWNetGetLastError()
			{
				try
				{
					WNetErrorCodes rValue = WNetErrorCodes.NO_ERROR;

					// The class-wide static error is cleared first. A null return is then
					// explained by what is recorded below.
					WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);

					WNetErrorCodes networkErrorCode = WNetErrorCodes.NO_ERROR_INITIAL_VALUE;
					System.Text.StringBuilder networkErrorDescription = new System.Text.StringBuilder(2048);
					System.Text.StringBuilder networkErrorProviderName = new System.Text.StringBuilder(2048);

					rValue = NetworkManagementAPI.WNetGetLastError(
						out networkErrorCode,
						networkErrorDescription, (uint)networkErrorDescription.Capacity,
						networkErrorProviderName, (uint)networkErrorProviderName.Capacity);

					// Only a successful WNetGetLastError produces an object. A failure of that
					// call itself is stored in the static lastException and returns null.
					if(rValue == WNetErrorCodes.NO_ERROR)
					{
						return new WNNetError()
						{
							NetworkErrorCode = networkErrorCode,
							NetworkErrorDescription = networkErrorDescription.ToString(),
							NetworkErrorProviderName = networkErrorProviderName.ToString()
						};
					}
					else
					{
						WNSetLastException(ref lastException, rValue);

						return null;
					}
				}
				catch(Exception)
				{
					WNSetLastException(ref lastException, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					
					return null;
				}
			}

			//		The method 'WNSetLastException(errorObject, errorCode)' sets the last exception occurred
			//
			//		Parameters:
			//
			//		- 'errorObject'						- the error description object to be updated
			//
			//		- 'errorCode'						- the detailed error code (a 'WNetErrorCodes' hungarian conventional name)
			//											  of this exception object.
			//
			//		Returns:
			//
			//		Nothing (void)
			//
			public static void WNSetLastException(ref WNDetailedErrorDescription errorObject,
				WNetErrorCodes errorCode)
			{
				try
				{
					// The passed object is changed in place, not replaced. If errorObject is null,
					// the NullReferenceException is swallowed and the reference stays null.
					errorObject.Exception = new System.ComponentModel.Win32Exception((int)errorCode);
					errorObject.ErrorCode = errorCode;
				}
				catch
				{
				}
			}
		}

		//		The class 'WNNetworkInformation' provides methods and objects to retrieve network information
		// macro objects.
		//
		public sealed class WNNetworkInformation
		{
			//		Theconstructor 'WNNetworkInformation' constructs and initializes objects
			// of this class.
			//
			public WNNetworkInformation()
			{
				// A null target makes every workstation query below refer to the local machine.
				this.TargetMachineName = null;
				lastException = new WNDetailedErrorDescription();
			}

			//		The member variable 'lastException' stores the value stored in the 'LastException'
			// property.
			//
			private WNDetailedErrorDescription lastException;

			//		The propery 'LastException' keeps track the last error exception ocurred during calls to
			// methods exported by this class.
			//
			public WNDetailedErrorDescription LastException
			{
				get { return lastException; }
				set { lastException = value; }
			}

			//		The actual implementation of the method 'GetWorkStationInfo(machinename)'
			//		Returns a 'WKSTA_INFO_102' structure or NULL if an error occurred.
			//
			[EditorBrowsable(EditorBrowsableState.Never)]
			private static WKSTA_INFO_102 GetWorkStationInfo(string machineName,
				ref NET_API_STATUS errorStatus)
			{
				IntPtr pBuffer = IntPtr.Zero;
				
				try
				{
					// The structure stays null unless NetWkstaGetInfo succeeds. Callers use null
					// to tell success from failure.
					WKSTA_INFO_102 WksInfo102 = null;
					NET_API_STATUS retVal = NetworkManagementAPI.NetWkstaGetInfo(
						machineName, NetWkstaGetInfoLevel.LEVEL_WKSTA_INFO_102, out pBuffer);

					if(retVal == NET_API_STATUS.NERR_Success)
					{
						// The structure is copied out of the unmanaged buffer before the finally
						// block frees it. Reading pBuffer after NetApiBufferFree would use
						// released memory.
						WksInfo102 = DRStaticMethods.RuntimeOperations.GenericMarshal<WKSTA_INFO_102>.PtrToStructure(
							pBuffer);

						errorStatus = NET_API_STATUS.NERR_Success;
						return WksInfo102;
					}
					else
					{
						errorStatus = retVal;
						return null;
					}
				}
				catch(Exception)
				{
					// An exception during the call or the copy is reported to the caller as
					// ERROR_EXTENDED_ERROR through errorStatus, not rethrown.
					errorStatus = NET_API_STATUS.ERROR_EXTENDED_ERROR;
					return null;
				}
				finally
				{
					if(pBuffer != IntPtr.Zero)
					{
						NetworkManagementAPI.NetApiBufferFree(pBuffer);
					}
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private static string GetNetConnUserName(string deviceName,
				ref WNetErrorCodes errorStatus)
			{
				uint dwLongUserName = 0;
				WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;

				try
				{
					System.Text.StringBuilder sbUser = new System.Text.StringBuilder();

					// The first call is made with a length of 0 only to learn the required length,
					// so its return code is ignored. The buffer is then grown to that length, and
					// the second call does the real work. For example, a returned length of 20
					// sets Capacity to 20 before the retry.
					NetworkManagementAPI.WNetGetUser(deviceName,
						sbUser, ref dwLongUserName);

					sbUser.Capacity = (int)dwLongUserName;

					retVal = NetworkManagementAPI.WNetGetUser(deviceName,
						sbUser, ref dwLongUserName);

					// The status of the second call is always passed back, even on success, so
					// callers can record it directly.
					errorStatus = retVal;

					if(retVal == WNetErrorCodes.NO_ERROR)
					{
						return sbUser.ToString();
					}
					else
					{
						return null;
					}
				}
				catch(Exception)
				{
					errorStatus = WNetErrorCodes.ERROR_EXTENDED_ERROR;
					return null;
				}
			}

			//		The property 'PlatformId' returns the platform identifier of the machine's operating
			// system.
			//
			public WKSTAPlatformID PlatformId
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					// Every property of this class issues its own NetWkstaGetInfo call. Reading
					// several properties in turn queries the target machine several times and may
					// mix values taken at different moments.
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						return wksInfo.wki102_platform_id;
					}

					// The NET_API_STATUS value is cast straight to WNetErrorCodes, so the numeric
					// code is kept unchanged in LastException.
					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					// PLATFORM_ID_UNKNOWN_OR_ERROR is the failure value of this property. The
					// other properties use null or -1 instead.
					return WKSTAPlatformID.PLATFORM_ID_UNKNOWN_OR_ERROR;
				}
			}

			//		The property 'TargetMachineName' retrieves or sets the name of the machine to provide
			// information about.
			//
			//		Note:
			//
			//		Setting this property to NULL will make this 'WNNetworkInformation' class object return
			// information about the local machine.
			//
			public string TargetMachineName { get; set; }
			
			public string ComputerName
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						return wksInfo.wki102_computername;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return null;
				}
			}

			//		The property 'ComputerLANGroup' returns the workgroup or domain the machine is a member
			// of. If the information cannot be retrieved, this property evaluates to "Null".
			//
			public string ComputerLANGroup
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						return wksInfo.wki102_langroup;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return null;		
				}
			}

			//		The property 'OSMajorVersion' returns the computer's operating system's major version
			// (e.g., 4.0).
			//
			public int OSMajorVersion
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						// -1 on failure cannot be confused with a real version number, since the
						// native field is never negative once cast.
						return (int)wksInfo.wki102_ver_major;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return -1;		
				}
			}

			//		The property 'OSMinorVersion' returns the computer's operating system minor version
			// (e.g., 5.x)
			//
			public int OSMinorVersion
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						return (int)wksInfo.wki102_ver_minor;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return -1;		
				}
			}

			//		The property 'LanManDirectory' retrieves the path of the network
			// directory.
			//
			public string LanManDirectory
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						return wksInfo.wki102_lanroot;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return null;
				}
			}

			//		The property 'LoggedOnUsersCount' retrieves the number of users currently logged on to the
			// workstation.
			//
			public int LoggedOnUsersCount
			{
				get
				{
					NET_API_STATUS errorStatus = NET_API_STATUS.NERR_Success;
					WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.NO_ERROR);
					WKSTA_INFO_102 wksInfo = GetWorkStationInfo(this.TargetMachineName, ref errorStatus);

					if(wksInfo != null)
					{
						// -1 on failure; 0 is a valid count meaning no one is logged on.
						return (int)wksInfo.wki102_logged_on_users;
					}

					WNErrorHandling.WNSetLastException(ref lastException, (WNetErrorCodes)errorStatus);
					return -1;
				}
			}

			//		The method 'GetNetworkConnectionUserName()' retrieves the name of the user with which the
			// calling process made the network object connection.
			//
			//		Syntax:
			//
			//			string GetNetworkConnectionUserName();
			//
			//		Parameters:
			//
			//		The method takes no parameters as its only input.
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns the name of the user with which the
			// calling process made the network object connection. If the return value is "null", you can
			// determine the actual cause of the failure by examining the"LastException" property object of this
			// class.
			//
			public string GetNetworkConnectionUserName()
			{
				try
				{
					WNetErrorCodes errCode = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, errCode);

					// The device name is passed as an empty string instead of a real device name.
					string retVal = GetNetConnUserName(string.Empty, ref errCode);

					if(retVal != null)
					{
						return retVal;
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, errCode);
						return null;
					}
				}
				catch(Exception ex)
				{
					// The original exception is kept in LastException, paired with
					// ERROR_EXTENDED_ERROR as its code.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}

			//		The method 'GetNetworkConnectionUserName(deviceName)' retrieves the name of the user with
			// which the calling process made a network object connection via the name of any redirected local
			// device.
			//
			//		Syntax:
			//
			//			string GetNetworkConnectionUserName(string);
			//
			//		Parameters:
			//
			//			'deviceName'		- the name of a redirected local device on which method will retrieve
			//								  user name the local device for which to get connection information.
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns the name of the user with which the
			// calling process made the network object connection via the name of the connected local device,
			// to the network provider that manages that device. If the return value is "null", you can
			// determine the actual cause of the failure by examining the"LastException" property object of this
			// class.
			//
			public string GetNetworkConnectionUserName(string deviceName)
			{
				try
				{
					WNetErrorCodes errCode = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, errCode);

					string retVal = GetNetConnUserName(deviceName, ref errCode);

					if(retVal != null)
					{
						return retVal;
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, errCode);
						return null;
					}
				}
				catch(Exception ex)
				{
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}

			//		The method 'GetNetworkProviderName(networkType)' retrieves the network provider name
			// implementing a given network type.
			//
			//		Syntax:
			//
			//			string GetNetworkProviderName(WNNetworkTypes);
			//
			//		Parameters:
			//
			//		- 'networkType'				- network type for which a provider name is desired. This parameter
			//									  must be one of the values defined by the 'WNNetworkTypes' enumeration.
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns the network provider name
			// implementing a given network type. If the return value is "null", you can
			// determine the actual cause of the failure by examining the"LastException" property object of this
			// class.
			//
			public string GetNetworkProviderName(WNNetworkTypes networkType)
			{
				// bytesRequired starts at 0, so the first call only reports the needed length. Its
				// return code is ignored.
				uint bytesRequired = 0;
				try
				{
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					System.Text.StringBuilder sbProviderName = new System.Text.StringBuilder();

					NetworkManagementAPI.WNetGetProviderName(networkType, sbProviderName,
						ref bytesRequired);

					// The builder is grown to the reported length before the second call, which is
					// the one whose status counts.
					sbProviderName.Capacity =  (int)bytesRequired;

					retVal = NetworkManagementAPI.WNetGetProviderName(networkType,
						sbProviderName, ref bytesRequired);

					if(retVal == WNetErrorCodes.NO_ERROR)
					{
						return sbProviderName.ToString();
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, retVal);
						return null;
					}
				}
				catch(Exception ex)
				{
					// The original exception is kept and paired with ERROR_EXTENDED_ERROR, and
					// null is returned.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}

			//		The method 'GetNetworkProviderInfo(string)' retrieves network protocol attributes.
			//
			//		Syntax:
			//
			//			NETINFOSTRUCT GetNetworkProviderInfo(string);
			//
			//		Parameters:
			//
			//		- 'networkProviderName'		- The network provider's name.
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns an initialized 'NETINFOSTRUCT' structure
			// directing to the protocol-specific information. If the return value is "null", you can determine
			// the actual cause of the failure by examining the"LastException" property object of this class.
			//
			public NETINFOSTRUCT GetNetworkProviderInfo(string networkProviderName)
			{
				try
				{
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					NETINFOSTRUCT nif = new NETINFOSTRUCT();
					// The Size field must hold the managed size of the structure before the call,
					// so the API knows how much it may fill in.
					nif.Size = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(NETINFOSTRUCT)));

					retVal = NetworkManagementAPI.WNetGetNetworkInformation(networkProviderName,
						nif);

					if(retVal == WNetErrorCodes.NO_ERROR)
					{
						return nif;
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, retVal);
						return null;
					}
				}
				catch(Exception ex)
				{
					// The original exception is kept and paired with ERROR_EXTENDED_ERROR, and
					// null is returned.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}

			//		The method 'GetConnectionPerformance(NetworkResource)' retrieves information about a
			// connection's performance.
			//
			//		Syntax:
			//
			//			NETCONNECTINFOSTRUCT GetConnectionPerformance(NETRESOURCE);
			//
			//		Parameters:
			//
			//			- 'networkResource'	- a 'NETRESOURCE' object representing the resource network to query
			//								  performance data for.
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns an initialized 'NETCONNECTINFOSTRUCT' object
			// that holds the network connection performance information for the specified network resource. If the return value is "null", you can determine the actual cause of the failure by examining the"LastException" property object
			// of this class.
			//
			public NETCONNECTINFOSTRUCT GetConnectionPerformance(NETRESOURCE networkResource)
			{
				try
				{
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					NETCONNECTINFOSTRUCT ncs = new NETCONNECTINFOSTRUCT();
					// As with NETINFOSTRUCT, Size is set before the call so the API knows how much
					// of the structure it may fill in.
					ncs.Size = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(NETCONNECTINFOSTRUCT)));

					// The caller's NETRESOURCE is passed as given, so it must identify an existing
					// connection for the call to succeed.
					retVal = NetworkManagementAPI.MultinetGetConnectionPerformance(networkResource,
						ncs);

					if(retVal == WNetErrorCodes.NO_ERROR)
					{
						return ncs;
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, retVal);
						return null;
					}
				}
				catch(Exception ex)
				{
					// The original exception is kept and paired with ERROR_EXTENDED_ERROR, and
					// null is returned.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}
		}

		//		The class 'WNNetworkDialogs' provides methods to display the system-defined network
		// connection and disconnection dialog boxes.
		//
		public sealed class WNNetworkDialogs
		{
			//		The constructor 'WNNetworkDialogs' constructs and initializes objects
			// of this class.
			//
			public WNNetworkDialogs()
			{
				lastException = new WNDetailedErrorDescription();
			}

			//		The member variable 'lastException' stores the value stored in the 'LastException'
			// property.
			//
			private WNDetailedErrorDescription lastException;

			//		The propery 'LastException' keeps track the last error exception ocurred during calls to
			// methods exported by this class.
			//
			public WNDetailedErrorDescription LastException
			{
				get { return lastException; }
				set { lastException = value; }
			}

			//		The method 'ConnectionDialog(parentWindowHandle, dialogResourceType)' displays a dialog
			// box system-defined to connect a logical drive to a shared folder, printer or RAS
			// phonebook entry.
			//
			//		Syntax:
			//
			//			void ConnectionDialog(IntPtr, NetConnectionDialogResourceType);
			//
			//		Parameters:
			//
			//		- 'parentWindowHandle'		- The handle of the window that is the parent of the dialog box.
			//									  This parameter can be "IntPtr.Zero" if the parent is not known.
			//
			//		- 'dialogResourceType'		- A 'NetConnectionDialogResourceType' value indicating the type(s)
			//									  of network resource the dialog box should display.
			//
			//		Returns:
			//
			//		This method does not return any values.
			//
			public void ConnectionDialog(IntPtr parentWindowHandle,
				NetConnectionDialogResourceType dialogResourceType)
			{
				try
				{
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					retVal = NetworkManagementAPI.WNetConnectionDialog(parentWindowHandle, dialogResourceType);
					
					if(retVal != WNetErrorCodes.NO_ERROR)
					{
						// A dialog result equal to NO_ERROR_INITIAL_VALUE is recorded as
						// ERROR_CANCELLED. Any other nonzero result is stored unchanged, and
						// NO_ERROR leaves the cleared state in place.
						if(retVal == WNetErrorCodes.NO_ERROR_INITIAL_VALUE)
						{
							WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.ERROR_CANCELLED);
						}
						else
						{
							WNErrorHandling.WNSetLastException(ref lastException, retVal);
						}
					}
				}
				catch(Exception ex)
				{
					// The dialog methods return nothing, so LastException is the only way a caller
					// learns of a failure or a cancel.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
				}
			}

			//		The method 'ConnectionDialog(parentForm, dialogResourceType)' displays a dialog
			// box system-defined to connect a logical drive to a shared folder, printer or RAS
			// phonebook entry.
			//
			//		Syntax:
			//
			//			void ConnectionDialog(Form, NetConnectionDialogResourceType);
			//
			//		Parameters:
			//
			//		- 'parentForm'				- A 'System.Window.Forms.Form' object that represents the parent
			//									  of the dialog box.
			//
			//		- 'dialogResourceType'		- A 'NetConnectionDialogResourceType' value indicating the type(s)
			//									  of network resource the dialog box should display.
			//
			//		Returns:
			//
			//		This method does not return any values.
			//
			public void ConnectionDialog(Form parentForm, NetConnectionDialogResourceType dialogResourceType)
			{
				try
				{
					// A null form throws when its Handle is read. The catch records that as
					// ERROR_EXTENDED_ERROR instead of letting it escape.
					this.ConnectionDialog(parentForm.Handle, dialogResourceType);
				}
				catch(Exception ex)
				{
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
				}
			}

			//		The method 'DisconnectDialog(parentWindowHandle, dialogResourceType)' displays a dialog box
			// system-defined to disconnect one or more network resources.
			//
			//		Syntax:
			//
			//			void DisconnectDialog(IntPtr, NetConnectionDialogResourceType);
			//
			//		Parameters:
			//
			//		- 'parentWindowHandle'		- A 'System.IntPtr' object that represents the parent of the dialog
			//									  box. This parameter can be "IntPtr.Zero" if the parent is not known.
			//
			//		- 'dialogResourceType'		- A 'NetConnectionDialogResourceType' value indicating the type(s)
			//									  of connections that should be shown for disconnection.
			//
			//		Returns:
			//
			//		This method does not return any values.
			//
			public void DisconnectDialog(IntPtr parentWindowHandle,
				NetConnectionDialogResourceType dialogResourceType)
			{
				try
				{
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;
					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					retVal = NetworkManagementAPI.WNetDisconnectDialog(parentWindowHandle,
						dialogResourceType);

					if(retVal != WNetErrorCodes.NO_ERROR)
					{
						// This follows the same mapping as ConnectionDialog:
						// NO_ERROR_INITIAL_VALUE becomes ERROR_CANCELLED, and other codes are
						// stored as returned.
						if(retVal == WNetErrorCodes.NO_ERROR_INITIAL_VALUE)
						{
							WNErrorHandling.WNSetLastException(ref lastException, WNetErrorCodes.ERROR_CANCELLED);
						}
						else
						{
							WNErrorHandling.WNSetLastException(ref lastException, retVal);
						}
					}
				}
				catch(Exception ex)
				{
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
				}
			}

			//		The method 'DisconnectDialog(parentForm, dialogResourceType)' displays a dialog box
			// system-defined to disconnect one or more network resources.
			//
			//		Syntax:
			//
			//			void DisconnectDialog(Form, NetConnectionDialogResourceType);
			//
			//		Parameters:
			//
			//		- 'parentForm'				- A 'System.Windows.Forms.Form' object that represents the parent
			//									  of the dialog box.
			//
			//		- 'dialogResourceType'		- A 'NetConnectionDialogResourceType' value indicating the type(s)
			//									  of connections that should be shown for disconnection.
			//
			//		Returns:
			//
			//		This method does not return any values.
			//
			public void DisconnectDialog(Form parentForm, NetConnectionDialogResourceType dialogResourceType)
			{
				try
				{
					// A null form is recorded as ERROR_EXTENDED_ERROR, not thrown.
					DisconnectDialog(parentForm.Handle, dialogResourceType);
				}
				catch(Exception ex)
				{
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
				}
			}
		}

		//		The class 'WNNetworkConnections' provides methods and objects to networks connections.
		//
		public sealed class WNNetworkConnections
		{
			//		The constructor 'WNNetworkConnections' constructs and initializes objects of this class.
			//
			public WNNetworkConnections()
			{
				// This starts in the no-error state through the WNetErrorCodes overload, which is
				// equivalent to the default constructor used by the sibling classes.
				lastException = new WNDetailedErrorDescription(WNetErrorCodes.NO_ERROR);
			}

			//		The member variable 'lastException' stores the value stored in the 'LastException'
			// property.
			//
			private WNDetailedErrorDescription lastException;

			//		The propery 'LastException' keeps track the last error exception ocurred during calls to
			// methods exported by this class.
			//
			public WNDetailedErrorDescription LastException
			{
				get { return lastException; }
				set { lastException = value; }
			}

			//		The method 'GetConnection(localDeviceName)' retrieves the name of the network resource
			// associated with a local device.
			//
			//		Syntax:
			//
			//			string GetConnection(string);
			//
			//		Parameters:
			//
			//		- 'localDeviceName'			- string that specifies the name of a local device for which the
			//									  associated network resource name is retrieved (e.g., "LPT1"
			//									  or "E:").
			//
			//		Returns:
			//
			//		Upon a successful method execution, the method returns the path of the network resource
			// connected to the local device the 'localDeviceName' parameter denotes. If the return value is
			// "null", you can determine additional information about the failure by examining the
			// "LastException" exposed by this class.
			//
			public string GetConnection(string localDeviceName)
			{
				try
				{
					uint connectionNameLength = 0;
					WNetErrorCodes retVal = WNetErrorCodes.NO_ERROR;

					WNErrorHandling.WNSetLastException(ref lastException, retVal);

					System.Text.StringBuilder connectionName = new System.Text.StringBuilder();
					// The first call uses a zero length to learn the size needed for the remote
					// name, and its status is ignored. The builder is then grown to that size and
					// the call repeated. For example, "E:" mapped to a share whose name needs 18
					// characters leads to Capacity 18.
					NetworkManagementAPI.WNetGetConnection(localDeviceName, connectionName, ref connectionNameLength);

					connectionName.Capacity = (int)connectionNameLength;

					retVal = NetworkManagementAPI.WNetGetConnection(localDeviceName, connectionName,
						ref connectionNameLength);

					// Only the second call decides the result. A device with no connection returns
					// null, with the status stored in LastException.
					if(retVal == WNetErrorCodes.NO_ERROR)
					{
						return connectionName.ToString();
					}
					else
					{
						WNErrorHandling.WNSetLastException(ref lastException, retVal);
						return null;
					}
				}
				catch(Exception ex)
				{
					// Exceptions are recorded as ERROR_EXTENDED_ERROR with the original exception
					// kept, so callers always get null instead of a throw.
					lastException = new WNDetailedErrorDescription(ex, WNetErrorCodes.ERROR_EXTENDED_ERROR);
					return null;
				}
			}
		}
	}
}
