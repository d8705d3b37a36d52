/*
 * Keeps a set of file system watchers, each stored under a handle created from the watched path.
 * It relays their changed, created, deleted, renamed and error notifications through its own
 * events, with the watcher as sender. Watchers are added with events off, and setting
 * EnableWatching turns raising on or off for all of them at once; RemoveFSOFromWatch or Dispose
 * unhook and dispose them. Failures are stored rather than thrown, so callers check the return
 * value and then HasLastException and LastException. Additions, removals and disposal take a
 * shared lock, while enabling and event forwarding do not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceRemover.Globals;
using System.IO;
using Microsoft.VisualBasic;

namespace DeviceRemover.Classes
{
	internal sealed class DRFileSystemWatcherClass : IDisposable
	{
		private Dictionary<DRDataStructures.DRFSOHandle, DRDataStructures.DRFileSystemWatcherBaseClass> fileSystemWatchers;

		public event FSORenamedDelegate FSORenamed;

		public event FSOErrorDelegate FSOError;

		public event FSODeletedDelegate FSODeleted;

		public event FSOCreatedDelegate FSOCreated;

		public event FSOChangedDelegate FSOChanged;

		public delegate void FSORenamedDelegate(DRDataStructures.DRFileSystemWatcherBaseClass sender, RenamedEventArgs e);

		public delegate void FSOErrorDelegate(DRDataStructures.DRFileSystemWatcherBaseClass sender, ErrorEventArgs e);

		public delegate void FSODeletedDelegate(DRDataStructures.DRFileSystemWatcherBaseClass sender, FileSystemEventArgs e);

		public delegate void FSOCreatedDelegate(DRDataStructures.DRFileSystemWatcherBaseClass sender, FileSystemEventArgs e);

		public delegate void FSOChangedDelegate(DRDataStructures.DRFileSystemWatcherBaseClass sender, FileSystemEventArgs e);

		private Exception lastException;

		private bool hasLastException;

		private object operationLock;

		public bool HasLastException {
			get { return hasLastException; }
		}

		public Exception LastException {
			get { return lastException; }
		}

		public DRFileSystemWatcherClass() : base()
		{
			operationLock = new object();
			fileSystemWatchers = new Dictionary<DRDataStructures.DRFSOHandle, DRDataStructures.DRFileSystemWatcherBaseClass>();
		}

		public Dictionary<DRDataStructures.DRFSOHandle, DRDataStructures.DRFileSystemWatcherBaseClass> FileSystemWatchers {
			get { return fileSystemWatchers; }
		}

		/// <summary>
		/// Returns the new handle, or null if any setting or the dictionary insert throws, in which
		/// case the exception is recorded; a successful call leaves any earlier recorded exception
		/// in place.
		/// </summary>
		public DRDataStructures.DRFSOHandle AddFSOToWatch(string fSOPath, string fSOFilter, bool fSOIncludeSubDirs, DRDataStructures.DRFSONotifyFilters fSONotifyFilter)
		{
			DRDataStructures.DRFileSystemWatcherBaseClass fsw = null;
			DRDataStructures.DRFSOHandle fsoHandle = null;
			DRDataStructures.DRFSOHandle returnResult = null;

			try {
				lock(operationLock) {
					fsw = new DRDataStructures.DRFileSystemWatcherBaseClass();
					fsw.IncludeSubdirectories = fSOIncludeSubDirs;
					fsw.Filter = fSOFilter;
					fsw.Path = fSOPath;
					// Quadruples whatever buffer size the watcher starts with, giving it room for
					// more pending notifications.
					fsw.InternalBufferSize *= 0x4;
					// A zero value keeps the watcher's own notify filter; any other value is cast
					// straight to NotifyFilters, so its bits must match that enum.
					if (fSONotifyFilter != 0) {
						fsw.NotifyFilter = ((NotifyFilters)fSONotifyFilter);
					}
					fsw.Changed += FSWObject_Changed;
					fsw.Created += FSWObject_Created;
					fsw.Deleted += FSWObject_Deleted;
					fsw.Error += FSWObject_Error;
					fsw.Renamed += FSWObject_Renamed;
					fsoHandle = new DRDataStructures.DRFSOHandle(fSOPath);
					fileSystemWatchers.Add(fsoHandle, fsw);
					returnResult = fsoHandle;
				}
			} catch(Exception ex) {
				SetLastException(ex);
				returnResult = null;
			}
			return returnResult;
		}

		public bool RemoveFSOFromWatch(DRDataStructures.DRFSOHandle fSOHandle)
		{
			bool returnResult = false;

			try {
				lock(operationLock) {
					SetLastException(null);
					// An unknown handle makes this indexer throw before anything changes, so the
					// call records the exception and returns false.
					fileSystemWatchers[fSOHandle].EnableRaisingEvents = false;
					fileSystemWatchers[fSOHandle].Changed -= FSWObject_Changed;
					fileSystemWatchers[fSOHandle].Created -= FSWObject_Created;
					fileSystemWatchers[fSOHandle].Deleted -= FSWObject_Deleted;
					fileSystemWatchers[fSOHandle].Error -= FSWObject_Error;
					fileSystemWatchers[fSOHandle].Renamed -= FSWObject_Renamed;
					fileSystemWatchers[fSOHandle].Dispose();
					fileSystemWatchers.Remove(fSOHandle);
					returnResult = true;
				}
			} catch(Exception ex) {
				SetLastException(ex);
				returnResult = false;
			}
			return returnResult;
		}

		public bool EnableWatching {
			set {
				try {
					SetLastException(null);
					// Each watcher is switched inside its own try, so one failure does not stop
					// the rest; such failures are dropped silently and are not recorded as the
					// last exception.
					foreach (KeyValuePair<DRDataStructures.DRFSOHandle, DRDataStructures.DRFileSystemWatcherBaseClass> keyHandle in fileSystemWatchers) {
						try {
							keyHandle.Value.EnableRaisingEvents = value;
						} catch {
						}
					}
				} catch(Exception ex) {
					SetLastException(ex);
				}
			}
		}

		private void SetLastException(Exception error)
		{
			try {
				if (error == null) {
					hasLastException = false;
					// A reset stores an exception carrying the system's success message instead of
					// null, so LastException is null only until the first call here.
					lastException = new Exception(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS).Message);
				} else {
					hasLastException = true;
					lastException = error;
				}
			} catch {
			}
		}

		public void Dispose()
		{
			DisposeAllFswObjects();
		}

		private void DisposeAllFswObjects()
		{
			// Watchers are unhooked and disposed but left in the dictionary, so FileSystemWatchers
			// still lists them after disposal.
			if (fileSystemWatchers.Count > 0) {
				try {
					foreach (KeyValuePair<DRDataStructures.DRFSOHandle, DRDataStructures.DRFileSystemWatcherBaseClass> kH in fileSystemWatchers) {
						lock(operationLock) {
							kH.Value.EnableRaisingEvents = false;
							kH.Value.Changed -= FSWObject_Changed;
							kH.Value.Created -= FSWObject_Created;
							kH.Value.Deleted -= FSWObject_Deleted;
							kH.Value.Error -= FSWObject_Error;
							kH.Value.Renamed -= FSWObject_Renamed;
							kH.Value.Dispose();
							// Pumps pending window messages after each watcher is disposed; any
							// exception ends the loop early and is ignored.
							System.Windows.Forms.Application.DoEvents();
						}
					}
				} catch {

				}
			}
		}

		/// <summary>
		/// The as cast gives null if the sender is not a DRFileSystemWatcherBaseClass, and an
		/// exception thrown by a subscriber is recorded rather than passed back to the watcher; the
		/// other four forwarders below work the same way.
		/// </summary>
		private void FSWObject_Renamed(object sender, RenamedEventArgs e)
		{
			try {
				if (FSORenamed != null) {
					FSORenamed((sender as DRDataStructures.DRFileSystemWatcherBaseClass), e);
				}
			} catch(Exception ex) {
				SetLastException(ex);
			}
		}

		private void FSWObject_Error(object sender, ErrorEventArgs e)
		{
			try {
				if (FSOError != null) {
					FSOError((sender as DRDataStructures.DRFileSystemWatcherBaseClass), e);
				}
			} catch(Exception ex) {
				SetLastException(ex);
			}
		}

		private void FSWObject_Deleted(object sender, FileSystemEventArgs e)
		{
			try {
				if (FSODeleted != null) {
					FSODeleted((sender as DRDataStructures.DRFileSystemWatcherBaseClass), e);
				}
			} catch(Exception ex) {
				SetLastException(ex);
			}
		}

		private void FSWObject_Created(object sender, FileSystemEventArgs e)
		{
			try {
				if (FSOCreated != null) {
					FSOCreated((sender as DRDataStructures.DRFileSystemWatcherBaseClass), e);
				}
			} catch(Exception ex) {
				SetLastException(ex);
			}
		}

		private void FSWObject_Changed(object sender, FileSystemEventArgs e)
		{
			try {
				if (FSOChanged != null) {
					FSOChanged((sender as DRDataStructures.DRFileSystemWatcherBaseClass), e);
				}
			} catch(Exception ex) {
				SetLastException(ex);
			}
		}
	}
}
