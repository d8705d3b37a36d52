#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Microsoft.Win32;

#endregion

namespace DeviceRemover.Globals
{
	/// <summary>
	/// This part holds the device data types: device nodes, setup classes, class filters, mounted
	/// devices, the saved state of the devices views, and the registry and NTSTATUS helpers.
	/// </summary>
	internal static partial class DRDataStructures
	{
		#region Device Instance Object

		/// <summary>
		/// One node of the devices tree or list: a device, a device class or the machine root. It
		/// is kept in the Tag of tree nodes and list items and shown in property grids.
		/// </summary>
		public class DeviceInstanceObject
		{
			/// <summary>True for a device node.</summary>
			[Category("Node"), Browsable(true), Description("True for a device node.")]
			public bool IsDeviceNode { get; set; }

			/// <summary>True for a device class node.</summary>
			[Category("Node"), Browsable(true), Description("True for a device class node.")]
			public bool IsClassNode { get; set; }

			/// <summary>True for the machine (root) node.</summary>
			[Category("Node"), Browsable(true), Description("True for the machine (root) node.")]
			public bool IsRootNode { get; set; }

			/// <summary>The device description.</summary>
			[Category("Device"), Browsable(true), Description("The device description.")]
			public string DeviceName { get; set; }

			/// <summary>The friendly name of the device.</summary>
			[Category("Device"), Browsable(true), Description("The friendly name of the device.")]
			public string DeviceFriendlyName { get; set; }

			/// <summary>
			/// The device name with the friendly name in brackets when there is a different one,
			/// otherwise whichever of both is set.
			/// </summary>
			[Category("Device"), Browsable(true), Description("The device name and its friendly name.")]
			public string DeviceNameAndFriendlyName
			{
				get
				{
					string deviceName = DeviceName ?? string.Empty;
					string friendlyName = DeviceFriendlyName ?? string.Empty;

					if (friendlyName.Trim().Length == 0 || string.Equals(deviceName.Trim(), friendlyName.Trim(), StringComparison.InvariantCultureIgnoreCase))
						return deviceName;
					if (deviceName.Trim().Length == 0)
						return friendlyName;
					return deviceName + " (" + friendlyName + ")";
				}
			}

			/// <summary>The device instance id.</summary>
			[Category("Device"), Browsable(true), Description("The device instance id.")]
			public string DeviceInstanceId { get; set; }

			/// <summary>The first hardware id.</summary>
			[Category("Device"), Browsable(true), Description("The hardware id.")]
			public string DeviceHardwareId { get; set; }

			/// <summary>All hardware ids of the device.</summary>
			[Category("Device"), Browsable(true), Description("All hardware ids of the device.")]
			public string[] DeviceHardwareIDs { get; set; }

			/// <summary>The compatible ids of the device.</summary>
			[Category("Device"), Browsable(true), Description("The compatible ids of the device.")]
			public string[] DeviceCompatibleIDs { get; set; }

			/// <summary>The location of the device on its bus.</summary>
			[Category("Device"), Browsable(true), Description("The location of the device on its bus.")]
			public string DeviceHardwareLocation { get; set; }

			/// <summary>The name of the physical device object.</summary>
			[Category("Device"), Browsable(true), Description("The name of the physical device object.")]
			public string DevicePhysicalDeviceObjectName { get; set; }

			/// <summary>The enumerator that reported the device (the first part of the instance id).</summary>
			[Category("Device"), Browsable(true), Description("The enumerator that reported the device.")]
			public string DevicePnPEnumeratorName { get; set; }

			/// <summary>The manufacturer of the device.</summary>
			[Category("Device"), Browsable(true), Description("The manufacturer of the device.")]
			public string DeviceManufacturerName { get; set; }

			/// <summary>The address of the device on its bus.</summary>
			[Category("Device"), Browsable(true), Description("The address of the device on its bus.")]
			public int DeviceAddress { get; set; }

			/// <summary>The GUID of the bus type of the device.</summary>
			[Category("Device"), Browsable(true), Description("The GUID of the bus type of the device.")]
			public Guid DeviceBusTypeGuid { get; set; }

			/// <summary>The configuration flags of the device.</summary>
			[Category("Device"), Browsable(true), Description("The configuration flags of the device.")]
			public DRWin32API.DeviceConfigFlags DeviceConfigurationFlags { get; set; }

			/// <summary>The capabilities of the device.</summary>
			[Category("Device"), Browsable(true), Description("The capabilities of the device.")]
			public DRWin32API.DeviceCapabilites DeviceCapabilityFlags { get; set; }

			/// <summary>The characteristics of the device.</summary>
			[Category("Device"), Browsable(true), Description("The characteristics of the device.")]
			public DRWin32API.DeviceCharacteristics DeviceCharacteristicsFlags { get; set; }

