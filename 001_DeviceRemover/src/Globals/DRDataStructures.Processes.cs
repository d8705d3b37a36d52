#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds the process data types: the rows of the running processes list, threads,
	/// modules, open handles and the system performance counters.
	/// </summary>
	internal static partial class DRDataStructures
	{
		#region List View Process Object

		/// <summary>
		/// One row of the running processes list. It adds its item to the list and itself to the
		/// main form's process objects, and removes both when the process exits.
		/// The sub items are named ProcessName, ProcessId, ParentProcess, ModuleName (the
		/// executable path), CommandLine and UserContext; the image key is the executable path.
		/// </summary>
		public class ListViewProcessObject : IDisposable
		{
			private readonly DRMainForm mainForm;
			private readonly Dictionary<int, ListViewProcessObject> processObjects;
			private readonly ListViewItem processListViewItem;
			private Process watchedProcess;

			/// <summary>
			/// Creates the row of a process, adds it to the list and adds this object to the
			/// process objects under the process id.
			/// </summary>
			/// <param name="drMainForm">The main form, which owns the list.</param>
			/// <param name="listViewProcessObjects">The main form's process objects, by process id.</param>
			/// <param name="processesListView">The running processes list.</param>
			/// <param name="processId">The id of the process.</param>
			/// <param name="addFromWorkerThread">True when called off the user interface thread; the
			/// item is then added through the list's thread.</param>
			public ListViewProcessObject(DRMainForm drMainForm, ref Dictionary<int, ListViewProcessObject> listViewProcessObjects,
										 DRListViewExClass processesListView, int processId, bool addFromWorkerThread)
			{
				mainForm = drMainForm;
				processObjects = listViewProcessObjects;
				ProcessId = processId;
				processListViewItem = CreateProcessListViewItem(processId);
				// A process that ended while its row was made is left out.
				if (!DRStaticMethods.ProcessOperations.IsProcessAlive(processId))
					return;

				if (addFromWorkerThread || processesListView.InvokeRequired)
					processesListView.Invoke(new MethodInvoker(() => processesListView.Items.Add(processListViewItem)));
				else
					processesListView.Items.Add(processListViewItem);

				lock (processObjects)
				{
					processObjects[processId] = this;
				}

				WatchProcessExit();
			}

			/// <summary>The id of the process.</summary>
			public int ProcessId { get; private set; }

			/// <summary>
			/// Stops watching the process. The list item stays; the list is cleared by its owner.
			/// The process is let go on a pool thread: its exit event holds the process's lock
			/// while it waits for the process objects, which the owner holds while disposing.
			/// </summary>
			public void Dispose()
			{
				Process disposedProcess = watchedProcess;
				watchedProcess = null;

				if (disposedProcess != null)
					System.Threading.ThreadPool.QueueUserWorkItem(state => StopWatching(disposedProcess));
			}

			private void StopWatching(Process disposedProcess)
			{
				try
				{
					disposedProcess.Exited -= WatchedProcess_Exited;
					disposedProcess.EnableRaisingEvents = false;
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("Could not stop watching process " + ProcessId + ". Reason: " + ex.Message);
				}
				disposedProcess.Dispose();
			}

			private static ListViewItem CreateProcessListViewItem(int processId)
			{
				bool isSystemProcess = processId == 0 || processId == 4 || processId == 8;
				string processName = GetProcessValue(() => DRStaticMethods.ProcessOperations.GetProcessNameFromId(processId));
				string modulePath = isSystemProcess ? DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING
													: GetProcessValue(() => DRStaticMethods.ProcessOperations.GetProcessModuleFileNameFromProcessId(processId));

				ListViewItem processItem = new ListViewItem(processName);
				processItem.Name = processId.ToString();
				processItem.SubItems[0].Name = "ProcessName";
				processItem.SubItems.Add(processId.ToString()).Name = "ProcessId";
				processItem.SubItems.Add(GetProcessValue(() => DRStaticMethods.ProcessOperations.GetParentProcessNameAndIdString(processId))).Name = "ParentProcess";
				processItem.SubItems.Add(modulePath).Name = "ModuleName";
				processItem.SubItems.Add(GetProcessValue(() => DRStaticMethods.ProcessOperations.GetProcessCommandLine(processId))).Name = "CommandLine";
				processItem.SubItems.Add(GetProcessValue(() => DRStaticMethods.SecurityOperations.GetUserNameFromProcessId(processId))).Name = "UserContext";
				processItem.ImageKey = isSystemProcess ? DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString : modulePath;
				processItem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(processItem, 200);
				return processItem;
			}

			private static string GetProcessValue(Func<string> valueOfProcess)
			{
				try
				{
					string value = valueOfProcess();
					return string.IsNullOrEmpty(value) ? DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING : value;
				}
				catch
				{
					return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
				}
			}

			private void WatchProcessExit()
			{
				try
				{
					watchedProcess = Process.GetProcessById(ProcessId);
					watchedProcess.Exited += WatchedProcess_Exited;
					watchedProcess.EnableRaisingEvents = true;
				}
				catch (Exception ex)
				{
					// Processes that cannot be opened (system processes, other users' processes)
					// are not watched; the list is refreshed by the main form.
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Process " + ProcessId + " is not watched for exit. Reason: " + ex.Message);
					Dispose();
				}
			}

			private void WatchedProcess_Exited(object sender, EventArgs e)
			{
				lock (processObjects)
				{
					ListViewProcessObject registeredObject;

					if (processObjects.TryGetValue(ProcessId, out registeredObject) && ReferenceEquals(registeredObject, this))
						processObjects.Remove(ProcessId);
				}

				try
				{
					if (!mainForm.IsDisposed && processListViewItem.ListView != null)
						mainForm.BeginInvoke(new MethodInvoker(() => processListViewItem.Remove()));
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not remove the exited process " + ProcessId + " from the list. Reason: " + ex.Message);
				}
				Dispose();
			}
		}

		#endregion

		#region Process Threads, Modules And Handles

		/// <summary>
		/// A snapshot of one thread of a process. Values the system does not give are null.
		/// </summary>
		public class DRProcessThread
		{
			/// <summary>
			/// Takes the values of a thread of the system's process list, with the base priority of
			/// its process; the priority boost is read from the thread itself.
			/// </summary>
			public DRProcessThread(DRWin32API.SYSTEM_THREAD_INFORMATION threadInformation, int processBasePriority)
			{
				uint waitReason = threadInformation.WaitReason;

				ProcessId = (int)threadInformation.UniqueProcess.ToInt64();
				Id = (int)threadInformation.UniqueThread.ToInt64();
				StartAddress = threadInformation.StartAddress;
				StartTime = DateTime.FromFileTime(threadInformation.CreateTime);
				ThreadState = (ThreadState)threadInformation.ThreadState;
				// The kernel's wait reasons 0..6 and their twins 7..13 fold into one value each, the
				// ones after them follow in order (as ProcessThread.WaitReason reads them).
				WaitReason = ThreadState == ThreadState.Wait ? (ThreadWaitReason)(waitReason < 14 ? waitReason % 7 : waitReason < 20 ? waitReason - 7 : 13) : (ThreadWaitReason?)null;
				BasePriority = threadInformation.BasePriority;
				CurrentPriority = threadInformation.Priority;
				// The level is the thread's base priority relative to that of its process.
				PriorityLevel = (ThreadPriorityLevel)(threadInformation.BasePriority - processBasePriority);
				IntPtr threadHandle = DRWin32API.Kernel32API.OpenThread(DRWin32API.ThreadAccess.QUERY_INFORMATION, false, (UInt32)Id);
				if (threadHandle != IntPtr.Zero)
				{
					bool priorityBoostDisabled;
					if (DRWin32API.Kernel32API.GetThreadPriorityBoost(threadHandle, out priorityBoostDisabled))
						PriorityBoostEnabled = !priorityBoostDisabled;
					DRWin32API.Kernel32API.CloseHandle(threadHandle);
				}
				PrivilegedProcessorTime = new TimeSpan(threadInformation.KernelTime);
				UserProcessorTime = new TimeSpan(threadInformation.UserTime);
				TotalProcessorTime = PrivilegedProcessorTime + UserProcessorTime;
			}

			/// <summary>The id of the owning process.</summary>
			public int ProcessId { get; private set; }

			/// <summary>The id of the thread.</summary>
			public int Id { get; private set; }

			/// <summary>The start address of the thread.</summary>
			public IntPtr StartAddress { get; private set; }

			/// <summary>The time the thread started.</summary>
			public DateTime? StartTime { get; private set; }

			/// <summary>The state of the thread.</summary>
			public ThreadState ThreadState { get; private set; }

			/// <summary>Why the thread waits; null when it does not wait.</summary>
			public ThreadWaitReason? WaitReason { get; private set; }

			/// <summary>The base priority.</summary>
			public int? BasePriority { get; private set; }

			/// <summary>The current priority.</summary>
			public int? CurrentPriority { get; private set; }

			/// <summary>Whether the priority is boosted while the thread has focus.</summary>
			public bool? PriorityBoostEnabled { get; private set; }

			/// <summary>The priority level.</summary>
			public ThreadPriorityLevel? PriorityLevel { get; private set; }

			/// <summary>The time spent in kernel mode.</summary>
			public TimeSpan? PrivilegedProcessorTime { get; private set; }

			/// <summary>The processor time in total.</summary>
			public TimeSpan? TotalProcessorTime { get; private set; }

			/// <summary>The time spent in user mode.</summary>
			public TimeSpan? UserProcessorTime { get; private set; }
		}

		/// <summary>
		/// A module loaded in a process.
		/// </summary>
		public class DeviceRemoverProcessModule
		{
			/// <summary>
			/// Describes a loaded module; the version information is read from its file.
			/// </summary>
			public DeviceRemoverProcessModule(string moduleName, string fileName, IntPtr baseAddress, IntPtr entryPointAddress, int moduleMemorySize)
			{
				ModuleName = moduleName;
				FileName = fileName;
				BaseAddress = baseAddress;
				EntryPointAddress = entryPointAddress;
				ModuleMemorySize = moduleMemorySize;

				try
				{
					FileVersionInfo = FileVersionInfo.GetVersionInfo(fileName);
				}
				catch
				{
					// A module whose file cannot be read has no version information.
					FileVersionInfo = null;
				}
			}

			/// <summary>The module name.</summary>
			public string ModuleName { get; private set; }

			/// <summary>The full path of the module file.</summary>
			public string FileName { get; private set; }

			/// <summary>The load address.</summary>
			public IntPtr BaseAddress { get; private set; }

			/// <summary>The entry point address.</summary>
			public IntPtr EntryPointAddress { get; private set; }

			/// <summary>The size of the module in memory.</summary>
			public int ModuleMemorySize { get; private set; }

			/// <summary>The version information of the file; null when it cannot be read.</summary>
			public FileVersionInfo FileVersionInfo { get; private set; }
		}

		/// <summary>
		/// The type and name of an open handle.
		/// </summary>
		public class SystemHandleInformation
		{
			/// <summary>
			/// Describes an open handle.
			/// </summary>
			public SystemHandleInformation(string handleType, string handleName)
			{
				HandleType = handleType;
				HandleName = handleName;
			}

			/// <summary>The object type of the handle (File, Key, Event ...).</summary>
			public string HandleType { get; private set; }

			/// <summary>The name of the object.</summary>
			public string HandleName { get; private set; }
		}

		#endregion

		#region System Performance Information

		/// <summary>
		/// The system performance counters (SYSTEM_PERFORMANCE_INFORMATION, as returned by
		/// NtQuerySystemInformation(SystemPerformanceInformation)); shown in a property grid.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SystemPerformanceInformation
		{
			private long idleProcessTime;
			private long ioReadTransferCount;
			private long ioWriteTransferCount;
			private long ioOtherTransferCount;
			private uint ioReadOperationCount;
			private uint ioWriteOperationCount;
			private uint ioOtherOperationCount;
			private uint availablePages;
			private uint committedPages;
			private uint commitLimit;
			private uint peakCommitment;
			private uint pageFaultCount;
			private uint copyOnWriteCount;
			private uint transitionCount;
			private uint cacheTransitionCount;
			private uint demandZeroCount;
			private uint pageReadCount;
			private uint pageReadIoCount;
			private uint cacheReadCount;
			private uint cacheIoCount;
			private uint dirtyPagesWriteCount;
			private uint dirtyWriteIoCount;
			private uint mappedPagesWriteCount;
			private uint mappedWriteIoCount;
			private uint pagedPoolPages;
			private uint nonPagedPoolPages;
			private uint pagedPoolAllocs;
			private uint pagedPoolFrees;
			private uint nonPagedPoolAllocs;
			private uint nonPagedPoolFrees;
			private uint freeSystemPtes;
			private uint residentSystemCodePage;
			private uint totalSystemDriverPages;
			private uint totalSystemCodePages;
			private uint nonPagedPoolLookasideHits;
			private uint pagedPoolLookasideHits;
			private uint availablePagedPoolPages;
			private uint residentSystemCachePage;
			private uint residentPagedPoolPage;
			private uint residentSystemDriverPage;
			private uint ccFastReadNoWait;
			private uint ccFastReadWait;
			private uint ccFastReadResourceMiss;
			private uint ccFastReadNotPossible;
			private uint ccFastMdlReadNoWait;
			private uint ccFastMdlReadWait;
			private uint ccFastMdlReadResourceMiss;
			private uint ccFastMdlReadNotPossible;
			private uint ccMapDataNoWait;
			private uint ccMapDataWait;
			private uint ccMapDataNoWaitMiss;
			private uint ccMapDataWaitMiss;
			private uint ccPinMappedDataCount;
			private uint ccPinReadNoWait;
			private uint ccPinReadWait;
			private uint ccPinReadNoWaitMiss;
			private uint ccPinReadWaitMiss;
			private uint ccCopyReadNoWait;
			private uint ccCopyReadWait;
			private uint ccCopyReadNoWaitMiss;
			private uint ccCopyReadWaitMiss;
			private uint ccMdlReadNoWait;
			private uint ccMdlReadWait;
			private uint ccMdlReadNoWaitMiss;
			private uint ccMdlReadWaitMiss;
			private uint ccReadAheadIos;
			private uint ccLazyWriteIos;
			private uint ccLazyWritePages;
			private uint ccDataFlushes;
			private uint ccDataPages;
			private uint contextSwitches;
			private uint firstLevelTbFills;
			private uint secondLevelTbFills;
			private uint systemCalls;

			/// <summary>Idle time of the processors (100 ns units).</summary>
			[Category("Processor")] public long IdleProcessTime { get { return idleProcessTime; } }
			/// <summary>Bytes read by I/O.</summary>
			[Category("I/O")] public long IoReadTransferCount { get { return ioReadTransferCount; } }
			/// <summary>Bytes written by I/O.</summary>
			[Category("I/O")] public long IoWriteTransferCount { get { return ioWriteTransferCount; } }
			/// <summary>Bytes of other I/O.</summary>
			[Category("I/O")] public long IoOtherTransferCount { get { return ioOtherTransferCount; } }
			/// <summary>I/O read operations.</summary>
			[Category("I/O")] public uint IoReadOperationCount { get { return ioReadOperationCount; } }
			/// <summary>I/O write operations.</summary>
			[Category("I/O")] public uint IoWriteOperationCount { get { return ioWriteOperationCount; } }
			/// <summary>Other I/O operations.</summary>
			[Category("I/O")] public uint IoOtherOperationCount { get { return ioOtherOperationCount; } }
			/// <summary>Available physical pages.</summary>
			[Category("Memory")] public uint AvailablePages { get { return availablePages; } }
			/// <summary>Committed pages.</summary>
			[Category("Memory")] public uint CommittedPages { get { return committedPages; } }
			/// <summary>Commit limit in pages.</summary>
			[Category("Memory")] public uint CommitLimit { get { return commitLimit; } }
			/// <summary>Peak commitment in pages.</summary>
			[Category("Memory")] public uint PeakCommitment { get { return peakCommitment; } }
			/// <summary>Page faults.</summary>
			[Category("Memory")] public uint PageFaultCount { get { return pageFaultCount; } }
			/// <summary>Copy-on-write faults.</summary>
			[Category("Memory")] public uint CopyOnWriteCount { get { return copyOnWriteCount; } }
			/// <summary>Transition faults.</summary>
			[Category("Memory")] public uint TransitionCount { get { return transitionCount; } }
			/// <summary>Cache transition faults.</summary>
			[Category("Memory")] public uint CacheTransitionCount { get { return cacheTransitionCount; } }
			/// <summary>Demand-zero faults.</summary>
			[Category("Memory")] public uint DemandZeroCount { get { return demandZeroCount; } }
			/// <summary>Pages read.</summary>
			[Category("Memory")] public uint PageReadCount { get { return pageReadCount; } }
			/// <summary>Page read I/Os.</summary>
			[Category("Memory")] public uint PageReadIoCount { get { return pageReadIoCount; } }
			/// <summary>Cache reads.</summary>
			[Category("Memory")] public uint CacheReadCount { get { return cacheReadCount; } }
			/// <summary>Cache I/Os.</summary>
			[Category("Memory")] public uint CacheIoCount { get { return cacheIoCount; } }
			/// <summary>Dirty pages written.</summary>
			[Category("Memory")] public uint DirtyPagesWriteCount { get { return dirtyPagesWriteCount; } }
			/// <summary>Dirty page write I/Os.</summary>
			[Category("Memory")] public uint DirtyWriteIoCount { get { return dirtyWriteIoCount; } }
			/// <summary>Mapped pages written.</summary>
			[Category("Memory")] public uint MappedPagesWriteCount { get { return mappedPagesWriteCount; } }
			/// <summary>Mapped page write I/Os.</summary>
			[Category("Memory")] public uint MappedWriteIoCount { get { return mappedWriteIoCount; } }
			/// <summary>Paged pool pages.</summary>
			[Category("Pools")] public uint PagedPoolPages { get { return pagedPoolPages; } }
			/// <summary>Nonpaged pool pages.</summary>
			[Category("Pools")] public uint NonPagedPoolPages { get { return nonPagedPoolPages; } }
			/// <summary>Paged pool allocations.</summary>
			[Category("Pools")] public uint PagedPoolAllocs { get { return pagedPoolAllocs; } }
			/// <summary>Paged pool frees.</summary>
			[Category("Pools")] public uint PagedPoolFrees { get { return pagedPoolFrees; } }
			/// <summary>Nonpaged pool allocations.</summary>
			[Category("Pools")] public uint NonPagedPoolAllocs { get { return nonPagedPoolAllocs; } }
			/// <summary>Nonpaged pool frees.</summary>
			[Category("Pools")] public uint NonPagedPoolFrees { get { return nonPagedPoolFrees; } }
			/// <summary>Free system page table entries.</summary>
			[Category("System")] public uint FreeSystemPtes { get { return freeSystemPtes; } }
			/// <summary>Resident system code pages.</summary>
			[Category("System")] public uint ResidentSystemCodePage { get { return residentSystemCodePage; } }
			/// <summary>System driver pages.</summary>
			[Category("System")] public uint TotalSystemDriverPages { get { return totalSystemDriverPages; } }
			/// <summary>System code pages.</summary>
			[Category("System")] public uint TotalSystemCodePages { get { return totalSystemCodePages; } }
			/// <summary>Nonpaged pool lookaside hits.</summary>
			[Category("Pools")] public uint NonPagedPoolLookasideHits { get { return nonPagedPoolLookasideHits; } }
			/// <summary>Paged pool lookaside hits.</summary>
			[Category("Pools")] public uint PagedPoolLookasideHits { get { return pagedPoolLookasideHits; } }
			/// <summary>Available paged pool pages.</summary>
			[Category("Pools")] public uint AvailablePagedPoolPages { get { return availablePagedPoolPages; } }
			/// <summary>Resident system cache pages.</summary>
			[Category("System")] public uint ResidentSystemCachePage { get { return residentSystemCachePage; } }
			/// <summary>Resident paged pool pages.</summary>
			[Category("Pools")] public uint ResidentPagedPoolPage { get { return residentPagedPoolPage; } }
			/// <summary>Resident system driver pages.</summary>
			[Category("System")] public uint ResidentSystemDriverPage { get { return residentSystemDriverPage; } }
			/// <summary>Cache manager fast reads without wait.</summary>
			[Category("Cache")] public uint CcFastReadNoWait { get { return ccFastReadNoWait; } }
			/// <summary>Cache manager fast reads with wait.</summary>
			[Category("Cache")] public uint CcFastReadWait { get { return ccFastReadWait; } }
			/// <summary>Cache manager fast read resource misses.</summary>
			[Category("Cache")] public uint CcFastReadResourceMiss { get { return ccFastReadResourceMiss; } }
			/// <summary>Cache manager fast reads not possible.</summary>
			[Category("Cache")] public uint CcFastReadNotPossible { get { return ccFastReadNotPossible; } }
			/// <summary>Cache manager fast MDL reads without wait.</summary>
			[Category("Cache")] public uint CcFastMdlReadNoWait { get { return ccFastMdlReadNoWait; } }
			/// <summary>Cache manager fast MDL reads with wait.</summary>
			[Category("Cache")] public uint CcFastMdlReadWait { get { return ccFastMdlReadWait; } }
			/// <summary>Cache manager fast MDL read resource misses.</summary>
			[Category("Cache")] public uint CcFastMdlReadResourceMiss { get { return ccFastMdlReadResourceMiss; } }
			/// <summary>Cache manager fast MDL reads not possible.</summary>
			[Category("Cache")] public uint CcFastMdlReadNotPossible { get { return ccFastMdlReadNotPossible; } }
			/// <summary>Cache manager map data without wait.</summary>
			[Category("Cache")] public uint CcMapDataNoWait { get { return ccMapDataNoWait; } }
			/// <summary>Cache manager map data with wait.</summary>
			[Category("Cache")] public uint CcMapDataWait { get { return ccMapDataWait; } }
			/// <summary>Cache manager map data misses without wait.</summary>
			[Category("Cache")] public uint CcMapDataNoWaitMiss { get { return ccMapDataNoWaitMiss; } }
			/// <summary>Cache manager map data misses with wait.</summary>
			[Category("Cache")] public uint CcMapDataWaitMiss { get { return ccMapDataWaitMiss; } }
			/// <summary>Cache manager pinned mapped data.</summary>
			[Category("Cache")] public uint CcPinMappedDataCount { get { return ccPinMappedDataCount; } }
			/// <summary>Cache manager pin reads without wait.</summary>
			[Category("Cache")] public uint CcPinReadNoWait { get { return ccPinReadNoWait; } }
			/// <summary>Cache manager pin reads with wait.</summary>
			[Category("Cache")] public uint CcPinReadWait { get { return ccPinReadWait; } }
			/// <summary>Cache manager pin read misses without wait.</summary>
			[Category("Cache")] public uint CcPinReadNoWaitMiss { get { return ccPinReadNoWaitMiss; } }
			/// <summary>Cache manager pin read misses with wait.</summary>
			[Category("Cache")] public uint CcPinReadWaitMiss { get { return ccPinReadWaitMiss; } }
			/// <summary>Cache manager copy reads without wait.</summary>
			[Category("Cache")] public uint CcCopyReadNoWait { get { return ccCopyReadNoWait; } }
			/// <summary>Cache manager copy reads with wait.</summary>
			[Category("Cache")] public uint CcCopyReadWait { get { return ccCopyReadWait; } }
			/// <summary>Cache manager copy read misses without wait.</summary>
			[Category("Cache")] public uint CcCopyReadNoWaitMiss { get { return ccCopyReadNoWaitMiss; } }
			/// <summary>Cache manager copy read misses with wait.</summary>
			[Category("Cache")] public uint CcCopyReadWaitMiss { get { return ccCopyReadWaitMiss; } }
			/// <summary>Cache manager MDL reads without wait.</summary>
			[Category("Cache")] public uint CcMdlReadNoWait { get { return ccMdlReadNoWait; } }
			/// <summary>Cache manager MDL reads with wait.</summary>
			[Category("Cache")] public uint CcMdlReadWait { get { return ccMdlReadWait; } }
			/// <summary>Cache manager MDL read misses without wait.</summary>
			[Category("Cache")] public uint CcMdlReadNoWaitMiss { get { return ccMdlReadNoWaitMiss; } }
			/// <summary>Cache manager MDL read misses with wait.</summary>
			[Category("Cache")] public uint CcMdlReadWaitMiss { get { return ccMdlReadWaitMiss; } }
			/// <summary>Cache manager read-ahead I/Os.</summary>
			[Category("Cache")] public uint CcReadAheadIos { get { return ccReadAheadIos; } }
			/// <summary>Cache manager lazy write I/Os.</summary>
			[Category("Cache")] public uint CcLazyWriteIos { get { return ccLazyWriteIos; } }
			/// <summary>Cache manager lazy write pages.</summary>
			[Category("Cache")] public uint CcLazyWritePages { get { return ccLazyWritePages; } }
			/// <summary>Cache manager data flushes.</summary>
			[Category("Cache")] public uint CcDataFlushes { get { return ccDataFlushes; } }
			/// <summary>Cache manager data pages.</summary>
			[Category("Cache")] public uint CcDataPages { get { return ccDataPages; } }
			/// <summary>Context switches.</summary>
			[Category("Processor")] public uint ContextSwitches { get { return contextSwitches; } }
			/// <summary>First level TLB fills.</summary>
			[Category("Processor")] public uint FirstLevelTbFills { get { return firstLevelTbFills; } }
			/// <summary>Second level TLB fills.</summary>
			[Category("Processor")] public uint SecondLevelTbFills { get { return secondLevelTbFills; } }
			/// <summary>System calls.</summary>
			[Category("Processor")] public uint SystemCalls { get { return systemCalls; } }
		}

		#endregion
	}
}
