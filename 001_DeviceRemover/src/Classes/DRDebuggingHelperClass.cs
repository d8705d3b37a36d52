/*
 * Wraps the DbgHelp symbol-handler functions for the running process. It reads the API version,
 * gets and sets symbol options and the search path, initializes the handler, loads symbols for
 * each module of the process and unloads the modules it recorded. Most public Sym methods reset
 * LastWin32Exception to success. When a Win32Exception is thrown, they store its native code and
 * return a fallback value instead of throwing. The callback registered with DbgHelp is forwarded
 * to the SymbolActionCallback event. Dispose cleans up the handler, frees the handle that keeps
 * the callback delegate alive, and forces a full garbage collection.
 */
namespace DeviceRemover.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Runtime.InteropServices;

	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;

	using static DeviceRemover.Globals.DRStaticMethods;
	using static DeviceRemover.Globals.DRStaticData.WindowsEnvironment;
	using static DeviceRemover.Globals.DRWin32API;
	using static DeviceRemover.Globals.DRDataStructures;

	internal sealed class DRDebuggingHelperClass : IDisposable
	{
		/// <summary>
		/// Every DbgHelp call in this class uses this current-process handle as its process key.
		/// </summary>
		IntPtr hProcess;
		SymbolOptions symOptions;
		Boolean disposed = false;
		Boolean symbolsLoaded;
		Win32Exception lastWin32Exception;

		/// <summary>
		/// Maps each recorded module base address to its file name. SymbolUnloadSymbols walks this
		/// map to unload the modules.
		/// </summary>
		Dictionary<Int64, String> LoadedModuleAddresses;

		public delegate bool SymbolActionCallbackDelegate(IntPtr hProcess, SymRegisterCallbackProc64ActionCode ActionCode, UIntPtr CallbackData, UIntPtr UserContext);
		public delegate void SymbolLoadedDelegate(String symbolName, Int64 dllBaseAddress, Exception errorStatus);
		public delegate void SymbolUnLoadedDelegate(String symbolName, Int64 dllBaseAddress, Exception errorStatus);

		SymRegisterCallbackProc64Delegate SymbolActionDelegateProc;
		/// <summary>
		/// Native code holds only a function pointer to the callback. The delegate is therefore
		/// kept in a field and a GCHandle so the garbage collector cannot reclaim it while DbgHelp
		/// may still call it.
		/// </summary>
		GCHandle SymbolCallBackHandle;

		public event SymbolActionCallbackDelegate SymbolActionCallback;
		public event SymbolLoadedDelegate SymbolLoaded;
		public event SymbolUnLoadedDelegate SymbolUnLoaded; 

		public Version APIVersion
		{
			get
			{
				try
				{
					API_VERSION api_version;

					api_version = DebuggingErrorHandlingAPI.ImagehlpApiVersion();

					// The build component is fixed at 0. Any failure returns an empty Version
					// (0.0).
					return new Version((Int32)api_version.MajorVersion, (Int32)api_version.MinorVersion, 0, (Int32)api_version.Revision);
				}
				catch { return new Version(); }

			}
		}
		public DRDebuggingHelperClass()
			: base()
		{
			this.hProcess = Kernel32API.GetCurrentProcess();
			this.LoadedModuleAddresses = new Dictionary<Int64, String>();
		}       
		/// <summary>
		/// Calls Dispose when it was never called explicitly, so the DbgHelp session is still
		/// cleaned up.
		/// </summary>
		~DRDebuggingHelperClass()
		{
			if(!this.disposed)
			   this.Dispose();
		}
		public Win32Exception LastWin32Exception
		{ get { return this.lastWin32Exception; } }
		public SymbolOptions SymbolGetOptions()
		{
			try
			{
				this.SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				return DebuggingErrorHandlingAPI.SymGetOptions();
			}
			catch (Win32Exception ex1)
			{ this.SetLastWin32Exception(ex1.NativeErrorCode); return SymbolOptions.NONE; }

		}
		public String SymGetSearchPath()
		{
			try
			{
				// The capacity is in characters, and SymGetSearchPath writes at most this many,
				// including the terminator.
				UInt32 searchPathSize = 520; /* MAX_PATH * 2 */
				StringBuilder searchPath = new StringBuilder((Int32)searchPathSize);

				this.SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				// The parameterless Win32Exception takes the thread's last Win32 error, which the
				// catch stores in LastWin32Exception.
				if (!DebuggingErrorHandlingAPI.SymGetSearchPath(this.hProcess, searchPath, searchPathSize))
					throw new Win32Exception();

				return searchPath.ToString();
			}
			catch (Win32Exception ex1)
			{ this.SetLastWin32Exception(ex1.NativeErrorCode); return Win32ErrorMessages.UNKNOWN_4985; }
		}
		public SymbolOptions SymbolSetOptions(SymbolOptions options)
		{
			try
			{
				this.SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				// SymSetOptions returns the option set now in effect, and that set is cached and
				// returned.
				this.symOptions = DebuggingErrorHandlingAPI.SymSetOptions(options);

				return this.symOptions;
			}
			catch (Win32Exception ex1)
			{ this.SetLastWin32Exception(ex1.NativeErrorCode); return SymbolOptions.NONE; }
		}
		public Boolean SymbolInitialize(String userSearchPath, Boolean invadeProcess)
		{
			try
			{
				this.SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				// DbgHelp must be initialized before modules can be loaded. invadeProcess asks
				// DbgHelp to enumerate and load the process's modules itself.
				if (!DebuggingErrorHandlingAPI.SymInitialize(this.hProcess, userSearchPath, invadeProcess))
					throw new Win32Exception();

				return true;
			}
			catch (Win32Exception ex1) { this.SetLastWin32Exception(ex1.NativeErrorCode); return false; }
		}
		public Boolean SymbolRegisterCallback()
		{
			try
			{
				this.SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				this.SymbolActionDelegateProc += SymbolActionCallbackProc;

				if (DebuggingErrorHandlingAPI.SymRegisterCallback64(this.hProcess, this.SymbolActionDelegateProc, UIntPtr.Zero))
				{
					// The handle is taken only after registration succeeds, and Dispose frees it.
					this.SymbolCallBackHandle = GCHandle.Alloc(this.SymbolActionDelegateProc, GCHandleType.Normal);
					
					return true;
				}
				else
					throw new Win32Exception();
			}
			catch (Win32Exception ex1) { SetLastWin32Exception(ex1.NativeErrorCode); return false; }
		}
		private Boolean SymbolActionCallbackProc(IntPtr hProcess, SymRegisterCallbackProc64ActionCode ActionCode,
			UIntPtr CallbackData, UIntPtr UserContext)
		{
			// With no subscriber the callback returns false, which tells DbgHelp the action was
			// not handled.
			if (this.SymbolActionCallback != null)
				return this.SymbolActionCallback(hProcess, ActionCode, CallbackData, UserContext); 
			else
				return false;
		}
		public Boolean SymbolUnloadSymbols()
		{
			try
			{
				// Each recorded module is unloaded in turn. A failed unload is reported through
				// SymbolUnLoaded with a Win32Exception instead of ending the loop.
				foreach (KeyValuePair<Int64, String> kvp in this.LoadedModuleAddresses)
				{
					Boolean result = DebuggingErrorHandlingAPI.SymUnloadModule64(this.hProcess, kvp.Key);

					if (this.SymbolUnLoaded != null)
					{
						if (result)
							this.SymbolUnLoaded(kvp.Value, kvp.Key, null);
						else
							this.SymbolUnLoaded(kvp.Value, kvp.Key, new Win32Exception());
					}

					// Pumps pending window messages between modules so the UI thread keeps
					// responding during a long unload.
					Application.DoEvents();
				}

				this.symbolsLoaded = false;

				return true;
			}
			catch (Win32Exception ex1)
			{ SetLastWin32Exception(ex1.NativeErrorCode); return false; }
		}
		public Boolean SymbolLoadProcessSymbols()
		{
			ProcessModuleCollection processModules;

			try
			{
				SetLastWin32Exception(SystemErrorCodes.ERROR_SUCCESS);

				using (Process currentProcess = Process.GetCurrentProcess())
				{
					processModules = currentProcess.Modules;

					try
					{
						foreach (ProcessModule processModule in processModules)
						{
							// Passes the module's actual base address and size. A returned base of
							// 0 means no module was loaded.
							Int64 dllBaseAddress = DebuggingErrorHandlingAPI.SymLoadModuleEx(this.hProcess, IntPtr.Zero,
								processModule.FileName, null, processModule.BaseAddress.ToInt64(),
								(UInt32)processModule.ModuleMemorySize, IntPtr.Zero, SymLoadModuleExFlags.SLMFLAG_ZERO_FLAG);

							if (this.SymbolLoaded != null)
							{
								if (dllBaseAddress != (Int64)0)
								{
									// A repeated base address replaces the earlier entry.
									this.LoadedModuleAddresses[dllBaseAddress] = processModule.FileName;

									this.SymbolLoaded(processModule.FileName, dllBaseAddress, null);
								}
								else
									this.SymbolLoaded(processModule.FileName, 0, new Win32Exception());
							}
						}

						// Runs once after the whole module loop, not once per module.
						Application.DoEvents();
					}
					finally
					{
						// The finally block runs even when the loop throws, so the module
						// collection is always handed to the disposal helper.
						ProcessOperations.DisposeProcessModulesCollection(processModules);
					}
				}
				
				return true;
			}
			catch (Win32Exception ex1)
			{ SetLastWin32Exception(ex1.NativeErrorCode); return false; }
		}
		void SetLastWin32Exception(Int32 errorCode)
		{
			// Building the exception from ERROR_SUCCESS gives a non-null object carrying the
			// success code and its system message.
			this.lastWin32Exception = new Win32Exception(errorCode);
		}
		public void Dispose()
		{
			// This guard makes the finalizer's call, and any repeated call, do nothing after the
			// first disposal.
			if (this.disposed)
				return;

			DebuggingErrorHandlingAPI.SymCleanup(this.hProcess);

			if (this.symbolsLoaded)
				this.SymbolUnloadSymbols();

			if (this.SymbolCallBackHandle.IsAllocated)
				this.SymbolCallBackHandle.Free();

			// Freeing the handle first makes the callback delegate collectable before the forced
			// full collection runs.
			DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

			this.disposed = true;
		}
		public Boolean SymbolCleanup()
		{
			this.Dispose();

			// Returns true unless Dispose throws, because Dispose either sets the flag or returns
			// early when it is already set.
			return this.disposed;
		}
	}
}