			/// <summary>The removal policy of the device.</summary>
			[Category("Device"), Browsable(true), Description("The removal policy of the device.")]
			public DRWin32API.DeviceRemovalPolicy DeviceRemovalPolicy { get; set; }

			/// <summary>The removal policy that the hardware gives by default.</summary>
			[Category("Device"), Browsable(true), Description("The removal policy that the hardware gives by default.")]
			public DRWin32API.DeviceRemovalPolicy DeviceRemovalPolicyHWDefault { get; set; }

			/// <summary>The removal policy set over the default one.</summary>
			[Category("Device"), Browsable(true), Description("The removal policy set over the default one.")]
			public DRWin32API.DeviceRemovalPolicy DeviceRemovalPolicyOverride { get; set; }

			/// <summary>The hardware profile the device was read in.</summary>
			[Category("Device"), Browsable(true), Description("The hardware profile the device was read in.")]
			public string CurrentDeviceHardwareProfile { get; set; }

			/// <summary>The status text of the device as the system formats it.</summary>
			[Category("Status"), Browsable(true), Description("The status text of the system.")]
			public string DeviceStatusSystemMessage { get; set; }

			/// <summary>The status text of the device shown by Device Remover.</summary>
			[Category("Status"), Browsable(true), Description("The status text shown by Device Remover.")]
			public string DeviceStatusMessage { get; set; }

			/// <summary>The configuration manager status of the device node.</summary>
			[Category("Status"), Browsable(true), Description("The configuration manager status of the device node.")]
			public DRWin32API.ConfigurationManagerStatusCodes DeviceNodeStatus { get; set; }

			/// <summary>The problem number of the device node.</summary>
			[Category("Status"), Browsable(true), Description("The problem number of the device node.")]
			public DRWin32API.DeviceInstanceProblems DeviceProblemNumber { get; set; }

			/// <summary>The status flags of the device node.</summary>
			[Category("Status"), Browsable(true), Description("The status flags of the device node.")]
			public DRWin32API.DeviceInstanceStatusFlags DeviceProblemStatus { get; set; }

			/// <summary>The install state of the device.</summary>
			[Category("Status"), Browsable(true), Description("The install state of the device.")]
			public DRWin32API.DeviceInstallState DeviceInstallState { get; set; }

			/// <summary>The GUID of the device's setup class.</summary>
			[Category("Class"), Browsable(true), Description("The GUID of the setup class.")]
			public Guid DeviceClassGuid { get; set; }

			/// <summary>The name of the device's setup class.</summary>
			[Category("Class"), Browsable(true), Description("The name of the setup class.")]
			public string DeviceClassName { get; set; }

			/// <summary>The description of the device's setup class.</summary>
			[Category("Class"), Browsable(true), Description("The description of the setup class.")]
			public string DeviceClassFriendlyName { get; set; }

			/// <summary>The icon of the device's setup class.</summary>
			[Category("Class"), Browsable(true), Description("The icon of the setup class.")]
			public Bitmap DeviceClassIcon { get; set; }

			/// <summary>The device's hardware key in the registry.</summary>
			[Category("Registry"), Browsable(true), Description("The hardware key of the device.")]
			public string DeviceHardwareRegistryKey { get; set; }

			/// <summary>The device's software (driver) key in the registry.</summary>
			[Category("Registry"), Browsable(true), Description("The software (driver) key of the device.")]
			public string DeviceSoftwareRegistryKey { get; set; }

			/// <summary>The name of the device's function driver service.</summary>
			[Category("Driver"), Browsable(true), Description("The name of the driver service.")]
			public string DeviceServiceName { get; set; }

			/// <summary>The upper filter drivers of the device.</summary>
			[Category("Driver"), Browsable(true), Description("The upper filter drivers of the device.")]
			public string[] DeviceUpperFilters { get; set; }

			/// <summary>The lower filter drivers of the device.</summary>
			[Category("Driver"), Browsable(true), Description("The lower filter drivers of the device.")]
			public string[] DeviceLowerFilters { get; set; }

			/// <summary>The INF file the device's driver was installed from.</summary>
			[Category("Driver"), Browsable(true), Description("The INF file of the driver.")]
			public string DeviceDriverInfFile { get; set; }

			/// <summary>The setup class name that the driver's INF file names.</summary>
			[Category("Driver"), Browsable(true), Description("The setup class name of the INF file of the driver.")]
			public string DeviceDriverInfFileClassName { get; set; }

			/// <summary>The setup class GUID that the driver's INF file names.</summary>
			[Category("Driver"), Browsable(true), Description("The setup class GUID of the INF file of the driver.")]
			public Guid DeviceDriverInfFileClassGuid { get; set; }

