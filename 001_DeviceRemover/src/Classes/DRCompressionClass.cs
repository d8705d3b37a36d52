using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Threading;
using System.ServiceProcess;
using System.Management;
using Microsoft.VisualBasic;
using System.Web;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using System.IO.Compression;
using System.Data;
using Microsoft.Win32;

namespace DeviceRemover.Classes
{
	internal sealed class DRCompressionClass
	{
		public DRCompressionClass()
		{
		}

		/// <summary>
		/// Our CABINET File handling class.
		/// </summary>
		public class DRCabinetFile
		{
			/// <summary>
			/// Delegate handler for the CAB Creation Process.
			/// </summary>
			internal delegate void CABCreationStartedDelegate(DRCabinetFile.CabinetFilePackage filePackageInformation, Int32 makeCabProcessId);

			/// <summary>
			/// Delegate handler for the CAB Creation Process.
			/// </summary>
			internal delegate void CABCreationFinishedDelegate(DRCabinetFile.CabinetFilePackage filePackageInformation, String MakeCabReport, Exception Error);

			/// <summary>
			/// Event Handler. 
			/// This event is fired after we applied the CAB process has been started.
			/// </summary>
			internal event CABCreationStartedDelegate CABCreationStarted;

			/// <summary>
			/// Event Handler. 
			/// This event is fired after we applied the CAB process has finished.
			/// </summary>
			internal event CABCreationFinishedDelegate CABCreationFinished;

			private Int32 makeCabProcessID;
			private Boolean operationUserAborted;

			/// <summary>
			/// Property to hold extended Object Information.
			/// </summary>
			[Category("Extra Properties"), DesignOnly(false), Description("Property to hold extended Object Information."), DefaultValue(""), Bindable(false), Browsable(true), ReadOnly(false)]
			public Object TagEx
			{
				get { return tagEx; }
				set { tagEx = value; }
			} private Object tagEx;

			/// <summary>
			/// This method will create a Cabinet file archive using a Cabinet File Package.
			/// 
			/// If no error was encountered, the ErrorEventArgs will be Nothing.
			/// </summary>
			/// <param name="cabinetFilePackageInformation">The File Packaging Info.</param>
			/// <remarks></remarks>
			public void CreateCabinetFilePackage(CabinetFilePackage cabinetFilePackageInformation)
			{
				try
				{
					// We'll do in a separate thread so we don't block the parent.
					new Thread(new ParameterizedThreadStart(CreateCabinetFilePackageInternal)) { Name = "threadCABPackerThread" }.Start(cabinetFilePackageInformation);
				}
				catch (Exception ex)
				{
					if ((this.CABCreationFinished != null))
						CABCreationFinished(cabinetFilePackageInformation, String.Empty, ex);
				}
			}

			private void CreateCabinetFilePackageInternal(Object parameters)
			{
				CabinetFilePackage operationPackageSettings = null;

				// Indicate that no user abortion was requested.
				operationUserAborted = false;

				// The SEED File Path.
				String seedFilePath = String.Empty;

				// The Makecab REPORT File Path.
				String reportFilePath = String.Empty;

				// The Makecab INFORM File Path.
				String informFilePath = String.Empty;

				// The Parent Path of the CAB File.
				String parentFolder = String.Empty;

				// The CAB File Name.
				String cabFileName = String.Empty;

				// The CAB File Name without extension.
				String cabFileNameWithoutExtension = String.Empty;

				// The package is cast with "as", so a non-package argument leaves the settings
				// null and the first member access throws; that exception is reported through
				// CABCreationFinished with a null package rather than escaping the thread.
				try
				{
					// Get the data from our parameter package.
					operationPackageSettings = (parameters as CabinetFilePackage);

					// ERROR: We don't have any files in it.
					if ((operationPackageSettings.PackageFiles.Count == 0))
						throw new Exception("No files have been specified for the Package to create.");

					// Check the Overwrite State.
					switch (operationPackageSettings.PackageCreationMode)
					{
						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Rename:
							{
								// INFO: This is how the package should be named when it already exists.
								if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(operationPackageSettings.PackageTargetCABFilePath))
									File.Move(operationPackageSettings.PackageTargetCABFilePath, (operationPackageSettings.PackageTargetCABFilePath + "_(Replaced_on_" + DateTime.Now.ToString("hh_mm_ss_dd_MM_yy)")));

								break;
							}

						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Overwrite:
							{
								// INFO: This is how the package should overwrite the existing package if it exists.
								if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(operationPackageSettings.PackageTargetCABFilePath))
									DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(operationPackageSettings.PackageTargetCABFilePath);

								break;
							}

						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Skip:
							{
								// INFO: This is how the package should be skipped when it is found existing.
								throw new System.Exception("The file \"" + operationPackageSettings.PackageTargetCABFilePath + "\" already exists, so it has been skipped.");
							}
					}

					// Build its information paths.
					parentFolder = Path.GetDirectoryName(operationPackageSettings.PackageTargetCABFilePath);
					cabFileName = Path.GetFileName(operationPackageSettings.PackageTargetCABFilePath);
					cabFileNameWithoutExtension = Path.GetFileNameWithoutExtension(operationPackageSettings.PackageTargetCABFilePath);
					// Both side files sit next to the target cabinet and share its base name, e.g.
					// "C:\Out\Pack.cab" gives "C:\Out\Pack.rpt" and "C:\Out\Pack.inf"; they must
					// match the RptFileName and InfFileName directives written below, or the
					// report read after the run and the cleanup in finally miss them.
					reportFilePath = parentFolder + Path.DirectorySeparatorChar + cabFileNameWithoutExtension + ".rpt";
					informFilePath = parentFolder + Path.DirectorySeparatorChar + cabFileNameWithoutExtension + ".inf";

					// Declare our variables.
					System.Text.StringBuilder oletCABSeedContents = new System.Text.StringBuilder();
					System.Text.StringBuilder oletCABFileSources = new System.Text.StringBuilder();

					// Write the CABINETS INFORMATION.
					oletCABSeedContents.Append(".Option Explicit" + "\r\n");
					// MaxErrors=0 lets makecab continue past errors; failure is then judged only
					// by the exit code checked after the process ends.
					oletCABSeedContents.Append(".Set MaxErrors=0" + "\r\n");
					oletCABSeedContents.Append(".Set Cabinet=On" + "\r\n");
					oletCABSeedContents.Append(".Set Compress=On" + "\r\n");
					oletCABSeedContents.Append(".Set CompressionType=MSZip" + "\r\n");
					oletCABSeedContents.Append(".Set CompressionLevel=7" + "\r\n");
					oletCABSeedContents.Append(".Set CompressionMemory=21" + "\r\n");
					oletCABSeedContents.Append(".Set CompressedFileExtensionChar=_" + "\r\n");
					// The output folder comes from the target path's directory, so makecab writes
					// the cabinet where PackageTargetCABFilePath points, under the name given by
					// CabinetNameTemplate.
					oletCABSeedContents.Append(".Set DiskDirectoryTemplate=\"" + parentFolder + "\"" + "\r\n");
					oletCABSeedContents.Append(".Set CabinetNameTemplate=\"" + cabFileName + "\"" + "\r\n");
					oletCABSeedContents.Append(".Set InfFileName=\"" + cabFileNameWithoutExtension + ".inf\"" + "\r\n");
					oletCABSeedContents.Append(".Set RptFileName=\"" + cabFileNameWithoutExtension + ".rpt\"" + "\r\n");

