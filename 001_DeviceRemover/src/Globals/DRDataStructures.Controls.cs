#region Using directives

using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds the helper types of the controls and watchers: the list view column
	/// sorter, menu item tags, the file system watcher types, event log entries and the service
	/// and driver objects of the services watcher.
	/// </summary>
	internal static partial class DRDataStructures
	{
		#region List View Column Sorter

		/// <summary>
		/// Sorts the items of a list view by the text of one column. When the texts of both items
		/// are numbers (decimal, or hexadecimal written "0x..."), they are compared as numbers;
		/// otherwise as text, without case, in the current culture. Descending reverses the
		/// order; None leaves the items as they are.
		/// </summary>
		public class ListViewColumnSorter : IComparer
		{
			/// <summary>
			/// Creates a sorter of column 0 that does not sort until an order is set.
			/// </summary>
			public ListViewColumnSorter()
			{
				SortColumn = 0;
				Order = SortOrder.None;
			}

			/// <summary>The index of the column to sort by.</summary>
			public int SortColumn { get; set; }

			/// <summary>The order to sort in.</summary>
			public SortOrder Order { get; set; }

			/// <summary>
			/// Compares two list view items by the sort column.
			/// </summary>
			public int Compare(object x, object y)
			{
				if (Order == SortOrder.None)
					return 0;

				int result = CompareTexts(GetColumnText(x as ListViewItem), GetColumnText(y as ListViewItem));
				return Order == SortOrder.Descending ? -result : result;
			}

			private string GetColumnText(ListViewItem listViewItem)
			{
				if (listViewItem == null || SortColumn < 0 || SortColumn >= listViewItem.SubItems.Count)
					return string.Empty;
				return listViewItem.SubItems[SortColumn].Text ?? string.Empty;
			}

			private static int CompareTexts(string xText, string yText)
			{
				decimal xNumber, yNumber;

				if (TryParseNumber(xText, out xNumber) && TryParseNumber(yText, out yNumber))
					return xNumber.CompareTo(yNumber);
				return string.Compare(xText, yText, true, CultureInfo.CurrentCulture);
			}

			private static bool TryParseNumber(string text, out decimal number)
			{
				string trimmedText = text.Trim();

				if (trimmedText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				{
					ulong hexNumber;
					bool isHexNumber = ulong.TryParse(trimmedText.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hexNumber);

					number = hexNumber;
					return isHexNumber;
				}
				return decimal.TryParse(trimmedText, NumberStyles.Number, CultureInfo.CurrentCulture, out number) ||
					   decimal.TryParse(trimmedText, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
			}
		}

		#endregion

		#region List View Item Menu Operation Selector

		/// <summary>
		/// Tag of a per-column menu item of a list view item: the text of the column and what to
		/// do with it.
		/// </summary>
		public class ListViewItemMenuOperationSelector
		{
			/// <summary>
			/// Describes the operation on one column of one list view item.
			/// </summary>
			public ListViewItemMenuOperationSelector(int targetColumnIndex, string targetSubItemText, ListViewItem targetListViewItem,
													 ColumnHeader targetColumnHeader, ObjectMenuOperationKind targetOperationKind)
			{
				TargetColumnIndex = targetColumnIndex;
				TargetSubItemText = targetSubItemText;
				TargetListViewItem = targetListViewItem;
				TargetColumnHeader = targetColumnHeader;
				TargetOperationKind = targetOperationKind;
			}

			/// <summary>The index of the column.</summary>
			public int TargetColumnIndex { get; private set; }

			/// <summary>The text of the column.</summary>
			public string TargetSubItemText { get; private set; }

			/// <summary>The list view item (a copy).</summary>
			public ListViewItem TargetListViewItem { get; private set; }

			/// <summary>The column header (a copy).</summary>
			public ColumnHeader TargetColumnHeader { get; private set; }

			/// <summary>What to do with the text.</summary>
			public ObjectMenuOperationKind TargetOperationKind { get; private set; }
		}

		#endregion

		#region File System Watching

		/// <summary>
		/// The file system watcher the application's file system watcher class manages.
		/// </summary>
		public class DRFileSystemWatcherBaseClass : FileSystemWatcher
		{
		}

		/// <summary>
		/// Handle of one watched file system object; each watch gets its own handle, also for the
		/// same path.
		/// </summary>
		public class DRFSOHandle
		{
			private readonly string watchedPath;

			/// <summary>
			/// Creates the handle of a watched path.
			/// </summary>
			public DRFSOHandle(string watchedPath)
			{
				this.watchedPath = watchedPath;
			}

			/// <summary>
			/// The watched path.
			/// </summary>
			public override string ToString()
			{
				return watchedPath;
			}
		}

		#endregion

		#region Event Log Entries

		/// <summary>
		/// An event log entry reported by the event log watcher, read from an event log or from
		/// the WMI class Win32_NTLogEvent; each source fills the fields it has.
		/// </summary>
		public class EventLogEntryWrittenEventArgs : EventArgs
		{
			/// <summary>The event log the entry was written to.</summary>
			public string EventLogName { get; set; }

			/// <summary>The log file (WMI).</summary>
			public string Logfile { get; set; }

			/// <summary>The category text.</summary>
			public string Category { get; set; }

			/// <summary>The category number.</summary>
			public ushort CategoryNumber { get; set; }

			/// <summary>The binary data of the entry.</summary>
			public byte[] Data { get; set; }

			/// <summary>The entry type (event log).</summary>
			public EventLogEntryType EntryType { get; set; }

			/// <summary>The event type (WMI).</summary>
			public EventLogEntryType EventType { get; set; }

			/// <summary>The event code (WMI).</summary>
			public ushort EventCode { get; set; }

			/// <summary>The event identifier.</summary>
			public uint EventId { get; set; }

			/// <summary>The index of the entry in the log (event log).</summary>
			public uint Index { get; set; }

			/// <summary>The record number of the entry (WMI).</summary>
			public uint RecordNumber { get; set; }

			/// <summary>The instance id of the entry (event log).</summary>
			public long InstanceId { get; set; }

			/// <summary>The strings inserted into the message; null when there are none.</summary>
			public string[] InsertionStrings { get; set; }

			/// <summary>The machine that wrote the entry.</summary>
			public string MachineName { get; set; }

			/// <summary>The message of the entry.</summary>
			public string Message { get; set; }

			/// <summary>The source of the entry.</summary>
			public string Source { get; set; }

			/// <summary>The time the entry was generated.</summary>
			public DateTime TimeGenerated { get; set; }

			/// <summary>The time the entry was written.</summary>
			public DateTime TimeWritten { get; set; }

			/// <summary>The user of the entry.</summary>
			public string UserName { get; set; }
		}

		#endregion

		#region Services And Drivers

		/// <summary>
		/// The properties that the WMI classes Win32_Service and Win32_SystemDriver share; they
		/// are filled by name from the WMI object.
		/// </summary>
		public abstract class OperatingSystemServiceOrDriver
		{
			/// <summary>Whether the service can be paused.</summary>
			public bool AcceptPause { get; set; }
			/// <summary>Whether the service can be stopped.</summary>
			public bool AcceptStop { get; set; }
			/// <summary>Short description.</summary>
			public string Caption { get; set; }
			/// <summary>The class that created the instance.</summary>
			public string CreationClassName { get; set; }
			/// <summary>Description.</summary>
			public string Description { get; set; }
			/// <summary>Whether the service can interact with the desktop.</summary>
			public bool DesktopInteract { get; set; }
			/// <summary>The display name.</summary>
			public string DisplayName { get; set; }
			/// <summary>What happens when the service fails to start.</summary>
			public string ErrorControl { get; set; }
			/// <summary>The Win32 exit code.</summary>
			public uint ExitCode { get; set; }
			/// <summary>The installation date (CIM date and time).</summary>
			public string InstallDate { get; set; }
			/// <summary>The service name.</summary>
			public string Name { get; set; }
			/// <summary>The binary and its arguments.</summary>
			public string PathName { get; set; }
			/// <summary>The service specific exit code.</summary>
			public uint ServiceSpecificExitCode { get; set; }
			/// <summary>The service type.</summary>
			public string ServiceType { get; set; }
			/// <summary>Whether the service has been started.</summary>
			public bool Started { get; set; }
			/// <summary>The start mode.</summary>
			public string StartMode { get; set; }
			/// <summary>The account the service runs as.</summary>
			public string StartName { get; set; }
			/// <summary>The current state.</summary>
			public string State { get; set; }
			/// <summary>The status.</summary>
			public string Status { get; set; }
			/// <summary>The class of the system.</summary>
			public string SystemCreationClassName { get; set; }
			/// <summary>The name of the system.</summary>
			public string SystemName { get; set; }
			/// <summary>The tag in its load order group.</summary>
			public uint TagId { get; set; }
		}

		/// <summary>
		/// A service (WMI class Win32_Service).
		/// </summary>
		public class OperatingSystemService : OperatingSystemServiceOrDriver
		{
			/// <summary>The pending operation's progress value.</summary>
			public uint CheckPoint { get; set; }
			/// <summary>The process id of the service.</summary>
			public uint ProcessId { get; set; }
			/// <summary>The estimated time of the pending operation (ms).</summary>
			public uint WaitHint { get; set; }
		}

		/// <summary>
		/// A kernel driver (WMI class Win32_SystemDriver).
		/// </summary>
		public class OperatingSystemDriver : OperatingSystemServiceOrDriver
		{
		}

		#endregion
	}
}