			/// <summary>The driver store INF file of a preinstalled driver package.</summary>
			[Category("Driver"), Browsable(true), Description("The driver store INF file of the preinstalled driver package.")]
			public string DevicePreinstalledDriverPackageDriverStoreInfFile { get; set; }

			/// <summary>The driver binary.</summary>
			[Category("Driver"), Browsable(true), Description("The driver binary.")]
			public string DeviceDriverBinary { get; set; }

			/// <summary>The file version of the driver binary.</summary>
			[Category("Driver"), Browsable(true), Description("The file version of the driver binary.")]
			public string DeviceDriverBinaryFileVersion { get; set; }

			/// <summary>The product version of the driver binary.</summary>
			[Category("Driver"), Browsable(true), Description("The product version of the driver binary.")]
			public string DeviceDriverBinaryProductVersion { get; set; }

			/// <summary>The company of the driver binary.</summary>
			[Category("Driver"), Browsable(true), Description("The company of the driver binary.")]
			public string DeviceDriverCompany { get; set; }

			/// <summary>The device information element of the device in its device information set.</summary>
			[Browsable(false), Description("The device information element of the device in its device information set.")]
			public DRWin32API.SP_DEVINFO_DATA DeviceInfoData { get; set; }

			/// <summary>
			/// Returns a copy of this node; strings, arrays and the device information element are
			/// shared with the original.
			/// </summary>
			public DeviceInstanceObject Clone()
			{
				return (DeviceInstanceObject)MemberwiseClone();
			}

			/// <summary>
			/// The name and instance id of the node.
			/// </summary>
			public override string ToString()
			{
				return DeviceNameAndFriendlyName + " [" + DeviceInstanceId + "]";
			}
		}

		#endregion

		#region Device Setup Class Object

		/// <summary>
		/// One device setup class of the system, with its name, description and icon.
		/// </summary>
		public class DeviceSetupClassObject : IDisposable
		{
			/// <summary>The GUID of the class.</summary>
			public Guid DeviceClassGuid { get; set; }

			/// <summary>The name of the class.</summary>
			public string DeviceClassName { get; set; }

			/// <summary>The description of the class.</summary>
			public string DeviceClassDescription { get; set; }

			/// <summary>The icon of the class.</summary>
			public Icon DeviceClassIcon { get; set; }

			/// <summary>
			/// Releases the class icon, unless it is one of the shared system icons.
			/// </summary>
			public void Dispose()
			{
				Icon classIcon = DeviceClassIcon;
				DeviceClassIcon = null;

				if (classIcon != null && !IsSharedSystemIcon(classIcon))
					classIcon.Dispose();
			}

			private static bool IsSharedSystemIcon(Icon icon)
			{
				return ReferenceEquals(icon, SystemIcons.Question) || ReferenceEquals(icon, SystemIcons.Application) ||
					   ReferenceEquals(icon, SystemIcons.WinLogo) || ReferenceEquals(icon, SystemIcons.Warning) ||
					   ReferenceEquals(icon, SystemIcons.Error) || ReferenceEquals(icon, SystemIcons.Information);
			}
		}

		#endregion

		#region Device Class Filters

		/// <summary>
		/// The upper and lower filter drivers of one device class key.
		/// </summary>
		public class DeviceClassFilters
		{
			/// <summary>The upper filter drivers (UpperFilters); null when the key has none.</summary>
			public string[] UpperFilters { get; set; }

			/// <summary>The lower filter drivers (LowerFilters); null when the key has none.</summary>
			public string[] LowerFilters { get; set; }

			/// <summary>The class key the filters are read from.</summary>
			public RegistryKey ObjectRegistryKey { get; set; }
		}

		#endregion

		#region Device INF Class Name And Guid

		/// <summary>
		/// The setup class named in the [Version] section of an INF file.
		/// </summary>
		public class DeviceINFClassNameAndGuid
		{
			/// <summary>The Class value.</summary>
			public string ClassName { get; set; }

			/// <summary>The ClassGuid value.</summary>
			public Guid ClassGuid { get; set; }
		}

		#endregion

		#region Mounted Device

		/// <summary>
		/// One value of HKEY_LOCAL_MACHINE\SYSTEM\MountedDevices.
		/// </summary>
		public class MountedDevice
		{
			/// <summary>
			/// Creates the entry of one MountedDevices value.
			/// </summary>
			/// <param name="deviceName">The value name as shown.</param>
			/// <param name="deviceNameOriginal">The value name as stored.</param>
			/// <param name="deviceIdentifier">The value data as text.</param>
			/// <param name="deviceInstanceId">The device instance id read from the value data.</param>
			/// <param name="deviceData">The value data.</param>
			public MountedDevice(string deviceName, string deviceNameOriginal, string deviceIdentifier, string deviceInstanceId, byte[] deviceData)
			{
				DeviceName = deviceName;
				DeviceNameOriginal = deviceNameOriginal;
				DeviceIdentifier = deviceIdentifier;
				DeviceInstanceId = deviceInstanceId;
				DeviceData = deviceData;
			}