					// Write the CABINETS FILES.
					for (Int32 iEntries = 0; (iEntries <= (operationPackageSettings.PackageFiles.Count - 1)); iEntries++)
					{
						// Each source path is quoted so paths with spaces stay one entry; paths
						// that already contain a quote are written as they stand.
						oletCABFileSources.Append("\"" + operationPackageSettings.PackageFiles[iEntries] + "\"" + "\r\n");
						// Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
						// that the user interface thread waits for while it scrolls a window, which then waits for ever.
						if (Application.MessageLoop) Application.DoEvents();
					}

					// Finalize it first.
					oletCABSeedContents.Append(oletCABFileSources.ToString());

					// Create the seed temporary file.
					seedFilePath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.CreateTempFileInWindowsTempFolder();

					// Check if the MAKECAB program is present.
					String makeCabExecutablePath = (DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar + "makecab.exe");

					// ERROR: Could not find the makecab.
					if (!DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(makeCabExecutablePath))
						throw new Exception("Could not find executable path to the \"makecab.exe\" on your System Directory.");

					// Build the seed content.
					using (FileStream seedFile = System.IO.File.Open(seedFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// Get the Compiler Seed bytes.
						Byte[] makecabSeedBytes = System.Text.Encoding.Default.GetBytes(oletCABSeedContents.ToString());

						// Now write down the seed file.
						seedFile.Write(makecabSeedBytes, 0, makecabSeedBytes.Length);
						seedFile.Flush();
						seedFile.Close();
					}

					// Our command process information.
					ProcessStartInfo processInfo = new ProcessStartInfo();

					// The MAKECAB seed file.
					processInfo.Arguments = "/F " + seedFilePath;

					// Hide the errors.
					processInfo.ErrorDialog = false;

					// The MAKECAB path.
					processInfo.FileName = makeCabExecutablePath;

					// Hide the window.
					processInfo.WindowStyle = ProcessWindowStyle.Hidden;

					// Our handler to makecab.exe.
					String makeCabReportContents = String.Empty;
					// The start event fires only after the process ID is stored, so a handler that
					// calls RequestAbort straight away finds a live ID to kill.
					using (Process makecabProcess = Process.Start(processInfo))
					{
						// Save the process ID for early termination if requested.
						makeCabProcessID = makecabProcess.Id;

						if ((this.CABCreationStarted != null))
							CABCreationStarted(operationPackageSettings, makecabProcess.Id);

						// Wait until the process finishes.
						makecabProcess.WaitForExit();

						// Read the report file content.
						try { makeCabReportContents = System.IO.File.ReadAllText(reportFilePath); }
						catch (Exception ex) { makeCabReportContents = ex.Message; }

						// Print the report to output.
						DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(makeCabReportContents);

						// Checks the exit code for success.
						if ((makecabProcess.ExitCode == 0))
						{
							if ((this.CABCreationFinished != null))
								CABCreationFinished(operationPackageSettings, makeCabReportContents, null);
						}
						else
						{
							// Was the operation requested to be aborted?
							if ((operationUserAborted == true))
							{
								// It was.
								if ((this.CABCreationFinished != null))
									CABCreationFinished(operationPackageSettings, makeCabReportContents, new Win32Exception(makecabProcess.ExitCode, "The Internal Cabinet Packer Component has returned a Error Code equal \"" + makecabProcess.ExitCode.ToString() + "\" and indicated a failure Status. The Operation has been aborted by the User. Details: " + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223));
							}
							else
							{
								// It was not userAborted.
								if ((this.CABCreationFinished != null))
									CABCreationFinished(operationPackageSettings, makeCabReportContents, new Win32Exception(("The Internal Cabinet Packer Component has returned a Error Code equal \"" + makecabProcess.ExitCode.ToString() + "\" and indicated a failure Status.\n\n" + "Make sure you have full access rights to the creation Folder and/or enough Disk Space on your System and do not use forbidden Characters on the File Names/Paths.")));


							}
						}
					}
				}
				catch (Exception ex)
				{
					// Catch unhandled errors.
					if ((this.CABCreationFinished != null))
						CABCreationFinished(operationPackageSettings, string.Empty, ex);
				}
				finally
				{
					// Remove temporary files as required.
					try
					{
						// Try delete our seed files.
						try
						{
							// Each delete has its own try so a failure on one temporary file does
							// not stop removal of the others.
							if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(seedFilePath) == true))
								DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(seedFilePath);
						}
						catch
						{ }

						// Try delete our report files.
						try
						{
							if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(reportFilePath) == true))
								DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(reportFilePath);
						}
						catch
						{ }

