/*
 * Static helpers for application-level chores: running the runtime's native-image tool and storing
 * a path-and-version hash in the registry, filling a shared cache of known files and folders,
 * loading plug-in DLLs, starting cleanup and restart helper processes, running the commands listed
 * in startup or shutdown .dre files, and reading or writing per-user registry settings. Two nested
 * classes persist data. WMIQueriesDatabase keeps WQL queries in a plain text file with '#' comment
 * lines. AutoCompleteDatabase keeps command completions in an XML file under
 * /autocomplete/applicationcommands/entries; it creates that file, loads it into a shared list and
 * writes the list back. Many methods catch their own exceptions and report them through console or
 * debug output, while methods whose names end in _ThrowsException let at least some failures reach
 * the caller. Long loops call Application.DoEvents so the window keeps responding, which also lets
 * other handlers run in the middle of an operation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using Microsoft.Win32.SafeHandles;

namespace DeviceRemover.Globals
{
    using DrDts = DRDataStructures;

    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceRemoverOperations
        {
			/// <summary>
			/// Determins whether the DeviceRemover Native Image DLL has been already generated
			/// </summary>
			/// <returns></returns>
			public static DrDts.TriStateResult IsDeviceRemoverNativeImageGenerated() { string hash = string.Empty; return IsDeviceRemoverNativeImageGenerated(out hash); }

			/// <summary>
			/// Interop-calls the Runtime Environment NGen.exe utility to if a Device Remover Native Image DLL needs to be regenerated
			/// </summary>
			/// <param name="onlySetRegistryData"></param>
			public static void OptimizeDeviceRemover(bool onlySetRegistryData)
			{
				// The hash is MD5 over the executable's full path followed by the assembly version
				// string, upper-cased, so it changes whenever the program is moved or its version
				// changes; it is computed before the native-image step but written only after it,
				// so an exception in either step leaves the registry value unchanged.
				try
				{
					// Setting an MD5 hash to the Device Remover executable Registry entry. This apparently is needed on Vista and Above OS's because if the process is run elevated, any setting to its Registry entry would mysteriosly dissapear after the process terminates ...
					string deviceRemoverHashString = DRStaticMethods.SecurityOperations.GenerateCheckSumHashForString
						(DRStaticData.DeviceRemoverProcess.ExecutableFullPath + DRStaticData.DeviceRemoverInformation.AssemblyVersionString, System.Text.Encoding.Default, DRDataStructures.ChecksumKindToGenerate.MD5_CSP).ToUpperInvariant();
					
					// When onlySetRegistryData is true the native-image tool is skipped and only
					// the hash is stored.
					if (!onlySetRegistryData)
					{
						using (Process deviceRemoverNativeImageProcess = new Process())
						{
							// The tool is run as install followed by the executable path, quoted
							// when it contains spaces, for example install "C:\Program
							// Files\DR\DR.exe".
							deviceRemoverNativeImageProcess.StartInfo.Arguments = "install " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
							deviceRemoverNativeImageProcess.StartInfo.CreateNoWindow = true;
							deviceRemoverNativeImageProcess.StartInfo.ErrorDialog = false;
							deviceRemoverNativeImageProcess.StartInfo.FileName = DRStaticData.RuntimeEnvironmentInformation.NETRuntimeNGenPathPlatformDependend;
							deviceRemoverNativeImageProcess.StartInfo.LoadUserProfile = true;
							deviceRemoverNativeImageProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
							// Redirection requires UseShellExecute to be false; together with
							// CreateNoWindow and the hidden window style the tool runs without a
							// visible console.
							deviceRemoverNativeImageProcess.StartInfo.UseShellExecute = false;
							deviceRemoverNativeImageProcess.StartInfo.RedirectStandardError = true;
							deviceRemoverNativeImageProcess.StartInfo.RedirectStandardOutput = true;
							
							if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper) // Always run elevated on Vista+ systems ...
								deviceRemoverNativeImageProcess.StartInfo.Verb = "runas";
							
							DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Starting Device Remover Optimization ...");
							deviceRemoverNativeImageProcess.Start();
							// Starting asynchronous reads drains both pipes while the tool runs,
							// so a full pipe buffer cannot block the tool and keep WaitForExit
							// from returning; no handlers are attached here, so the text itself is
							// discarded.
							deviceRemoverNativeImageProcess.BeginOutputReadLine();
							deviceRemoverNativeImageProcess.BeginErrorReadLine();
							// Blocks the calling thread until the tool exits; the exit code is not
							// read, so the hash below is written whatever the tool's result.
							deviceRemoverNativeImageProcess.WaitForExit();
							DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Starting Device Remover Optimization ... finished.");
						}
					}
					
					DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Setting Device Remover \"DeviceRemoverOptimizationHash\" in Registry ...");
					// Stored as a string value named DeviceRemoverOptimizationHash directly in the
					// application's per-user key, not in a subkey.
					DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.SetValue("DeviceRemoverOptimizationHash", deviceRemoverHashString);
				}
				catch (Exception operationException)
				{
					// A failure in hashing, starting the tool or writing the registry is only
					// logged; the caller gets no result back.
					DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Starting Device Remover Optimization ... failed. Reason:" + operationException.Message);
				}
			}
			
			/// <summary>
			/// Updates the known file system objects cache from a file, directory or process modules
			/// </summary>
			/// <param name="updateSource"></param>
			/// <param name="objectType"></param>
			public static void UpdateFileSystemObjectCacheFromObject(object updateSource, DrDts.WindowsObjectType objectType)
			{
				// The outer catch swallows anything the lock or the switch throws, so the method
				// never reports failure and callers cannot tell whether anything was added.
				try
				{
					// Every update to the shared cache happens under this lock.
					// Application.DoEvents inside the loops can re-enter this method on the same
					// thread; the monitor is re-entrant, so that call runs while the outer
					// enumeration is still in progress. Only a thread with a message loop pumps:
					// the process watcher calls from its own thread, and under Mono a pump there
					// takes the user interface thread's X events.
					lock(DRStaticData.FileSystemInformation.KnownFileSystemObjects)
					{
						// Each case adds the object's path as File and its parent folder as
						// Directory, checking ContainsKey first so a path already present keeps
						// its first recorded type and Add never throws on a duplicate.
						switch (objectType)
						{
							case DrDts.WindowsObjectType.Process:

								try
								{
									// updateSource must be a Process; reading Modules can throw
									// for processes that cannot be inspected, and the inner catch
									// then keeps whatever modules were added before the failure. A
									// null or non-Process source throws on this line and is
									// swallowed the same way.
									foreach (ProcessModule processModule in (updateSource as Process).Modules)
									{
										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(processModule.FileName))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(processModule.FileName, DrDts.WindowsObjectType.File);
	
										// For C:\Windows\System32\kernel32.dll this adds
										// C:\Windows\System32 as a Directory entry, and later
										// modules in that folder find it already present.
										string processModuleFolder = Path.GetDirectoryName(processModule.FileName);
	
										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(processModuleFolder))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(processModuleFolder, DrDts.WindowsObjectType.Directory);
	
										if (Application.MessageLoop) Application.DoEvents();
									}
								}
								catch { }
								
								break;

							case DrDts.WindowsObjectType.ProcessModules:

								try
								{
									// Same as the Process case, but the caller supplies a module
									// collection that was already retrieved, so no Modules lookup
									// happens here.
									foreach (ProcessModule processModule in updateSource as ProcessModuleCollection)
									{
										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(processModule.FileName))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(processModule.FileName, DrDts.WindowsObjectType.File);

										string processModuleFolder = Path.GetDirectoryName(processModule.FileName);

										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(processModuleFolder))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(processModuleFolder, DrDts.WindowsObjectType.Directory);

										if (Application.MessageLoop) Application.DoEvents();
									}
								}
								catch { }
								
								break;

							case DrDts.WindowsObjectType.File:

								try
								{
									// The path is not checked for existence, so any string is
									// cached. A null source makes ContainsKey throw and nothing is
									// added; a root path has no parent, so the null folder throws
									// after the file itself has been added, and both failures are
									// swallowed.
									string file = updateSource as string;
	
									if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(file))
										DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(file, DrDts.WindowsObjectType.File);
	
									string folder = Path.GetDirectoryName(file);
	
									if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(folder))
										DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(folder, DrDts.WindowsObjectType.Directory);
								}
								catch { }
								
								break;
							
							case DrDts.WindowsObjectType.Directory:

								try
								{
									string dir = updateSource as string;
									// Only files directly inside dir are listed, not subfolders; a
									// missing or unreadable directory throws and adds nothing.
									// Each file's parent is dir itself, so the folder is added
									// with the first file, and an empty directory adds no entry at
									// all.
									string[] files = System.IO.Directory.GetFiles(dir);
	
									foreach (string file in files)
									{
										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(file))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(file, DrDts.WindowsObjectType.File);
	
										string folder = Path.GetDirectoryName(file);
	
										if (!DRStaticData.FileSystemInformation.KnownFileSystemObjects.ContainsKey(folder))
											DRStaticData.FileSystemInformation.KnownFileSystemObjects.Add(folder, DrDts.WindowsObjectType.Directory);
	
										if (Application.MessageLoop) Application.DoEvents();
									}
								}
								catch { }
								
								break;
						}
					}
				}
				catch { }
			}
			
			/// <summary>
			/// Loads and initializes known DeviceRemover plug-Ins
			/// </summary>
			public static void LoadAndInitializeDeviceRemoverPlugIns()
			{
				try
				{
					// Searches the plug-ins folder and all its subfolders for .dll files; a
					// missing folder throws, reaches the log message below, and no plug-in is
					// loaded.
					string[] deviceRemoverPlugInfFiles = Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder, "*.dll", SearchOption.AllDirectories);

					if (deviceRemoverPlugInfFiles != null && deviceRemoverPlugInfFiles.Length > 0)
					{
						foreach (string deviceRemoverPlugInfFile in deviceRemoverPlugInfFiles)
						{
							FileInfo plugInFileInfo = new FileInfo(deviceRemoverPlugInfFile);
							// File and version data are read only to describe the file in the log
							// lines.
							FileVersionInfo plugInFileVersionInfo =  FileVersionInfo.GetVersionInfo(deviceRemoverPlugInfFile);

							DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Trying to load Plug-In file:\r\nName: " + plugInFileInfo.Name + "\r\nLocation: " + plugInFileInfo.FullName + "\r\nDescription: " + plugInFileVersionInfo.FileDescription + " ...");

							// The loader's boolean result chooses the success or failure line; an
							// exception escaping it leaves the loop through the outer catch, so
							// the remaining files are not tried.
							if (DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.LoadDeviceRemoverPlugInFile(deviceRemoverPlugInfFile, true))
								DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Trying to load Plug-In file:\r\nName: " + plugInFileInfo.Name + "\r\nLocation: " + plugInFileInfo.FullName + "\r\nDescription: " + plugInFileVersionInfo.FileDescription + " ... success.");
							else
								DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Trying to load Plug-In file:\r\nName: " + plugInFileInfo.Name + "\r\nLocation: " + plugInFileInfo.FullName + "\r\nDescription: " + plugInFileVersionInfo.FileDescription + " ... failed.");

							// Pumps messages after each file so the window stays responsive while
							// plug-ins load.
							Application.DoEvents();
						}
					}
				}
				catch (Exception plugInLoadingException)
				{
					DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not load application Plug-Ins. Reason: " + plugInLoadingException.Message);
				}
			}
			
			#region Thread Methods - If changing anything here recompile the application Cache DLLs ...
			
			public static void RunDeviceRemoverCleanupUtility_ThrowsException()
			{
				try
				{
					// Chooses the 32-bit or 64-bit cleanup tool from the processor type and
					// extracts it from its compressed resource when missing; extraction errors go
					// only to debug output.
					if (DRStaticData.ProcessorInformation.Is32BitProcessor)
					{
						DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverCleanup32.exe", Resources.DeviceRemoverCleanup32_exe_gz, false, string.Empty);
					}
					else
					{
						DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverCleanup64.exe", Resources.DeviceRemoverCleanup64_exe_gz, false, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
					}
				}
				catch (Exception extractApplicationHelpToolExcepion)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError( "\r\n" + extractApplicationHelpToolExcepion.ToString() + "\r\n");
				}
				
				// The launch runs even when extraction failed; errors from starting the tool are
				// not caught here and reach the caller.
				if (DRStaticData.ProcessorInformation.Is32BitProcessor)
				{
					DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverCleanup32", Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverCleanup32.exe"), string.Empty, null);
				}
				else
				{
					DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverCleanup64", Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverCleanup64.exe"), string.Empty, null);
				}
			}

			public static void RestartDeviceRemover_ThrowsException(bool restartWithParameters)

			{
				int openFormIndex;
				
				// Walks the open forms from last to first because closing a form removes it from
				// Application.OpenForms; counting upward would skip the form that moves into the
				// closed one's slot. The main form stays open until the helper has been started.
				for (openFormIndex = Application.OpenForms.Count - 1; openFormIndex >= 0; openFormIndex--)
				{
					Form openForm = Application.OpenForms[openFormIndex];
					
					if (openForm != DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm)
					{
						// A form that fails to close or dispose is ignored so the remaining forms
						// still close.
						try
						{
							openForm.Close();
							openForm.Dispose();
						}
						catch { }
					}
				}
				
				string applicationHelperFullName = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverApplicationHelper.exe");
				
				// Any existing helper is deleted first, so a fresh copy is extracted from the
				// embedded resource instead of reusing an old file.
				if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(applicationHelperFullName))
				{
					DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(applicationHelperFullName);
				}
				
				DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException(applicationHelperFullName, Resources.DeviceRemoverApplicationHelper_exe_gz, false, string.Empty);
				
				string applicationHelperArguments = string.Empty;
				
				// The helper arguments are 0, this process id and the quoted executable path,
				// followed by a space; for process id 4312 at C:\Program Files\DR\DR.exe the
				// string is 0 4312 "C:\Program Files\DR\DR.exe" with a trailing space.
				applicationHelperArguments = (0).ToString() + " " + DRStaticData.DeviceRemoverProcess.ProcessId.ToString() + " " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + " ";
				
				if (restartWithParameters)
				{
					// The original command-line parameters are appended as one item, wrapped in
					// quotes when they contain a space.
					applicationHelperArguments += DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ProcessCommandLineParameters);
				}
				
				// The helper is started elevated before the main form closes; if starting it
				// throws, the main form stays open and the exception reaches the caller.
				DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(Path.GetFileNameWithoutExtension(applicationHelperFullName), applicationHelperFullName, applicationHelperArguments, null);
				DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Close();
			}
			
			/// <summary>
			/// Returns a text string containing all the parameters with their descriptions from DeviceRemoverCommandLineFlags.txt.gz resource ...
			/// </summary>
			/// <returns></returns>
			public static string GetDeviceRemoverCommandLineParametersString()
			{
				try
				{
					string commandLineFlagsText = string.Empty;
					StringBuilder textStringBuilder = new StringBuilder();
					
					// The decompressed resource holds entries separated by ';', each written as
					// name=description, for example help=Shows this list;
					commandLineFlagsText = DRStaticMethods.DeviceRemoverOperations.GetDecompressedResourceString(Resources.DeviceRemoverCommandLineFlags_txt_gz, Encoding.Default);
					
					string[] commandLineFlagsArray = commandLineFlagsText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

					foreach (string commandLineFlag in commandLineFlagsArray)
					{
						// Line breaks are removed before splitting on '=', so help=Shows this list
						// becomes Parameter: /help and Description: Shows this list. Text after a
						// second '=' is not shown, and an entry without '=' throws, which replaces
						// the whole result with the failure message below.
						string[] actualCommandLineFlag = commandLineFlag.Replace(Environment.NewLine.ToString(), string.Empty).Split(new char[] { '=' });
						textStringBuilder.Append("Parameter: /" + actualCommandLineFlag[0] +"\r\nDescription: " + actualCommandLineFlag[1] + "\r\n\r\n");
						Application.DoEvents();
					}
					
					return textStringBuilder.ToString();
				}
				catch (Exception getDeviceRemoverCommandLineParametersException)
				{
					return "Failed to get Device Remover Command Line Parameters list. Reason: " + getDeviceRemoverCommandLineParametersException.Message;
				}
			}
			
			/// <summary>
			/// Processes Device Remover Executables Folder
			/// </summary>
			/// <param name="executeStartupData"></param>
			public static void ProcessApplicationExecutableFolders(bool executeStartupData)
			{
				string actionName = string.Empty;
				string actionFolder = string.Empty;
				
				// true selects the startup folder and false the shutdown folder; actionName is
				// used only in log messages.
				if (executeStartupData)
				{
					actionName = "Device Remover Startup Executables Folder";
					actionFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationStartupExecutablesFolder;
				}
				else
				{
					actionName = "Device Remover Shutdown Executables Folder";
					actionFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationShutdownExecutablesFolder;
				}
				
				try
				{
					// Collects every .dre file in the folder and its subfolders; a missing folder,
					// or a folder with no such files, is reported once by the outer catch and
					// nothing runs.
					string[] actionFilesFolderFiles = Directory.GetFiles(actionFolder, "*.dre", SearchOption.AllDirectories);

					if (actionFilesFolderFiles.Length == 0)
						throw new Exception("No files available in the " + actionName);

					foreach (string executableFile in actionFilesFolderFiles)
					{
						try
						{
							// Each file is opened read-only with read sharing and read line by
							// line; a file that cannot be opened or read is logged and the next
							// file is tried.
							using (FileStream executionFileStream = File.Open(executableFile, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								using (StreamReader executionFileReader = new StreamReader(executionFileStream))
								{
									while (!executionFileReader.EndOfStream)
									{
										string lineToProcess = executionFileReader.ReadLine().Trim();
										
										// After trimming, blank lines and lines starting with //
										// are skipped.
										if (!string.IsNullOrEmpty(lineToProcess) && !lineToProcess.StartsWith("//"))
										{
											// Empty fields are dropped, so USER;;app.exe yields
											// two fields. An argument string containing ';' yields
											// more than three fields, and such a line is ignored
											// without a message, as is a line with a single field.
											string[] lineArray = lineToProcess.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
											
											if (lineArray != null)
											{
												if (lineArray.Length == 3 || lineArray.Length == 2)
												{
													// Syntax of executable files is:
													// <Execution Context>;<Process to execute>[;arguments]
													
													string executionContext = lineArray[0].ToUpperInvariant().Trim();
													// For ADMIN; C:\Tools\fix.exe ;/quiet the context is
													// ADMIN, the path is C:\Tools\fix.exe and the
													// arguments are /quiet; the path is quoted when it
													// contains a space and is passed both as the display
													// name and as the file to run.
													string fileName = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(lineArray[1].Trim());
													string arguments = string.Empty;
													
													if (lineArray.Length == 3)
														arguments = lineArray[2].Trim();
													
													DrDts.UserContextLevels invokerUserLevel = DrDts.UserContextLevels.UnknownLevel;
													invokerUserLevel = DRStaticMethods.DeviceRemoverOperations.GetUserExecutionContextLevelFromString(executionContext);
													
													// An unrecognised context such as ROOT skips the
													// line without logging.
													if (invokerUserLevel != DrDts.UserContextLevels.UnknownLevel)
													{
														try
														{
															DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Executing file named " + fileName + " with user context \"" + executionContext + "\" ...");

															// USER, ADMIN and SYSTEM map to the non-elevated,
															// elevated and system-account launch helpers
															// respectively.
															switch (invokerUserLevel)
															{
																case DrDts.UserContextLevels.UserLevel:

																	DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(fileName, fileName, arguments, null);
																	break;

																case DrDts.UserContextLevels.AdminLevel:

																	DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(fileName, fileName, arguments, null);
																	break;

																case DrDts.UserContextLevels.SystemLevel:

																	DRStaticMethods.ProcessOperations.ExecuteApplication_SystemAccountIfPossible_ThrowsException(fileName, fileName, arguments, null);
																	break;
															}
															
															DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Executing file named " + fileName + " with user context \"" + executionContext + "\" ... success");
														}
														catch(Exception actionProcessingFailureException)
														{
															// A failed launch is logged, and processing
															// continues with the next line of the same file.
															DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Executing file named " + fileName + " with user context \"" + executionContext + "\" ... failed. Reason: " + actionProcessingFailureException.Message);
														}
													}
												}
											}
										}
									}
								}
							}
						}
						catch (Exception executableFileOpenException)
						{
							DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not open Device Remover Executables file named " + executableFile + ". Reason: " + executableFileOpenException.Message);
						}

						Application.DoEvents();
					}
				}
				catch (Exception startupFilesProcessingFailureException)
				{
					DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Could not process the files inside the " + actionName + " folder. Reason: " + startupFilesProcessingFailureException.Message);
				}
			}
			
			/// <summary>
			/// Matches USER, ADMIN or SYSTEM ignoring case and returns UnknownLevel for anything
			/// else; a null string compares as unequal rather than throwing, so it also gives
			/// UnknownLevel.
			/// </summary>
			private static DrDts.UserContextLevels GetUserExecutionContextLevelFromString(string objectExecutionContext)
			{
				try
				{
					if (string.Compare(objectExecutionContext, "USER", true) == 0)
						return DrDts.UserContextLevels.UserLevel;
					else if (string.Compare(objectExecutionContext, "ADMIN", true) == 0)
						return DrDts.UserContextLevels.AdminLevel;
					else if (string.Compare(objectExecutionContext, "SYSTEM", true) == 0)
						return DrDts.UserContextLevels.SystemLevel;
					else
						return DrDts.UserContextLevels.UnknownLevel;
				}
				catch
				{
					return DrDts.UserContextLevels.UnknownLevel;
				}
			}
			
			/// <summary>
			/// Writes one value under a subkey of the application's per-user key, creating the
			/// subkey if it does not exist; any failure, such as data that does not fit
			/// registryValueKind, returns false.
			/// </summary>
			public static bool SetRegistrySetting(string sectionToSave, string propertyName, object dataToSave, Microsoft.Win32.RegistryValueKind registryValueKind)
			{
				try
				{
					DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.CreateSubKey(sectionToSave).SetValue(propertyName, dataToSave, registryValueKind);
					return true;
				}
				catch
				{
					return false;
				}
			}
			
			/// <summary>
			/// Returns defaultValue when the subkey is missing (OpenSubKey gives null and the
			/// GetValue call then throws), when the value is absent, or on any other error;
			/// otherwise the stored value is returned as read.
			/// </summary>
			public static object GetRegistrySetting(string sectionToGet, string propertyName, object defaultValue)
			{
				try
				{
					object registryValueToGet = DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.OpenSubKey(sectionToGet).GetValue(propertyName, null);

					return (registryValueToGet == null) ? defaultValue : registryValueToGet;
				}
				catch
				{
					return defaultValue;
				}
			}
			
			/// <summary>
			/// Notifies the user that he has to restart the system for the changes to take effect ...
			/// </summary>
			/// <param name="withUINotification">Display a message box requesting a system restart from the user ...</param>
			public static void NotifySystemRebootRequirementIfNeeded(bool withUINotification, DRWin32API.ShutdownReason rebootReason)
			{
				// Acts only when the reboot-needed flag is set; the notice then always goes to
				// debug output, and the prompt, which receives rebootReason, appears only when
				// withUINotification is true.
				if (DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware)
				{
					string restartNotification = "Your system must be restarted in order for changes to take effect.";
					DRStaticMethods.DebuggingOperations.OutputDebugStringNotification(restartNotification);
					
					if (withUINotification)
					{
						DRStaticMethods.OperatingSystemOperations.PromptForSystemReboot(restartNotification, rebootReason);
					}
				}
			}
			#endregion
			
			#region WMI Queries ...
			
			/// <summary>
			/// Contains constructs for accessing the WMI database file and related operations
			/// </summary>
			public sealed class WMIQueriesDatabase
			{
               /// <summary>
               /// Purges the WMI queries database file and clears the query history combo box control ...
               /// </summary>
               /// <returns></returns>
               public static bool PurgeWMIQueriesDatabase(string wmiQueriesDatabaseFile, ref DRComboBoxClass queriesHistoryBox, ref List<string> queriesHistoryList, ref Exception error)
               {
                  // The combo box and the list are cleared in place; ref lets the caller's objects
                  // be cleared, but they are never replaced. Either one may be null.
                  try
                  {
	                 // Clear history combo box and database file from disk ...
					  if (queriesHistoryBox != null)
						  queriesHistoryBox.Items.Clear();

					  if (queriesHistoryList != null)
						  queriesHistoryList.Clear();
					  
					  // With no file name only the in-memory data is cleared and the call still
					  // succeeds. A failed delete throws a Win32Exception built from the thread's
					  // last Win32 error code, which is returned through error together with
					  // false.
					  if (!string.IsNullOrEmpty(wmiQueriesDatabaseFile))
					  {
						  if (!DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(wmiQueriesDatabaseFile))
	                 		throw new Win32Exception();
					  }
					  
					  error = null;
                     return true;
                  }
                  catch (Exception exception)
                  {
                  	error = exception;
                     return false;
                  }
               }
			
               /// <summary>
               /// Loads the queries from the Device Remover WQL queries database file
               /// </summary>
               /// <param name="databaseFile"></param>
               /// <param name="wqlQueries"></param>
               /// <returns></returns>
               public static bool LoadAndGetWMIQueriesDatabaseEntries(string databaseFile, out List<string> wqlQueries, ref Exception error)
               {
                  try
                  {
					 List<string> wqlQueriesList = new List<string>();
					 
					 // A null or empty name and a missing file both fail before the file is
					 // opened, each with its own exception in error.
					 if (string.IsNullOrEmpty(databaseFile)) throw new Exception("The parameter \"databaseFile\" is either null or empty");
					 if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(databaseFile)) throw new FileNotFoundException("Could not find file named \"" + databaseFile + "\"");

					 using (FileStream databaseFileStream = File.Open(databaseFile, FileMode.Open, FileAccess.Read, FileShare.Read))
					 {
						 using (StreamReader databaseStreamReader = new StreamReader(databaseFileStream))
						 {
							 // A zero-length file counts as a failure, while a file holding only
							 // comments or blank lines succeeds with an empty list.
							 if (databaseFileStream.Length == 0) throw new Exception("The file named " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(databaseFile) + " is empty");
							 
		                     while (!databaseStreamReader.EndOfStream)
		                     {
		                       string wqlQuery = databaseStreamReader.ReadLine().Trim();
		                       
		                       // Each line is trimmed first, so indented # lines are also
		                       // comments; duplicate queries are kept, in file order.
		                       if (!wqlQuery.StartsWith("#") && !string.IsNullOrEmpty(wqlQuery)) // Ignore comments & empty rows
		                       	wqlQueriesList.Add(wqlQuery);

							   Application.DoEvents();
		                     }
						 }
					 }
					 
					 // The list is assigned only after the whole file has been read, so the caller
					 // never receives a partial list.
					 wqlQueries = wqlQueriesList;
					 error = null;
                     return true;
                  }
                  catch(Exception queryLoadingException)
                  {
                  	wqlQueries = null; // Prevents queries from remaining in the return parameter
                  	error = queryLoadingException;
                     return false;
                  }
               }

               /// <summary>
               /// Saves WQL queries to the Device Remover WQL queries database file ...
               /// </summary>
               public static void SaveWMIQueriesDatabaseEntries()
               {
                  Exception databaseSaveException = null;
                  // Saves the shared autocomplete entries list to the configured WMI queries file;
                  // the error is discarded, so a failure is silent.
                  WMIQueriesDatabase.SaveWMIQueriesDatabaseEntries(DRStaticData.DeviceRemoverConfiguration.ApplicationWMIQueriesDatabaseFile, DRStaticData.DeviceRemoverEnvironment.WMIWQLQueryAutoCompleteEntriesList, ref databaseSaveException);
               }
				
               /// <summary>
               /// Saves WQL queries to the Device Remover WQL queries database file ...
               /// </summary>
               /// <param name="wqlQueries"></param>
               public static bool SaveWMIQueriesDatabaseEntries(string databaseFile, List<string> wqlQueries, ref Exception error)
               {
                  try
                  {
                  	// A null or empty list counts as success and leaves any existing file
                  	// untouched, so emptying the list in memory does not empty the file.
                  	if (wqlQueries == null || wqlQueries.Count == 0)
                  	{
                  		error = null;
                  		return true; // empty succeeded
                  	}
                  	
                 	if (string.IsNullOrEmpty(databaseFile)) throw new Exception("The parameter \"databaseFile\" is either null or empty");
                 	
                 	// FileMode.Create truncates an existing file, and FileShare.None keeps other
                 	// opens out until the writer and stream are disposed.
                 	using (FileStream databaseFileStream = File.Open(databaseFile, FileMode.Create, FileAccess.Write, FileShare.None))
                 	{
                		using (StreamWriter databaseFileStreamWriter = new StreamWriter(databaseFileStream))
                 		{
		                 	// Write database header ...
		                 	StringBuilder databaseHeaderBuilder = new StringBuilder();
		                 	// Every header line starts with '#', so the loader skips them;
		                 	// AppendLine followed by WriteLine leaves one blank line after the
		                 	// header, which the loader also skips.
		                 	databaseHeaderBuilder.AppendLine("# " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " WMI queries database");
		                 	databaseHeaderBuilder.AppendLine("# Version: " + DRStaticData.DeviceRemoverInformation.AssemblyVersionString);
		                 	databaseHeaderBuilder.AppendLine("# Generated: " + DateTime.Now.ToString());
		                 	databaseHeaderBuilder.AppendLine("# System: " + DRStaticData.WindowsEnvironment.MachineName);
		                 	databaseHeaderBuilder.AppendLine("# User: " + DRStaticData.UserEnvironmentInformation.UserName);
		                 	databaseHeaderBuilder.AppendLine("# Use the pound sign (#) to comment/exclude a line");
		                 	databaseHeaderBuilder.AppendLine("# Blank or empty lines will also excluded by default");
		                 	databaseFileStreamWriter.WriteLine(databaseHeaderBuilder.ToString());

	                     	// Write WMI database queries ...
	                     	foreach (string wqlQuery in wqlQueries)
	                     	{
								// Queries are trimmed on the way out, matching the trimming on
								// load; an empty query becomes a blank line that is dropped when
								// the file is read again.
								databaseFileStreamWriter.WriteLine(wqlQuery.Trim());
								Application.DoEvents();
	                     	}
	                     	
							// Flushes the writer's buffer into the stream and then the stream to
							// the file, before both are disposed.
							databaseFileStreamWriter.Flush();
							databaseFileStream.Flush();
						}
					}
					    
						error = null;
                        return true;
                  }
                  catch(Exception databaseSaveException)
                  {
						error = databaseSaveException;
                        return false;
                  }
               }
			}
			
			#endregion
			
			#region AutoComplete Database operations ...
			
			/// <summary>
			/// Contains constructs for accessing the autocompletion database and related operations
			/// </summary>
			public sealed partial class AutoCompleteDatabase
			{
				/// <summary>
				/// Locks the autocompletion file using the specified lock mode ...
				/// Returns a file handle to keep until unlocking the file using UnLockAutoCompleteDatabase ...
				/// </summary>
				public static SafeFileHandle LockAutoCompleteDatabase(string autoCompleteDatabase, DRWin32API.EFileShare lockMode)
				{
					// Opens the existing file for reading and writing with the given share mode;
					// while the handle stays open, other opens that conflict with that share mode
					// are refused. An empty path returns null instead of a handle.
					if (string.IsNullOrEmpty(autoCompleteDatabase)) return null;
					
					return DRWin32API.Kernel32API.SafeHandleCreateFile
						(
							autoCompleteDatabase,
							DRWin32API.EFileAccess.GenericReadWrite,
							lockMode,
							IntPtr.Zero,
							DRWin32API.ECreationDisposition.OpenExisting,
							DRWin32API.EFileAttributes.GenericZero,
							IntPtr.Zero
						);
				}
				
				/// <summary>
				/// Unlocks the autocompletion file using the specified lock handle ...
				/// </summary>
				public static bool UnLockAutoCompleteDatabase(SafeFileHandle fileLockHandle)
				{
					// A null handle returns false; otherwise the result of closing the handle is
					// returned.
					if (fileLockHandle == null) return false;
					return DRWin32API.Kernel32API.CloseHandle(fileLockHandle);
				}

				
				/// <summary>
				/// Loads the Device Remover Autocomplete Database and initializes its data accordingly ...
				/// </summary>
				public static bool LoadAndInitializeAutoCompleteDatabase()
				{
					// Load autocompletion basic structures from the autocomplete database ...
					try
					{
						// Progress 55 and the success text are reported to the main form only
						// after loading finishes; an exception from loading or from the report is
						// traced as a warning, and the method returns false.
						DRStaticMethods.DeviceRemoverOperations.AutoCompleteDatabase.LoadAndInitializeAutoCompleteDatabaseInternal_ThrowsException();
						DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress("Loading Autocomplete Database ... success.", 55);
						return true;
					}
					catch(Exception loadAndInitializeAutoCompleteDatabaseException)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not load/delete/initialize Autocomplete Database. Reason: " + loadAndInitializeAutoCompleteDatabaseException.ToString());
						return false;
					}
				}
				
				/// <summary>
				/// Notifies all the internal constructs of a change in the Autocomplete Database ...
				/// </summary>
				public static void ReLoadAndInitializeAutoCompleteDatabaseInternal_ThrowsException()
				{
					// Reloads the shared list and then raises the reload notification if it has a
					// subscriber; an exception during loading propagates and no notification is
					// raised.
					DeviceRemoverOperations.AutoCompleteDatabase.LoadAndInitializeAutoCompleteDatabaseInternal_ThrowsException();
					
					if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloaded != null)
						DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationAutoCompleteDatatabaseReloaded();
				}
				
				/// <summary>
				/// Loads the Autocomplete Database ...
				/// Commands and Built-In DLLs checking must be followed by LateInitialization whenever this method is called ...
				/// </summary>
				public static void LoadAndInitializeAutoCompleteDatabaseInternal_ThrowsException()
				{
					// The shared list is emptied first, so after a failure later in this method it
					// is left empty or only partly filled.
					DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Clear(); // Clear Auto-Completion entries ...
					 
					// When the check fails, a new empty database is written to the configured file
					// and the list stays empty.
					if (!DRStaticMethods.FileSystemOperations.IsFileInDRSubDirectory(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.autocompdb_acd)) // Security check to make sure Autocomplete Database is found only in one of the necessary folders ...
					{
						DeviceRemoverOperations.AutoCompleteDatabase.CreateAutoCompleteDatabase_ThrowsException();
						return; // No need to continue, just created ...
					}
					
					XmlDocument xmlDocument;
					// The XPath matches the structure written by
					// CreateAutoCompleteDatabase_ThrowsException; when it finds no node, nothing
					// is loaded.
					XmlNode autoCompleteNode = DRStaticMethods.XMLOperations.GetXmlNodeFromXPath(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile, "/autocomplete/applicationcommands/entries", out xmlDocument);
					
					if (autoCompleteNode != null)
					{
						foreach (XmlNode autoCompleteEntryNode in autoCompleteNode.ChildNodes)
						{
							try
							{
								// Each entry is expected to hold a CDATA section as its first
								// child; anything else gives null, the Data access throws, and the
								// catch skips that entry. After trimming, duplicates are added
								// only once.
								XmlCDataSection autoCompleteEntry =	(autoCompleteEntryNode.FirstChild as XmlCDataSection);
								string autoCompleteEntryString = autoCompleteEntry.Data.Trim();
								
								if (!DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Contains(autoCompleteEntryString))
									DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Add(autoCompleteEntryString);
							}
							catch { /* Just continue loading if an error is encountered ...*/ }
							
							Application.DoEvents();
						}
					}
				}
				
				/// <summary>
				/// Creates the databases folder when needed and writes an XML file in UTF-16,
				/// replacing any existing file because of FileMode.Create; the result is an
				/// autocomplete root with fileversion, drversion, created and system attributes
				/// around an empty applicationcommands/entries element.
				/// </summary>
				public static void CreateAutoCompleteDatabase_ThrowsException()
				{
					// This is the time to creating the Databases folder if it is missing ...
					DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder);
					
					// Create the Autocomplete Database if it is missing alltogether ...
					using (FileStream serializationFileStream = File.Open(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
					{
						// The explicit Flush calls below push the writer's buffered output into
						// the stream before the stream is closed.
						XmlTextWriter xmlTextWriter = new XmlTextWriter(serializationFileStream, Encoding.Unicode);							

						xmlTextWriter.Formatting = Formatting.Indented;
						xmlTextWriter.Indentation = 1;
						xmlTextWriter.Namespaces = true;
						xmlTextWriter.WriteStartDocument();
						xmlTextWriter.WriteComment(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Autocomplete Database");
						xmlTextWriter.WriteStartElement("autocomplete");
						xmlTextWriter.WriteAttributeString("fileversion", "1.0");
						xmlTextWriter.WriteAttributeString("drversion", DRStaticData.DeviceRemoverInformation.AssemblyVersionString);
						xmlTextWriter.WriteAttributeString("created", DateTime.Now.ToString());
						xmlTextWriter.WriteAttributeString("system", DRStaticData.WindowsEnvironment.MachineName);
						xmlTextWriter.WriteStartElement("applicationcommands");
						xmlTextWriter.WriteStartElement("entries");
						xmlTextWriter.WriteEndElement();
						xmlTextWriter.WriteEndElement();
						xmlTextWriter.WriteEndElement();
						xmlTextWriter.WriteEndDocument();
						xmlTextWriter.Flush();
						serializationFileStream.Flush();
						serializationFileStream.Close();
					}
				}
				
				/// <summary>
				/// Same as FlushAutoCompleteDatabase_ThrowsException, but every exception is
				/// dropped.
				/// </summary>
				public static void FlushAutoCompleteDatabase()
				{
					try
					{
						FlushAutoCompleteDatabase_ThrowsException();
					}
					catch { /* Not important when lazy applications shut-down */ }
				}
				
				public static void ListAutoCompleteDatabase_ThrowsException()
				{
					// The count is taken before the loop and is shown in the final message.
					int numberOfCompletions = DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Count;
					StringBuilder autoCompletionStringBuilder = new StringBuilder();
						
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Collecting Autocomplete entries ... please wait ...");
					
					if (numberOfCompletions == 0)
					{
						DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("There are no autocomplete entries available.");
						return;
					}
					
					foreach (string autoCompletionEntry in DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList)
					{
						autoCompletionStringBuilder.AppendLine(autoCompletionEntry);
						Application.DoEvents();
					}
					
					// Writes the whole list as one log message; with the entries scan and remove,
					// the text is Total Autocomplete entries found: 2, a blank line, an Entries
					// heading with a dashed underline, then scan and remove on their own lines.
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Total Autocomplete entries found: " + numberOfCompletions.ToString() + "\r\n\r\nEntries:\r\n-------\r\n\r\n" + autoCompletionStringBuilder.ToString());
				}
				
				public static void FlushAutoCompleteDatabase_ThrowsException()
				{
					// Creates an empty database first when the file is missing, so the XPath below
					// has a document to load.
					if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile))
						DeviceRemoverOperations.AutoCompleteDatabase.CreateAutoCompleteDatabase_ThrowsException();
					
					// Save autocompletion entries in memory ...
					XmlDocument xmlDocument;
					XmlNode autoCompleteNode = DRStaticMethods.XMLOperations.GetXmlNodeFromXPath(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile, "/autocomplete/applicationcommands/entries", out xmlDocument);
					
					// RemoveAll drops the existing entries and any attributes on the entries node,
					// so afterwards the file holds exactly the in-memory list.
					if (autoCompleteNode != null)
						autoCompleteNode.RemoveAll(); // Empty node ...

					if (DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Count > 0)
					{
						foreach (string entry in DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList)
						{
							// Each entry becomes an entry element holding a CDATA section, the
							// shape the loader expects, so text containing < or & needs no
							// escaping.
							XmlNode autoCompleteEntry = xmlDocument.CreateNode(XmlNodeType.Element, "entry", string.Empty);
							XmlCDataSection autoCompleteEntryData = xmlDocument.CreateCDataSection(entry.Trim());
							autoCompleteEntry.AppendChild(autoCompleteEntryData);
							autoCompleteNode.AppendChild(autoCompleteEntry);
							Application.DoEvents();
						}
					}
					
					// Save autocomplete entries to file ...
					using (XmlTextWriter xmlTextWriter = new XmlTextWriter(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile, Encoding.Unicode))
					{
						// The whole document is rewritten in UTF-16 with indentation, the same
						// encoding used when the file is created.
						xmlTextWriter.Formatting = Formatting.Indented;
						xmlDocument.Save(xmlTextWriter);
						xmlTextWriter.Flush();
						xmlTextWriter.Close();
					}
				}
			}
			#endregion
		}
    }
}