			/// <summary>The value name as shown.</summary>
			public string DeviceName { get; private set; }

			/// <summary>The value name as stored in the registry.</summary>
			public string DeviceNameOriginal { get; private set; }

			/// <summary>The value data as text.</summary>
			public string DeviceIdentifier { get; private set; }

			/// <summary>The device instance id read from the value data.</summary>
			public string DeviceInstanceId { get; private set; }

			/// <summary>The value data.</summary>
			public byte[] DeviceData { get; private set; }

			/// <summary>
			/// The shown name and the device identifier.
			/// </summary>
			public override string ToString()
			{
				return DeviceName + " (" + DeviceIdentifier + ")";
			}
		}

		#endregion

		#region Devices Tree And List Node Status

		/// <summary>
		/// The selection and checked items of the devices tree and list, saved before a rebuild
		/// and restored after it.
		/// </summary>
		public class DevicesTreeAndListNodeStatus
		{
			/// <summary>The devices tree.</summary>
			public DRTreeViewExClass DevicesTree { get; set; }

			/// <summary>The devices list.</summary>
			public DRListViewExClass DevicesList { get; set; }

			/// <summary>The checked list items, by device instance id.</summary>
			public Dictionary<string, ListViewItem> LastCheckedDeviceListItems { get; set; }

			/// <summary>The checked tree nodes' devices, by device instance id.</summary>
			public Dictionary<string, DeviceInstanceObject> LastCheckedDeviceNodeItems { get; set; }

			/// <summary>The selected list item.</summary>
			public ListViewItem LastSelectedDeviceListItem { get; set; }

			/// <summary>The selected tree node.</summary>
			public TreeNode LastSelectedTreeNodeItem { get; set; }
		}

		#endregion

		#region List Node Column Device Copy Selector

		/// <summary>
		/// Tag of a "copy column" menu item: which column of which device to copy.
		/// </summary>
		public class ListNodeColumnDeviceCopySelector
		{
			/// <summary>
			/// Creates the selector of one column of one device.
			/// </summary>
			/// <param name="index">The column index.</param>
			/// <param name="deviceID">The device instance id.</param>
			public ListNodeColumnDeviceCopySelector(int index, string deviceID)
			{
				Index = index;
				DeviceID = deviceID;
			}

			/// <summary>The column index.</summary>
			public int Index { get; private set; }

			/// <summary>The device instance id.</summary>
			public string DeviceID { get; private set; }
		}

		#endregion

		#region Registry Key Extensions

		/// <summary>
		/// Opening registry hives on this or another machine.
		/// </summary>
		public static class RegistryKeyEx
		{
			/// <summary>
			/// Opens a base key of this machine (machineName empty, ".", "localhost" or this
			/// machine's name) or of a remote machine. The caller disposes the key.
			/// </summary>
			public static RegistryKey OpenRegistryKey(RegistryHive registryHive, string machineName)
			{
				if (string.IsNullOrEmpty(machineName) || machineName == "." ||
					string.Equals(machineName, "localhost", StringComparison.OrdinalIgnoreCase) ||
					string.Equals(machineName.TrimStart('\\'), Environment.MachineName, StringComparison.OrdinalIgnoreCase))
				{
					return RegistryKey.OpenBaseKey(registryHive, RegistryView.Default);
				}
				return RegistryKey.OpenRemoteBaseKey(registryHive, machineName);
			}
		}

		#endregion

		#region NTSTATUS Exception

		/// <summary>
		/// An exception for a failed native (ntdll) call, with the text of its NTSTATUS code.
		/// </summary>
		public class NTSTATUSException : Exception
		{
			/// <summary>
			/// Creates the exception of an NTSTATUS code.
			/// </summary>
			public NTSTATUSException(DRWin32API.NTSTATUS ntStatus)
				: base(GetNTStatusMessage(ntStatus))
			{
				NTStatus = ntStatus;
			}

			/// <summary>The NTSTATUS code.</summary>
			public DRWin32API.NTSTATUS NTStatus { get; private set; }

			/// <summary>The code and its text.</summary>
			public string NTStatusMessage
			{
				get { return Message; }
			}

			private static string GetNTStatusMessage(DRWin32API.NTSTATUS ntStatus)
			{
				string statusText;

				try
				{
					statusText = DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(ntStatus).Message;
				}
				catch (Exception ex)
				{
					statusText = ex.Message;
				}
				return "NTSTATUS 0x" + ((uint)ntStatus).ToString("X8") + ": " + statusText;
			}
		}

		#endregion
	}
}