						// Try delete our inform files.
						try
						{
							if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(informFilePath) == true))
								DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(informFilePath);
						}
						catch
						{ }

					}
					catch
					{ }
					// The abort flag is reset here and at the start of every run, so an abort
					// request never carries over to the next build. The process ID is not reset,
					// and RequestAbort guards against a stale ID only by checking that the process
					// is alive.
					operationUserAborted = false;
				}
			}

			/// <summary>
			/// Requests a CAB creation abortion.
			/// </summary>
			/// <returns>True if the request has been accepted, false if the request has been denied.</returns>
			public Boolean RequestAbort()
			{
				try
				{
					// Do we have the correct process ID and is it still alive?
					if ((makeCabProcessID != 0 && DeviceRemover.Globals.DRStaticMethods.ProcessOperations.IsProcessAlive(makeCabProcessID) == true))
					{
						// Yes, indicate that the User requested the abortion.
						operationUserAborted = true;

						// Get the process IDs to abort.
						Int32[] processChildrens = DeviceRemover.Globals.DRStaticMethods.ProcessOperations.GetProcessChildrenProcessIDs(makeCabProcessID);

						// When the child list is null, the parent process is not killed either,
						// even though the abort flag is already set.
						if ((processChildrens != null))
						{
							// Hound children first then parents, they are destroyed.
							foreach (Int32 childProcessID in processChildrens)
							{
								try
								{
									using (System.Diagnostics.Process childProc = System.Diagnostics.Process.GetProcessById(childProcessID))
									{
										childProc.Kill();
									}
								}
								catch
								{ }
								// Children are killed before the parent because killing the parent
								// first would lose the process tree used to find them; a child
								// that has already exited is ignored.
								Application.DoEvents();
							}

							// Terminate its parent.
							using (System.Diagnostics.Process parentProc = System.Diagnostics.Process.GetProcessById(makeCabProcessID)) { parentProc.Kill(); }
						}
					}

					// Return True, everything is just fine.
					return true;
				}
				catch
				{
					// Report error.
					return false;
				}
			}

			/// <summary>
			/// Returns exclusive library version information.
			/// </summary>
			/// <value>The exclusive library version information.</value>
			/// <remarks>Returns Library Version Information like Name and Version.</remarks>
			public static String LibraryVersionInfo
			{
				get { return ("DRCabinetFile " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyVersionString); }
			}

			/// <summary>
			/// Stores information about a specific CAB Archive.
			/// </summary>
			public class CabinetFilePackage : ICloneable
			{
				/// <summary>
				/// Constructor, our one and only Constructor.
				/// </summary>
				/// <remarks></remarks>
				public CabinetFilePackage() 
				{
					// Initialize our variables.
					packageFiles = new List<String>();
				}

				/// <summary>
				/// This is how the Package should be created.
				/// </summary>
				/// <value>The package creation mode.</value>
				[Category("Cabinet file Package"), DesignOnly(false), Description("This is how the Package should be created."), DefaultValue(""), Bindable(false), Browsable(false), ReadOnly(false)]
				public DeviceRemover.Globals.DRDataStructures.FileCreationMode PackageCreationMode
				{
					get { return packageCreationMode; }
					set { packageCreationMode = value; }
				} private DeviceRemover.Globals.DRDataStructures.FileCreationMode packageCreationMode;

				/// <summary>
				/// The List of files inside the Cabinet file.
				/// </summary>
				[Category("Cabinet file Package"), DesignOnly(false), Description("The List of files inside the Cabinet file."), DefaultValue(""), Bindable(false), Browsable(false), ReadOnly(true)]
				public List<String> PackageFiles { get { return packageFiles; } } private List<String> packageFiles;

				/// <summary>
				/// The full Path to the Cabinet file.
				/// </summary>
				[Category("Cabinet file Package"), Description("The full Path to the Cabinet file."), DefaultValue(""), Bindable(false), Browsable(true), ReadOnly(true), DesignOnly(false)]
				public String PackageTargetCABFilePath
				{
					get { return packageTargetCABFilePath; }
					set { packageTargetCABFilePath = value; }
				} private String packageTargetCABFilePath;

				/// <summary>
				/// Adds a File to the Archive's List.
				/// </summary>
				/// <param name="sourceFileName">The Source Path of the File.</param>
				/// <remarks></remarks>
				internal void AddFileToPackage(String sourceFileName)
				{

					// Add it only if it doesn't exists.
					if (!packageFiles.Contains(sourceFileName))
						packageFiles.Add(sourceFileName);
				}

				/// <summary>
				/// Clone this Archive.
				/// </summary>
				/// <returns>A Cloned instance of this Archive.</returns>
				public Object Clone()
				{
					// MemberwiseClone is shallow, so the clone shares the same PackageFiles list;
					// adding a file to either copy changes both.
					return this.MemberwiseClone() as CabinetFilePackage;
				}

				/// <summary>
				/// Returns a clone of this Archive.
				/// </summary>
				/// <returns>A Cloned instance(Object Oriented) of this Archive.</returns>
				internal CabinetFilePackage CreateClone()
				{

					return this.Clone() as CabinetFilePackage;
				}
			}
		}

		/// <summary>
		/// Our Self-Extracting Executable File handling class.
		/// </summary>
		public class DRSelfExtractingExecutable
		{
			/// <summary>
			/// Delegate handler for the SFX Creation Process.
			/// </summary>
			internal delegate void SEFCreationStartedDelegate(SelfExecutableFilePackage filePackageInformation, Int32 iExpressProcessId);

			/// <summary>
			/// Delegate handler for the SFX Creation Process.
			/// </summary>
			internal delegate void SEFCreationFinishedDelegate(SelfExecutableFilePackage filePackageInformation, Exception Error);

			/// <summary>
			/// Event Handler. 
			/// This event is fired after the SFX process has been started.
			/// </summary>
			internal event SEFCreationStartedDelegate SEFCreationStarted;

			/// <summary>
			/// Event Handler. 
			/// This event is fired after the SFX process has finished.
			/// </summary>
			internal event SEFCreationFinishedDelegate SEFCreationFinished;

			private Int32 iExpressProcessID;
			private Boolean operationUserAborted;

			/// <summary>
			/// Property to hold extended Object Information.
			/// </summary>
			[Category("Extra Properties"), DesignOnly(false), Description("Property to hold extended Object Information."), DefaultValue(""), Bindable(false), Browsable(true), ReadOnly(false)]
			public Object TagEx
			{
				get { return tagEx; }
				set { tagEx = value; }
			} private Object tagEx;

			/// <summary>
			/// Creates a CAB Archive using the IExpress.exe internal service.
			/// 
			/// If no error was encountered, the ErrorEventArgs will be Nothing.
			/// </summary>
			/// <param name="selfExecutableFilePackageInformation">The File Packaging Info.</param>
			/// <remarks></remarks>
			public void CreateSelfExecutableFilePackage(SelfExecutableFilePackage selfExecutableFilePackageInformation)
			{
				try
				{
					// We'll do in a separate thread so we don't block the parent.
					new Thread(new ParameterizedThreadStart(CreateSelfExecutableFilePackageInternal)) { Name = "threadSFXPackerThread" }.Start(selfExecutableFilePackageInformation);
				}
				catch (Exception ex)
				{
					if ((this.SEFCreationFinished != null))
						SEFCreationFinished(selfExecutableFilePackageInformation, ex);
				}
			}

			private void CreateSelfExecutableFilePackageInternal(Object parameters)
			{
				Exception createSfxEx = null;
				SelfExecutableFilePackage operationPackageSettings = null;
				String seedFilePath = String.Empty;
				String ddfFilePath = String.Empty;

				// Indicate that no user abortion was requested.
				operationUserAborted = false;

				// As in the cabinet builder, a null or wrong-typed argument surfaces as an
				// exception through SEFCreationFinished with a null package.
				try
				{
					// Get the data from our parameter package.
					operationPackageSettings = (parameters as SelfExecutableFilePackage);

					// ERROR: We don't have any files in it.
					if ((operationPackageSettings.PackageFiles.Count == 0))
						throw new Exception("No files have been specified for the Package to create.");

					// ERROR: We don't have the target file specified.
					if ((String.IsNullOrEmpty(operationPackageSettings.PackageTargetExeFilePath)))
						throw new Exception("No Path given for the Final Executable file to create.");

					// ERROR: We don't have the Source Folder specified.
					if ((String.IsNullOrEmpty(operationPackageSettings.SourcesFilesFolderPath)))
						throw new Exception("Files Source folder not given.");

					// Check the Overwrite State.
					switch (operationPackageSettings.PackageCreationMode)
					{
						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Rename:
							{

								// INFO: This is how the package should be named when it already exists.
								if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(operationPackageSettings.PackageTargetExeFilePath))
									File.Move(operationPackageSettings.PackageTargetExeFilePath, (operationPackageSettings.PackageTargetExeFilePath + "_(Replaced_on_" + DateTime.Now.ToString("hh_mm_ss_dd_MM_yy)")));

								break;
							}

						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Overwrite:
							{

								// INFO: This is how the package should overwrite the existing package if it exists.
								if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(operationPackageSettings.PackageTargetExeFilePath))
									DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(operationPackageSettings.PackageTargetExeFilePath);

								break;
							}

						case DeviceRemover.Globals.DRDataStructures.FileCreationMode.Skip:
							{
								// INFO: This is how the package should be skipped when it is found existing.
								throw new System.Exception("The file \"" + operationPackageSettings.PackageTargetExeFilePath + "\" already exists, so it has been skipped.");
							}
					}

					// Build the internal .DDF's temporary filename.
					ddfFilePath = Path.GetDirectoryName(operationPackageSettings.PackageTargetExeFilePath) + Path.DirectorySeparatorChar + "~" + Path.GetFileNameWithoutExtension(operationPackageSettings.PackageTargetExeFilePath) + ".DDF";

					// Create the StringBuilders.
					System.Text.StringBuilder oletExpressSeedContents = new System.Text.StringBuilder();
					System.Text.StringBuilder oletExpressFileSources = new System.Text.StringBuilder();
					System.Text.StringBuilder oletExpressFileSourcesFiles = new System.Text.StringBuilder();
					System.Text.StringBuilder oletExpressFileContents = new System.Text.StringBuilder();

					// Create Version Seed.
					oletExpressSeedContents.Append("[Version]" + "\r\n" + "Class=IEXPRESS" + "\r\n" + "SEDVersion=3" + "\r\n" + "\r\n");

					// The DDF's Options Seeds.
					oletExpressSeedContents.Append("[Options]" + "\r\n");

					// Check if we have to Run anything after the package unpacking.
					if ((!String.IsNullOrEmpty(operationPackageSettings.ExecutableNameToRunAfterPKGUnpacking)))
						oletExpressSeedContents.Append("PackagePurpose=InstallApp" + "\r\n" + "PostInstallCmd=%PostInstallCmd%" + "\r\n");

					// Only extraction is needed.
					else
						oletExpressSeedContents.Append("PackagePurpose=ExtractOnly" + "\r\n");

					// Add all the possible options to the seed.
					oletExpressSeedContents.Append("ShowInstallProgramWindow=0" + "\r\n" + "HideExtractAnimation=0" + "\r\n" + "UseLongFileName=1" + "\r\n" + "RebootMode=I" + "\r\n" + "VersionInfo=VersionSection" + "\r\n" + "FriendlyName=%InstallerCaption%" + "\r\n" + "InstallPrompt=" + operationPackageSettings.PackageInstallMessage + "\r\n" + "FinishMessage=" + operationPackageSettings.PackageFinishMessage + "\r\n" + "TargetName=" + operationPackageSettings.PackageTargetExeFilePath + "\r\n");

					// Add the Launchable File if enabled.
					if ((!String.IsNullOrEmpty(operationPackageSettings.ExecutableNameToRunAfterPKGUnpacking)))
						oletExpressSeedContents.Append("AppLaunched=%AppLaunched%" + "\r\n");

					// Note where are the Source Files!!
					oletExpressSeedContents.Append("SourceFiles=SourceFiles" + "\r\n");

					// Add the "[VersionSection]" Seed Contents.
					oletExpressSeedContents.Append("\r\n" + "[VersionSection]" + "\r\n" + "InternalName =" + operationPackageSettings.PackageExeInternalName + "\r\n" + "OriginalFilename=" + operationPackageSettings.PackageExeOriginalFileName + "\r\n" + "FileVersion=" + operationPackageSettings.PackageExeFileVersion + "\r\n" + "FileDescription=" + operationPackageSettings.PackageExeFileDescription + "\r\n" + "CompanyName=" + operationPackageSettings.PackageExeCompanyName + "\r\n" + "ProductName=" + operationPackageSettings.PackageExeProductName + "\r\n" + "ProductVersion=" + operationPackageSettings.PackageExeProductVersion + "\r\n" + "LegalCopyright=" + operationPackageSettings.PackageExeLegalCopyright + "\r\n" + "\r\n");

					// Add now the SourceFiles Seed Contents.
					oletExpressSeedContents.Append("[SourceFiles]" + "\r\n");

					// Write down the Included Files.
					for (Int32 iFilePackageStatus = 0; (iFilePackageStatus <= (operationPackageSettings.PackageFiles.Count - 1)); iFilePackageStatus++)
					{
						// Entry i lists the folder of file i, and section [SourceFiles i] below
						// names %FILEi%, whose value is the file name; each file thus needs one
						// folder entry and one name entry at the same index, e.g. file 0
						// "C:\A\b.txt" gives SourceFiles0=C:\A and FILE0="b.txt".
						oletExpressSeedContents.Append("SourceFiles" + iFilePackageStatus.ToString() + "=" + (Path.GetDirectoryName(operationPackageSettings.PackageFiles[iFilePackageStatus])) + "\r\n");
						if (Application.MessageLoop) Application.DoEvents();
					}
					oletExpressSeedContents.Append("\r\n" + "\r\n");

					// Write down the Source Files Seeds Contents.
					for (Int32 iFilePackageCounter = 0; (iFilePackageCounter <= (operationPackageSettings.PackageFiles.Count - 1)); iFilePackageCounter++)
					{
						oletExpressSeedContents.Append("[SourceFiles" + iFilePackageCounter.ToString() + "]" + "\r\n" + "%FILE" + iFilePackageCounter.ToString() + "%=" + "\r\n");
						if (Application.MessageLoop) Application.DoEvents();
					}
					oletExpressSeedContents.Append("\r\n" + "\r\n");

					// Write the Strings Seed Contents.
					oletExpressSeedContents.Append("[Strings]" + "\r\n" + "InstallerCaption=" + (DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.TrimStringToLimitIfTooLong(operationPackageSettings.PackageInstallerCaption, 126)) + "\r\n");
					if ((!String.IsNullOrEmpty(operationPackageSettings.ExecutableNameToRunAfterPKGUnpacking)))
						oletExpressSeedContents.Append("AppLaunched=" + operationPackageSettings.ExecutableNameToRunAfterPKGUnpacking + "\r\n" + "PostInstallCmd=<None>" + "\r\n");

					// Write the list of files.
					for (Int32 iFileCounter = 0; (iFileCounter <= (operationPackageSettings.PackageFiles.Count - 1)); iFileCounter++)
					{
						oletExpressSeedContents.Append("FILE" + iFileCounter.ToString() + "=\"" + (Path.GetFileName(operationPackageSettings.PackageFiles[iFileCounter])) + "\"" + "\r\n");
						if (Application.MessageLoop) Application.DoEvents();
					}
					// This builder is never filled, so only the trailing line break is added here.
					oletExpressSeedContents.Append(oletExpressFileContents.ToString() + "\r\n");

					// Save it now.
					seedFilePath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.CreateTempFileInWindowsTempFolder();

					// Check if the IEXPRESS program is present.
					String iExpressExecutablePath = (DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar + "iexpress.exe");

					// ERROR: Could not find the IEXPRESS.EXE.
					if (!DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(iExpressExecutablePath))
						throw new Exception("Could not find executable path to the \"iexpress.exe\" on your System Directory.");

					// Build the seed content.
					using (FileStream seedFile = System.IO.File.Open(seedFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// Get the Compiler Seed bytes.
						Byte[] iExpressBytes = System.Text.Encoding.Default.GetBytes(oletExpressSeedContents.ToString());

						// Now write down the seed file.
						seedFile.Write(iExpressBytes, 0, iExpressBytes.Length);
						seedFile.Flush();
						seedFile.Close();
					}

					// Call the compiler to do its job.
					using (Process iExpressProcess = Process.Start(new ProcessStartInfo() { Arguments = ("/N /Q " + seedFilePath), ErrorDialog = false, FileName = iExpressExecutablePath, WindowStyle = ProcessWindowStyle.Hidden }))
					{
						// Save the process ID for early termination if requested.
						iExpressProcessID = iExpressProcess.Id;

						if ((this.SEFCreationStarted != null))
							SEFCreationStarted(operationPackageSettings, iExpressProcess.Id);

						// Wait until the process finishes.
						iExpressProcess.WaitForExit();

						// Checks the exit code for success.
						if ((iExpressProcess.ExitCode == 0))
						{ if ((this.SEFCreationFinished != null)) { SEFCreationFinished(operationPackageSettings, null); }
							if ((operationPackageSettings.MakePackageUACAware == true && DeviceRemover.Globals.DRStaticMethods.BinaryImageOperations.AddUACAwareManifestToExecutable(operationPackageSettings.PackageTargetExeFilePath, ref createSfxEx) == false)) 
							{ SEFCreationFinished(operationPackageSettings, new Win32Exception((Int32)1, "Could not add UAC Manifest to the SFX-File. Reason: " + createSfxEx.Message)); }
						}

						// ERROR: Could not run the process.
						else
						{
							// Was the operation requested to be aborted?
							if ((operationUserAborted == true))
							{
								// It was.
								if ((this.SEFCreationFinished != null))
									SEFCreationFinished(operationPackageSettings, new Win32Exception(iExpressProcess.ExitCode, "The Internal SFX Install Packer Component has returned a Error Code equal \"" + iExpressProcess.ExitCode.ToString() + "\" and indicated a failure Status. The Operation has been aborted by the User. Details: " + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223));
							}
							else
							{
								// It was not userAborted.
								if ((this.SEFCreationFinished != null))
									SEFCreationFinished(operationPackageSettings, new Win32Exception(iExpressProcess.ExitCode, "The Internal SFX Install Packer Component has returned a Error Code equal \"" + iExpressProcess.ExitCode.ToString() + "\" and indicated a failure Status.\n\n" + "Make sure you have full access rights to the creation Folder and/or enough Disk Space on your System and do not use forbidden Characters on the File Names/Paths."));

							}
						}
					}
				}
				catch (Exception ex)
				{
					// Catch unhandled errors.
					if ((this.SEFCreationFinished != null))
						SEFCreationFinished(operationPackageSettings, ex);
				}
				finally
				{
					// Remove temporary files as required.
					try
					{
						// Try delete our seed files.
						if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(seedFilePath) == true))
							DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(seedFilePath);

					}
					catch
					{ }

					// Try delete our DDF files.
					try
					{
						// Try delete our seed files.
						if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(ddfFilePath) == true))
							DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(ddfFilePath);

					}
					catch
					{ }
					// The abort flag is reset for the next run; the process ID is kept and checked
					// for liveness in RequestAbort.
					operationUserAborted = false;
				}
			}

			/// <summary>
			/// Requests a SFX creation abortion.
			/// </summary>
			/// <returns>True if the request has been accepted, false if the request has been denied.</returns>
			public Boolean RequestAbort()
			{
				try
				{
					// Do we have the correct process ID and is it still alive?
					if ((iExpressProcessID != 0 && DeviceRemover.Globals.DRStaticMethods.ProcessOperations.IsProcessAlive(iExpressProcessID) == true))
					{
						// Yes, indicate that the User requested the abortion.
						operationUserAborted = true;

						// Get the process IDs to abort.
						Int32[] processChildrens = DeviceRemover.Globals.DRStaticMethods.ProcessOperations.GetProcessChildrenProcessIDs(iExpressProcessID);

						if ((processChildrens != null))
						{
							// Hound children first then parents, they are destroyed.
							foreach (Int32 childProcessID in processChildrens)
							{
								try
								{
									using (System.Diagnostics.Process childProc = System.Diagnostics.Process.GetProcessById(childProcessID))
									{
										childProc.Kill();
									}
								}
								catch
								{ }
								// Children are killed before the parent; a child that has already
								// gone is ignored.
								Application.DoEvents();
							}

							// Terminate its parent.
							using (System.Diagnostics.Process parentProc = System.Diagnostics.Process.GetProcessById(iExpressProcessID)) { parentProc.Kill(); } 
						}
					}

					// Return True, everything is just fine.
					return true;
				}
				catch
				{
					// Report error.
					return false;
				}
			}

			/// <summary>
			/// Returns exclusive library version information.
			/// </summary>
			/// <value>The exclusive library version information.</value>
			/// <remarks>Returns Library Version Information like Name and Version.</remarks>
			public static String LibraryVersionInfo
			{
				get { return ("DRSelfExtractingExecutable " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyVersionString); }
			}

			/// <summary>
			/// Stores information about a specific CAB Archive.
			/// </summary>
			/// <remarks></remarks>
			public class SelfExecutableFilePackage : ICloneable
			{
				/// <summary>
				/// Constructor, our one and only Constructor.
				/// </summary>
				/// <remarks></remarks>
				public SelfExecutableFilePackage()
				{
					// Initialize our variables.
					packageFiles = new List<String>();
				}

				/// <summary>
				/// This is how the Package should be created.
				/// </summary>
				/// <value>The package creation mode.</value>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("This is how the Package should be created."), DefaultValue(""), Bindable(false), Browsable(false), ReadOnly(false)]
				public DeviceRemover.Globals.DRDataStructures.FileCreationMode PackageCreationMode { get { return packageCreationMode; } set { packageCreationMode = value; } } private DeviceRemover.Globals.DRDataStructures.FileCreationMode packageCreationMode;

				/// <summary>
				/// The executable file name to inside the package to run after the Package has been unpacked.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("The executable file name to inside the package to run after the Package has been unpacked."), DefaultValue(""),
				 Bindable(false), Browsable(false), ReadOnly(false)]
				public String ExecutableNameToRunAfterPKGUnpacking
				{
					get { return executableNameToRunAfterPKGUnpacking; }
					set { executableNameToRunAfterPKGUnpacking = value; }
				} private String executableNameToRunAfterPKGUnpacking;

				/// <summary>
				/// Adds a UAC aware Manifest to the Executable Package to prompt for Administrator Elevation of the Executable Package.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("Adds a UAC aware Manifest to the Executable Package to prompt for Administrator Elevation of the Executable Package."), DefaultValue(""),
				 Bindable(false), Browsable(true), ReadOnly(false)]
				public Boolean MakePackageUACAware { get { return makePackageUACAware; } set { makePackageUACAware = value; } } private Boolean makePackageUACAware;

				/// <summary>
				/// The List of files that will be packed into the SFX File.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("The List of files that will be packed into the SFX File."), DefaultValue(""), Bindable(false), Browsable(false), ReadOnly(true)]
				public List<String> PackageFiles { get { return packageFiles; } } private List<String> packageFiles;

				/// <summary>
				/// The folder Path to the source files that will be inserted into the SFX File.
				/// </summary>
				/// <value>The sources files folder path to wrap into the SFX File.</value>
				/// <remarks></remarks>
				[Category("Self-Executable file Package"), Description("The folder Path to the Source files that will be added to the SFX File."), DefaultValue(""), Bindable(false), Browsable(false), ReadOnly(true), DesignOnly(false)]
				public String SourcesFilesFolderPath
				{
					get { return sourceFilesFolder; }
					set { sourceFilesFolder = value; }
				} private String sourceFilesFolder;

				/// <summary>
				/// The Message text that will be displayed to the User when the Package is about to be unpacked.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("The Message text that will be displayed to the User when the Package is about to be unpacked."),
				 Browsable(true), DefaultValue(""), Bindable(false), ReadOnly(false)]
				public String PackageInstallMessage
				{
					get { return packageInstallMessage; }
					set { packageInstallMessage = value; }
				} private String packageInstallMessage;

				/// <summary>
				/// The Message text that will be displayed to the User when the Package has been unpacked successfully.
				/// </summary>
				[Browsable(true), Category("Self-Executable file Package"), DesignOnly(false), Description("The Message text that will be displayed to the User when the Package has been unpacked successfully."), DefaultValue(""), Bindable(false), ReadOnly(false)]
				public String PackageFinishMessage
				{
					get { return packageFinishMessage; }
					set { packageFinishMessage = value; }
				} private String packageFinishMessage;

				/// <summary>
				/// The Message text that will be displayed on the Message Box Caption to the User when the Package is executed.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("The Message text that will be displayed on the Message Box Caption to the User when the Package is executed."), DefaultValue(""),
				 Browsable(true), Bindable(false), ReadOnly(false)]
				public String PackageInstallerCaption { get { return packageInstallerCaption; } set { packageInstallerCaption = value; } } private String packageInstallerCaption;

				/// <summary>
				/// The Full Path to the Package file that will be created.
				/// </summary>
				[Category("Self-Executable file Package"), DesignOnly(false), Description("The Full Path to the Package file that will be created."), DefaultValue(""), Bindable(false), Browsable(true), ReadOnly(true)]
				public String PackageTargetExeFilePath
				{
					get { return packageTargetExeFilePath; }
					set { packageTargetExeFilePath = value; }
				} private String packageTargetExeFilePath;

				/// <summary>
				/// The Package Exe Internal Name Property.
				/// </summary>
				[Description("The Package Exe Internal Name Property."), Category("Self-Executable file Package Detail Information"), DefaultValue(""), Bindable(false), Browsable(true), ReadOnly(false), DesignOnly(false)]
				public String PackageExeInternalName
				{
					get { return packageExeInternalName; }
					set { packageExeInternalName = value; }
				} private String packageExeInternalName;

				/// <summary>
				/// The Package Exe Original file Name Property.
				/// </summary>
				[Category("Self-Executable file Package Detail Information"), Bindable(false), DefaultValue(""), Description("The Package Exe Original file Name Property."), DesignOnly(false), Browsable(true), ReadOnly(false)]
				public String PackageExeOriginalFileName { get { return packageExeOriginalFileName; } set { packageExeOriginalFileName = value; } } private String packageExeOriginalFileName;

				/// <summary>
				/// The Package Exe file Version Property.
				/// </summary>
				[Category("Self-Executable file Package Detail Information"), Description("The Package Exe file Version Property."), DefaultValue(""), DesignOnly(false), Browsable(true), ReadOnly(false), Bindable(false)]
				public String PackageExeFileVersion
				{
					get { return packageExeFileVersion; }
					set { packageExeFileVersion = value; }
				} private String packageExeFileVersion;

				/// <summary>
				/// The Package Exe file Description Property.
				/// </summary>
				[Description("The Package Exe file Description Property."), Browsable(true),
				 Category("Self-Executable file Package Detail Information"), DefaultValue(""), DesignOnly(false), ReadOnly(false), Bindable(false)]
				public String PackageExeFileDescription
				{
					get { return packageExeFileDescription; }
					set { packageExeFileDescription = value; }
				} private String packageExeFileDescription;

				/// <summary>
				/// The Package Exe Company Name Property.
				/// </summary>
				[Category("Self-Executable file Package Detail Information"), Description("The Package Exe Company Name Property."), DefaultValue(""), Bindable(false), Browsable(true), DesignOnly(false), ReadOnly(false)]
				public String PackageExeCompanyName
				{
					get { return packageExeCompanyName; }
					set { packageExeCompanyName = value; }
				} private String packageExeCompanyName;

				/// <summary>
				/// The Package Exe Product Name Property.
				/// </summary>
				[Description("The Package Exe Product Name Property."), ReadOnly(false), Category("Self-Executable file Package Detail Information"), DesignOnly(false), Browsable(true), DefaultValue(""), Bindable(false)]
				public String PackageExeProductName
				{
					get { return packageExeProductName; }
					set { packageExeProductName = value; }
				} private String packageExeProductName;

				/// <summary>
				/// The Package Exe Product Version Property.
				/// </summary>
				[Category("Self-Executable file Package Detail Information"), Browsable(true), Description("The Package Exe Product Version Property."),
				 DesignOnly(false), ReadOnly(false), Bindable(false), DefaultValue("")]
				public String PackageExeProductVersion
				{
					get { return packageExeProductVersion; }
					set { packageExeProductVersion = value; }
				} private String packageExeProductVersion;

				/// <summary>
				/// The Package Exe Legal Copyright Property.
				/// </summary>
				[Category("Self-Executable file Package Detail Information"), DesignOnly(false), Description("The Package Exe Legal Copyright Property."), Bindable(false), Browsable(true), ReadOnly(false), DefaultValue("")]
				public String PackageExeLegalCopyright
				{
					get { return packageExeLegalCopyright; }
					set { packageExeLegalCopyright = value; }
				} private String packageExeLegalCopyright;

				/// <summary>
				/// Adds a File to the Archive's List.
				/// </summary>
				/// <param name="sourceFileName">The Source Path of the File.</param>
				/// <remarks></remarks>
				public void AddFileToPackage(String sourceFileName)
				{
					// Add it only if it doesn't exists.
					if (!packageFiles.Contains(sourceFileName))
						packageFiles.Add(sourceFileName);
				}

				/// <summary>
				/// Clone this Archive.
				/// </summary>
				/// <returns>A Cloned instance.</returns>
				public Object Clone()
				{
					// Shallow copy: the clone shares the PackageFiles list with this instance.
					return this.MemberwiseClone() as SelfExecutableFilePackage;
				}

				/// <summary>
				/// Returns a clone of this Archive.
				/// </summary>
				/// <returns>A Cloned instance of this Archive.</returns>
				internal SelfExecutableFilePackage CreateClone()
				{
					return this.Clone() as SelfExecutableFilePackage;
				}
			}
		}

		/// <summary>
		/// Place all kind of data compression helper routines here.
		/// </summary>
		public class DRDataCompression
		{
			/// <summary>
			/// This method will decompress a byte array.
			/// </summary>
			/// <param name="sourceArray">The Source Data array to decompress.</param>
			/// <param name="destinationArray">The destination Data array of the Decompressed data.</param>
			/// <param name="compressionAlgorithm">The compression Algorithm used to decompress.</param>
			/// <param name="compressionException">The Exception is one occurred on internal decompression is so.</param>
			/// <remarks></remarks>
			public static Boolean DeCompressByteArray(Byte[] sourceArray, out Byte[] destinationArray, CompressionAlgorithm compressionAlgorithm, ref Exception compressionException)
			{
				// Clear our streams.
				MemoryStream memoryReadStream = null;
				// Empty or null input returns false without setting compressionException, so
				// callers cannot tell it from a failure by the exception alone.
				MemoryStream memoryWriteStream = null;

				try
				{
					// Check input.
					if ((sourceArray == null) || (sourceArray.Length == 0))
					{
						destinationArray = null;
						return false;
					}

					// Make the streams.
					memoryReadStream = new MemoryStream(sourceArray);
					memoryWriteStream = new MemoryStream();

					// Check the algorithm used to compress this object.
					switch (compressionAlgorithm)
					{
						case CompressionAlgorithm.DEFLATE_COMPRESSION:
							{
								// Create the decompression steam.
								using (DeflateStream decompressionStream = new DeflateStream(memoryReadStream, CompressionMode.Decompress))
								{
									// Some buffer...
									Byte[] uncompressionBuffer = new Byte[sourceArray.Length];

									// Begin extracting the contents.
									Int32 bytesRead;
									// The read buffer matches the compressed size; decompressed
									// data is larger and is simply read in several passes.
									while ((bytesRead = decompressionStream.Read(uncompressionBuffer, 0, uncompressionBuffer.Length)) != 0)
									{
										// Write the contents to our file.
										memoryWriteStream.Write(uncompressionBuffer, 0, bytesRead);

										// Keep our app responsive at all times.
										Application.DoEvents();
									}
								}

								break;
							}
						case CompressionAlgorithm.GZIP_COMPRESSION:
							{
								// Create the decompression steam.
								using (GZipStream decompressionStream = new GZipStream(memoryReadStream, CompressionMode.Decompress))
								{
									// Some buffer...
									Byte[] uncompressionBuffer = new Byte[sourceArray.Length];

									// Begin extracting the contents.
									Int32 bytesRead;
									while ((bytesRead = decompressionStream.Read(uncompressionBuffer, 0, uncompressionBuffer.Length)) != 0)
									{
										// Write the contents to our file.
										memoryWriteStream.Write(uncompressionBuffer, 0, bytesRead);

										// Keep our app responsive at all times.
										if (Application.MessageLoop) Application.DoEvents();
									}
								}
								break;
							}
						default:
							{
								// Any value outside the two defined algorithms fails with this
								// Win32 error code, caught below and returned through
								// compressionException.
								throw new Win32Exception(1764);
							}
					}

					// Get the buffer here.
					destinationArray = memoryWriteStream.ToArray();

					return true;
				}
				catch (Exception ex)
				{
					// On failure the output is always null, never a partial result.
					compressionException = ex;
					destinationArray = null;
					return false;
				}
				finally
				{

					// Discard our memory streams.
					if ((memoryWriteStream != null))
						memoryWriteStream.Dispose();
					if ((memoryReadStream != null))
						memoryReadStream.Dispose();
				}
			}
		}

		/// <summary>
		/// Place all kind of file compression helper routines here.
		/// </summary>
		public class DRFileCompression
		{
			private static Boolean CompressFileInternal(String sourceFile, String destinationFile, CompressionAlgorithm compressionAlgorithm, ref Exception error)
			{
				// Our source FileInfo.
				FileInfo sourceFileInfo;

				// Create our internal streams.
				try
				{
					// Open the source file.
					sourceFileInfo = new FileInfo(sourceFile);

					// Open the read-to-compress steam data.
					using (FileStream sourceFileStream = sourceFileInfo.OpenRead())
					{

						// Create the write-compressed target stream.
						using (FileStream destinationFileStream = File.Open(destinationFile, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							switch (compressionAlgorithm)
							{
								case CompressionAlgorithm.DEFLATE_COMPRESSION:
									{
										// Create the compression stream.
										using (DeflateStream compressionStream = new DeflateStream(destinationFileStream, CompressionMode.Compress))
										{

											// Some buffer...
											Byte[] compressionBuffer = new Byte[sourceFileInfo.Length];

											// Begin our main task.
											Int32 bytesRead;
											while ((bytesRead = sourceFileStream.Read(compressionBuffer, 0, compressionBuffer.Length)) != 0)
											{
												// Compress the contents to our file.
												compressionStream.Write(compressionBuffer, 0, bytesRead);

												// Keep our app responsive at all times.
												Application.DoEvents();
											}
										}

										break;
									}
								case CompressionAlgorithm.GZIP_COMPRESSION:
									{
										// Create the compression stream.
										using (GZipStream compressionStream = new GZipStream(destinationFileStream, CompressionMode.Compress))
										{

											// Some buffer...
											Byte[] compressionBuffer = new Byte[sourceFileInfo.Length];

											// Begin our main task.
											Int32 bytesRead;
											while ((bytesRead = sourceFileStream.Read(compressionBuffer, 0, compressionBuffer.Length)) != 0)
											{
												// Compress the contents to our file.
												compressionStream.Write(compressionBuffer, 0, bytesRead);

												// Keep our app responsive at all times.
												if (Application.MessageLoop) Application.DoEvents();
											}
										}
										break;
									}
								default:
									{
										// Unknown algorithm values fail with this Win32 error
										// code, returned through error.
										throw new Win32Exception(1764);
									}
							}
						}
					}

					error = null;
					return true;
				}
				catch (Exception ex)
				{
					error = ex;
					return false;
				}
			}

			private static Boolean DeCompressFileInternal(String sourceFile, String destinationFile, CompressionAlgorithm compressionAlgorithmToUse, ref Exception error)
			{
				// Our source FileInfo.
				FileInfo sourceFileInfo;

				// Create our internal streams.
				try
				{
					// Open the source file.
					sourceFileInfo = new FileInfo(sourceFile);

					// Open the read-to-compress steam data.
					using (FileStream sourceFileStream = sourceFileInfo.OpenRead())
					{

						// Create the write-compressed target stream.
						using (FileStream destinationFileStream = File.Open(destinationFile, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							switch (compressionAlgorithmToUse)
							{
								case CompressionAlgorithm.DEFLATE_COMPRESSION:
									{
										// Create the decompression steam.
										using (DeflateStream decompressionStream = new DeflateStream(sourceFileStream, CompressionMode.Decompress))
										{

											// Some buffer...
											Byte[] uncompressionBuffer = new Byte[sourceFileInfo.Length];

											// Begin extracting the contents.
											Int32 bytesRead;
											while ((bytesRead = decompressionStream.Read(uncompressionBuffer, 0, uncompressionBuffer.Length)) != 0)
											{
												// Write the contents to our file.
												destinationFileStream.Write(uncompressionBuffer, 0, bytesRead);

												// Keep our app responsive at all times.
												Application.DoEvents();
											}
										}

										break;
									}
								case CompressionAlgorithm.GZIP_COMPRESSION:
									{
										// Create the decompression steam.
										using (GZipStream decompressionStream = new GZipStream(sourceFileStream, CompressionMode.Decompress))
										{

											// Some buffer...
											Byte[] uncompressionBuffer = new Byte[sourceFileInfo.Length];

											// Begin extracting the contents.
											Int32 bytesRead;
											while ((bytesRead = decompressionStream.Read(uncompressionBuffer, 0, uncompressionBuffer.Length)) != 0)
											{
												// Write the contents to our file.
												destinationFileStream.Write(uncompressionBuffer, 0, bytesRead);

												// Keep our app responsive at all times.
												if (Application.MessageLoop) Application.DoEvents();
											}
										}
										break;
									}
								default:
									{
										throw new Win32Exception(1764);
									}
							}
						}
					}

					error = null;
					return true;
				}
				catch (Exception ex)
				{
					error = ex;
					return false;
				}
			}

			/// <summary>
			/// Performs compression/decompression on a file with a specific compression/decompression mode.
			/// Also allows deleteDestinationFileOnFail on failure to avoid dangling files on System.
			/// </summary>
			/// <param name="sourceFileName">The source file name.</param>
			/// <param name="destinationFileName">The destination file name.</param>
			/// <param name="overwriteFileIfExists">Determine if destination file will be overwritten.</param>
			/// <param name="compressionAlgorithmToUse">The compression Algorithm to use.</param>
			/// <param name="compressionModeToUse">The type of operation to perform on the file.</param>
			/// <param name="deleteDestinationFileOnFail">if set to <c>true</c> deletes the destination file when a failure occurs.</param>
			/// <param name="error">The operation error.</param>
			/// <returns>True on success, false on failure.</returns>
			public static Boolean CompressFile(String sourceFileName, String destinationFileName, Boolean overwriteFileIfExists, CompressionAlgorithm compressionAlgorithmToUse, CompressionMode compressionModeToUse, Boolean deleteDestinationFileOnFail, ref Exception error)
			{
				// Internal error holder.
				Exception internalError = null;

				// Make the specified directory if it doesn't exist.
				try
				{
					// Create the essential target directories.
					DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(System.IO.Path.GetDirectoryName(destinationFileName));

					// ERROR: Target file exists.
					if ((DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(destinationFileName) == true && overwriteFileIfExists == false))
						throw new Win32Exception(183);

					// Check the compression/decompression mode.
					switch (compressionModeToUse)
					{
						case CompressionMode.Compress:
							{
								// Compress the destination file name.
								if (CompressFileInternal(sourceFileName, destinationFileName, compressionAlgorithmToUse, ref internalError) == false)
									throw internalError;

								break;
							}
						case CompressionMode.Decompress:
							{
								// Decompress the destination file name.
								if ((DeCompressFileInternal(sourceFileName, destinationFileName, compressionAlgorithmToUse, ref internalError) == false))
									throw internalError;

								break;
							}
						default:
							{
								throw new Win32Exception(1764);
							}
					}

					// Indicate success.
					error = null;
					return true;

				}
				catch (Exception ex)
				{
					// The destination is removed only on request; this also deletes a file that
					// existed before the call when the failure came after it was opened, but not
					// a file refused with error 183.
					if (deleteDestinationFileOnFail == true && !(ex is Win32Exception && ((Win32Exception)ex).NativeErrorCode == 183) && DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(destinationFileName) == true)
					{
						try { DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(destinationFileName); }
						catch
						{ }
					}

					// Return failure result.
					error = ex;
					return false;
				}
			}

		}

		/// <summary>
		/// All the supported compression Algorithms go here.
		/// </summary>
		public enum CompressionAlgorithm
		{
			/// <summary>
			/// The GZIP compression Algorithm, quite popular one, but let's not be narrow on the other.
			/// </summary>
			GZIP_COMPRESSION,

			/// <summary>
			/// The DEFLATE compression Algorithm.
			/// </summary>
			DEFLATE_COMPRESSION
		}
	}
}
