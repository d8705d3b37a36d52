using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using DeviceRemover.Forms;

using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
	internal sealed partial class DRStaticMethods
	{
		/// <summary>
		/// The SecurityOperations Class handles the security side of the application: the
		/// confirmation of privileged operations, the administrator check, the user, group and
		/// token privilege information, checksums, digital signatures and the Windows Resource
		/// Protection state of files and registry keys.
		/// </summary>
		public sealed partial class SecurityOperations
		{
			#region Native constants

			// OpenProcessToken access right to query a token (winnt.h TOKEN_QUERY).
			private const UInt32 TOKEN_QUERY = 0x0008;

			// GetTokenInformation class of the token privileges (winnt.h TokenPrivileges).
			private const Int32 TokenPrivilegesInformationClass = 3;

			// LUID_AND_ATTRIBUTES.Attributes bit of an enabled privilege.
			private const UInt32 SE_PRIVILEGE_ENABLED = 0x00000002;

			// SfcGetNextProtectedFile ends its list with this error (winerror.h ERROR_NO_MORE_FILES).
			private const Int32 ERROR_NO_MORE_FILES = 18;

			// The exit code of the application when the administrator check ends it
			// (winerror.h ERROR_ACCESS_DENIED).
			private const Int32 ERROR_ACCESS_DENIED = 5;

			#endregion

			#region Privileged Operations Affirmation

			/// <summary>
			/// Asks the user to affirm a privileged operation of the given kind. The screen is
			/// dimmed by DRPrivilegedOperationSurfaceForm and DRPrivilegedOperationWarningForm asks
			/// to continue or skip, unless the user has switched the confirmation off
			/// (UserEnvironmentSettings.ShowPrivilegedOperationDialog, option and "PRIVDLG OFF").
			/// </summary>
			/// <returns>DialogResult.Cancel when the user skipped the operation, DialogResult.Yes
			/// when he affirmed it, DialogResult.None when no confirmation was shown.</returns>
			public static DialogResult PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType privilegedCommandType)
			{
				return PromptForPrivilegedExecutionAffirmation(privilegedCommandType, false, null);
			}

			/// <summary>
			/// Asks the user to affirm a privileged operation of the given kind; the strings name
			/// the requested operations (e.g. "DeviceRemoverCommandShell") and are listed in the
			/// dialog below the operation kind. Null lists nothing more.
			/// </summary>
			public static DialogResult PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType privilegedCommandType, params string[] privilegedOperations)
			{
				return PromptForPrivilegedExecutionAffirmation(privilegedCommandType, false, privilegedOperations);
			}

			/// <summary>
			/// Asks the user to affirm a privileged operation of the given kind. With
			/// alwaysShowAffirmationDialog the confirmation is shown even if the user has switched
			/// it off; the callers use this for the operations that stop the system or the
			/// application or open its internals (system crash, debug break, UI details).
			/// </summary>
			public static DialogResult PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType privilegedCommandType, bool alwaysShowAffirmationDialog)
			{
				return PromptForPrivilegedExecutionAffirmation(privilegedCommandType, alwaysShowAffirmationDialog, null);
			}

			/// <summary>
			/// Asks the user to affirm a privileged operation of the given kind, naming the
			/// requested operations; with alwaysShowAffirmationDialog the confirmation is shown
			/// even if the user has switched it off. The dialog is shown on the thread of the main
			/// window and owned by it.
			/// </summary>
			/// <returns>DialogResult.Cancel when the user skipped the operation, DialogResult.Yes
			/// when he affirmed it, DialogResult.None when no confirmation was shown.</returns>
			public static DialogResult PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType privilegedCommandType, bool alwaysShowAffirmationDialog, string[] privilegedOperations)
			{
				DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

				// The dialog belongs to the main window's thread; a call from a worker thread waits
				// there for the user's answer.
				if ((mainForm != null) && !mainForm.IsDisposed && mainForm.IsHandleCreated && mainForm.InvokeRequired)
				{
					return (DialogResult)mainForm.Invoke(new Func<DialogResult>(() => ShowPrivilegedOperationAffirmation(mainForm, privilegedCommandType, alwaysShowAffirmationDialog, privilegedOperations)));
				}

				return ShowPrivilegedOperationAffirmation(mainForm, privilegedCommandType, alwaysShowAffirmationDialog, privilegedOperations);
			}

			/// <summary>
			/// Shows the privileged operation surface (and on it the warning) and returns the
			/// user's answer. The confirmation is shown when the user environment asks for it (no
			/// user environment yet counts as asking) or when it is forced.
			/// </summary>
			private static DialogResult ShowPrivilegedOperationAffirmation(DRMainForm mainForm, DRDataStructures.PrivilegedCommandType privilegedCommandType, bool alwaysShowAffirmationDialog, string[] privilegedOperations)
			{
				DRDataStructures.UserEnvironment userEnvironment = DRDataInstances.UserEnvironment;
				bool showDialog = alwaysShowAffirmationDialog || (userEnvironment == null) || userEnvironment.ShowPrivilegedOperationDialog;

				DRPrivilegedOperationSurfaceForm surfaceForm = new DRPrivilegedOperationSurfaceForm(mainForm, privilegedCommandType, privilegedOperations);
				try
				{
					surfaceForm.ShowPrivilegedOperationDialog(showDialog);
					return surfaceForm.DialogResult;
				}
				finally
				{
					surfaceForm.Dispose();
				}
			}

			#endregion

			#region User and Administrator Information

			/// <summary>
			/// Tests whether the user of this process is in the local Administrators group (in an
			/// elevated token where UAC applies). When he is not and terminateApplication is set,
			/// the user is told that the application needs administrator rights (and how to
			/// override the check) and the application ends with ERROR_ACCESS_DENIED.
			/// </summary>
			/// <returns>True when the user is an administrator.</returns>
			public static bool IsUserInAdminGroupOptionalTerminateApplication(bool terminateApplication)
			{
				bool isAdministrator = false;
				string failureReason = null;

				try
				{
					using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
					{
						isAdministrator = new WindowsPrincipal(currentIdentity).IsInRole(WindowsBuiltInRole.Administrator);
					}
				}
				catch (Exception identityError)
				{
					failureReason = identityError.Message;
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the user's roles failed. Reason: " + identityError.Message);
				}

				if (!isAdministrator && terminateApplication)
				{
					string messageText = "Device Remover needs the rights of a member of the local Administrators group" +
						(DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? " and has to be started elevated (\"Run as administrator\")." : ".") +
						(failureReason != null ? "\n\nThe user's group membership could not be read. Reason: " + failureReason : string.Empty) +
						"\n\nThe application will now terminate. Start it with the parameter /OVERRIDEADMINCHECK to skip this check.";

					DRStaticMethods.DebuggingOperations.OutputDebugStringError("The user is not an administrator; terminating the application.");
					DeviceRemover.Classes.DRMessageBoxClass.Show(messageText, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Environment.Exit(ERROR_ACCESS_DENIED);
				}

				return isAdministrator;
			}

			/// <summary>
			/// Returns the user name of an identity without its domain or machine part
			/// ("DOMAIN\user" gives "user").
			/// </summary>
			public static string GetUserNameOnlyForCurrentThread(WindowsIdentity windowsIdentity)
			{
				string identityName = windowsIdentity.Name;
				int separatorIndex = identityName.LastIndexOf('\\');
				return (separatorIndex >= 0) ? identityName.Substring(separatorIndex + 1) : identityName;
			}

			/// <summary>
			/// Returns the account name (DOMAIN\user) of a SID string, or the SID string itself
			/// when it maps to no account.
			/// </summary>
			public static string TranslateSidToAccountName(string sid)
			{
				try
				{
					return new SecurityIdentifier(sid).Translate(typeof(NTAccount)).Value;
				}
				catch (IdentityNotMappedException)
				{
					return sid;
				}
			}

			/// <summary>
			/// Returns the account name (DOMAIN\user) of a well-known SID, e.g. "NT AUTHORITY\SYSTEM"
			/// for LocalSystemSid in the language of the system. When the SID has no account name
			/// the SID string is returned; null when the SID cannot be made.
			/// </summary>
			public static string GetUserNameFromSid(WellKnownSidType wellKnownSidType)
			{
				SecurityIdentifier securityIdentifier;
				try
				{
					securityIdentifier = new SecurityIdentifier(wellKnownSidType, null);
				}
				catch (Exception sidError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Creating the SID " + wellKnownSidType.ToString() + " failed. Reason: " + sidError.Message);
					return null;
				}

				try
				{
					return securityIdentifier.Translate(typeof(NTAccount)).Value;
				}
				catch (Exception translateError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Translating the SID " + securityIdentifier.Value + " failed. Reason: " + translateError.Message);
					return securityIdentifier.Value;
				}
			}

			/// <summary>
			/// Returns the account name (DOMAIN\user) under which a process runs, read from its
			/// access token. N/A when the process cannot be opened (it has ended, or access is
			/// denied).
			/// </summary>
			public static string GetUserNameFromProcessId(int processId)
			{
				IntPtr processHandle = IntPtr.Zero;
				IntPtr tokenHandle = IntPtr.Zero;

				try
				{
					// Windows 2000 and XP do not know PROCESS_QUERY_LIMITED_INFORMATION.
					processHandle = Kernel32API.OpenProcess(DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ? ProcessAccessFlags.QueryLimitedInformation : ProcessAccessFlags.QueryInformation, false, processId);
					if (processHandle == IntPtr.Zero)
					{
						throw new Win32Exception();
					}

					if (!Advapi32API.OpenProcessToken(processHandle, TOKEN_QUERY, out tokenHandle))
					{
						throw new Win32Exception();
					}

					using (WindowsIdentity processIdentity = new WindowsIdentity(tokenHandle))
					{
						return processIdentity.Name;
					}
				}
				catch (Exception userError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the user of process " + processId.ToString() + " failed. Reason: " + userError.Message);
					return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
				}
				finally
				{
					if (tokenHandle != IntPtr.Zero)
					{
						Kernel32API.CloseHandle(tokenHandle);
					}
					if (processHandle != IntPtr.Zero)
					{
						Kernel32API.CloseHandle(processHandle);
					}
				}
			}

			/// <summary>
			/// Lists the groups of an identity, one a line, as account names (DOMAIN\group) with
			/// their SID; groups without an account name are listed by their SID only.
			/// </summary>
			public static string GetWindowsIdentityUserGroups(IdentityReferenceCollection identityGroups)
			{
				StringBuilder groupsBuilder = new StringBuilder();

				if (identityGroups == null)
				{
					return string.Empty;
				}

				foreach (IdentityReference identityGroup in identityGroups)
				{
					string groupSid = identityGroup.Value;
					string groupName = null;

					try
					{
						groupName = identityGroup.Translate(typeof(NTAccount)).Value;
					}
					catch (Exception)
					{
						// Logon and capability SIDs have no account name.
					}

					groupsBuilder.AppendLine((groupName != null) ? groupName + " (" + groupSid + ")" : groupSid);
				}

				return groupsBuilder.ToString();
			}

			/// <summary>
			/// Lists the privileges enabled in the access token of a process as pairs of the
			/// privilege name (e.g. "SeDebugPrivilege") and its description. Empty when the token
			/// cannot be read (the cause is logged).
			/// </summary>
			public static IEnumerable<KeyValuePair<string, string>> GetEnabledTokenPrivileges(IntPtr processHandle)
			{
				List<KeyValuePair<string, string>> enabledPrivileges = new List<KeyValuePair<string, string>>();
				IntPtr tokenHandle = IntPtr.Zero;
				IntPtr privilegesBuffer = IntPtr.Zero;

				try
				{
					if (!Advapi32API.OpenProcessToken(processHandle, TOKEN_QUERY, out tokenHandle))
					{
						throw new Win32Exception();
					}

					UInt32 requiredSize;
					Advapi32API.GetTokenInformation(tokenHandle, TokenPrivilegesInformationClass, IntPtr.Zero, 0, out requiredSize);
					if (requiredSize == 0)
					{
						throw new Win32Exception();
					}

					privilegesBuffer = DeviceRemoverAPI.DRAllocHGlobal(requiredSize);
					if (!Advapi32API.GetTokenInformation(tokenHandle, TokenPrivilegesInformationClass, privilegesBuffer, requiredSize, out requiredSize))
					{
						throw new Win32Exception();
					}

					// TOKEN_PRIVILEGES: a count (4 bytes), then per privilege a LUID (8 bytes) and
					// its attributes (4 bytes).
					int privilegeCount = Marshal.ReadInt32(privilegesBuffer);
					for (int privilegeIndex = 0; privilegeIndex < privilegeCount; privilegeIndex++)
					{
						IntPtr luidPointer = new IntPtr(privilegesBuffer.ToInt64() + 4 + (privilegeIndex * 12));
						UInt32 privilegeAttributes = unchecked((UInt32)Marshal.ReadInt32(luidPointer, 8));

						if ((privilegeAttributes & SE_PRIVILEGE_ENABLED) == 0)
						{
							continue;
						}

						StringBuilder privilegeName = new StringBuilder(256);
						UInt32 privilegeNameLength = (UInt32)privilegeName.Capacity;
						if (!Advapi32API.LookupPrivilegeName(null, luidPointer, privilegeName, ref privilegeNameLength))
						{
							DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Looking up the name of privilege " + Marshal.ReadInt64(luidPointer).ToString() + " failed. Reason: " + new Win32Exception().Message);
							continue;
						}

						StringBuilder privilegeDescription = new StringBuilder(256);
						UInt32 privilegeDescriptionLength = (UInt32)privilegeDescription.Capacity;
						UInt32 languageId;
						string description = Advapi32API.LookupPrivilegeDisplayName(null, privilegeName.ToString(), privilegeDescription, ref privilegeDescriptionLength, out languageId)
							? privilegeDescription.ToString()
							: DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;

						enabledPrivileges.Add(new KeyValuePair<string, string>(privilegeName.ToString(), description));
					}
				}
				catch (Exception privilegesError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the enabled token privileges failed. Reason: " + privilegesError.Message);
				}
				finally
				{
					if (privilegesBuffer != IntPtr.Zero)
					{
						DeviceRemoverAPI.DRFreeHGlobal(privilegesBuffer);
					}
					if (tokenHandle != IntPtr.Zero)
					{
						Kernel32API.CloseHandle(tokenHandle);
					}
				}

				return enabledPrivileges;
			}

			#endregion

			#region User Interface Privilege Isolation

			/// <summary>
			/// Adds (MSGFLT_ADD) or removes (MSGFLT_REMOVE) window messages to or from the UIPI
			/// message filter of this process, so that these messages from processes of a lower
			/// integrity level reach (or no longer reach) its windows (Windows Vista and later).
			/// Messages that fail are logged.
			/// </summary>
			/// <returns>True when every message was changed.</returns>
			public static bool ChangeProcessWindowMessageFilter(ChangeWindowMessageFilterFlags filterAction, params WindowMessages[] windowMessages)
			{
				bool allChanged = true;

				foreach (WindowMessages windowMessage in windowMessages)
				{
					try
					{
						if (!User32API.ChangeWindowMessageFilter((UInt32)windowMessage, filterAction))
						{
							throw new Win32Exception();
						}
					}
					catch (Exception filterError)
					{
						allChanged = false;
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Changing the message filter (" + filterAction.ToString() + ") for " + windowMessage.ToString() + " failed. Reason: " + filterError.Message);
					}
				}

				return allChanged;
			}

			#endregion

			#region Checksums

			/// <summary>
			/// Returns the checksum of a file's content as lower-case hexadecimal digits, or null
			/// when the file cannot be read (the cause is logged).
			/// </summary>
			public static string GenerateCheckSumHashForFile(string fileFullPath, DRDataStructures.ChecksumKindToGenerate checksumKind)
			{
				try
				{
					using (HashAlgorithm hashAlgorithm = CreateHashAlgorithm(checksumKind))
					using (FileStream fileStream = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						return HashToHexString(hashAlgorithm.ComputeHash(fileStream));
					}
				}
				catch (Exception hashError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Generating the " + checksumKind.ToString() + " checksum of \"" + fileFullPath + "\" failed. Reason: " + hashError.Message);
					return null;
				}
			}

			/// <summary>
			/// Returns the checksum of a text, taken over its bytes in the given encoding, as
			/// lower-case hexadecimal digits, or null on failure (the cause is logged).
			/// </summary>
			public static string GenerateCheckSumHashForString(string text, Encoding textEncoding, DRDataStructures.ChecksumKindToGenerate checksumKind)
			{
				try
				{
					using (HashAlgorithm hashAlgorithm = CreateHashAlgorithm(checksumKind))
					{
						return HashToHexString(hashAlgorithm.ComputeHash(textEncoding.GetBytes(text)));
					}
				}
				catch (Exception hashError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Generating the " + checksumKind.ToString() + " checksum of a text failed. Reason: " + hashError.Message);
					return null;
				}
			}

			/// <summary>
			/// Returns the MD5 checksum of the application's executable as lower-case hexadecimal
			/// digits, or null when it cannot be read.
			/// </summary>
			public static string GetApplicationExeBinaryMD5Hash()
			{
				return GenerateCheckSumHashForFile(DRStaticData.DeviceRemoverProcess.ExecutableFullPath, DRDataStructures.ChecksumKindToGenerate.MD5_CSP);
			}

			/// <summary>
			/// Creates the hash algorithm of a checksum kind.
			/// </summary>
			private static HashAlgorithm CreateHashAlgorithm(DRDataStructures.ChecksumKindToGenerate checksumKind)
			{
				switch (checksumKind)
				{
					case DRDataStructures.ChecksumKindToGenerate.MD5_CSP:
						return new MD5CryptoServiceProvider();
					default:
						throw new ArgumentOutOfRangeException("checksumKind", checksumKind, "Unknown checksum kind.");
				}
			}

			/// <summary>
			/// Writes a hash as lower-case hexadecimal digits, two per byte.
			/// </summary>
			private static string HashToHexString(byte[] hashBytes)
			{
				StringBuilder hexBuilder = new StringBuilder(hashBytes.Length * 2);
				foreach (byte hashByte in hashBytes)
				{
					hexBuilder.Append(hashByte.ToString("x2"));
				}
				return hexBuilder.ToString();
			}

			#endregion

			#region Signatures and Windows Resource Protection

			/// <summary>
			/// Tests whether a file carries an Authenticode signature (an X509 signer certificate
			/// can be read from it). False for unsigned, missing or unreadable files.
			/// </summary>
			public static bool IsFileDigitallySigned(string fileFullPath)
			{
				try
				{
					X509Certificate signerCertificate = X509Certificate.CreateFromSignedFile(fileFullPath);
					return signerCertificate != null;
				}
				catch (CryptographicException)
				{
					// No signature in the file.
					return false;
				}
				catch (Exception signatureError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the signature of \"" + fileFullPath + "\" failed. Reason: " + signatureError.Message);
					return false;
				}
			}

			/// <summary>
			/// Tests whether a file is protected by Windows (Windows File Protection, or Windows
			/// Resource Protection on Windows Vista and later). False when it is not or when the
			/// check fails (logged).
			/// </summary>
			public static bool IsFileProtectedByWindows(string fileFullPath)
			{
				try
				{
					return WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, fileFullPath);
				}
				catch (Exception protectionError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Checking the protection of \"" + fileFullPath + "\" failed. Reason: " + protectionError.Message);
					return false;
				}
			}

			/// <summary>
			/// Tests whether a registry key is protected by Windows Resource Protection (Windows
			/// Vista and later). The hive is taken from the key's name ("HKEY_LOCAL_MACHINE\..."),
			/// and the key's registry view (32 or 64 bit) is kept. False when it is not protected;
			/// false with protectionError set when the check fails.
			/// </summary>
			public static bool IsRegistryKeyProtectedByWindows(RegistryKey registryKey, ref Exception protectionError)
			{
				try
				{
					string keyName = registryKey.Name;
					int separatorIndex = keyName.IndexOf('\\');
					string hiveName = (separatorIndex >= 0) ? keyName.Substring(0, separatorIndex) : keyName;
					string subKeyName = (separatorIndex >= 0) ? keyName.Substring(separatorIndex + 1) : null;

					HKEY_PredefinedKeys hiveKey;
					switch (hiveName.ToUpperInvariant())
					{
						case "HKEY_CLASSES_ROOT":
							hiveKey = HKEY_PredefinedKeys.HKEY_CLASSES_ROOT;
							break;
						case "HKEY_CURRENT_USER":
							hiveKey = HKEY_PredefinedKeys.HKEY_CURRENT_USER;
							break;
						case "HKEY_LOCAL_MACHINE":
							hiveKey = HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE;
							break;
						case "HKEY_USERS":
							hiveKey = HKEY_PredefinedKeys.HKEY_USERS;
							break;
						case "HKEY_CURRENT_CONFIG":
							hiveKey = HKEY_PredefinedKeys.HKEY_CURRENT_CONFIG;
							break;
						default:
							throw new ArgumentException("The registry key \"" + keyName + "\" is not in a known hive.");
					}

					RegSamDesired wow64View = 0;
					if (registryKey.View == RegistryView.Registry64)
					{
						wow64View = RegSamDesired.WOW64_64Key;
					}
					else if (registryKey.View == RegistryView.Registry32)
					{
						wow64View = RegSamDesired.WOW64_32Key;
					}

					if (WindowsResourceProtectionAPI.SfcIsKeyProtected(new UIntPtr((uint)hiveKey), subKeyName, wow64View))
					{
						return true;
					}

					// Not protected is reported as ERROR_FILE_NOT_FOUND (or success); any other error
					// means the check itself failed.
					int lastError = Marshal.GetLastWin32Error();
					if ((lastError != (int)Win32ErrorCode.ERROR_SUCCESS) && (lastError != (int)Win32ErrorCode.ERROR_FILE_NOT_FOUND))
					{
						throw new Win32Exception(lastError);
					}

					return false;
				}
				catch (Exception checkError)
				{
					protectionError = checkError;
					DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Checking the protection of registry key failed. Reason: " + checkError.Message);
					return false;
				}
			}

			/// <summary>
			/// Lists the files protected by Windows File Protection (Windows 2000 and XP, which
			/// give the list through SfcGetNextProtectedFile), in the order Windows gives them.
			/// Null with listError set when the list cannot be read.
			/// </summary>
			public static List<string> GetWindowsProtectedFilesListForXPW2K(ref Exception listError)
			{
				List<string> protectedFiles = new List<string>();

				try
				{
					PROTECTED_FILE_DATA protectedFileData = new PROTECTED_FILE_DATA();
					protectedFileData.FileNumber = 0;

					while (WindowsResourceProtectionAPI.SfcGetNextProtectedFile(IntPtr.Zero, ref protectedFileData))
					{
						protectedFiles.Add(Environment.ExpandEnvironmentVariables(protectedFileData.FileName));
					}

					int lastError = Marshal.GetLastWin32Error();
					if (lastError != ERROR_NO_MORE_FILES)
					{
						throw new Win32Exception(lastError);
					}

					return protectedFiles;
				}
				catch (Exception protectedFilesError)
				{
					listError = protectedFilesError;
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the list of Windows protected files failed. Reason: " + protectedFilesError.Message);
					return null;
				}
			}

			#endregion
		}
	}
}
