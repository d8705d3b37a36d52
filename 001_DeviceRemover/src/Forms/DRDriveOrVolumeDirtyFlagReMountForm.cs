using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Drive or volume tool: queries whether a volume is marked dirty (so that the system checks
    /// it at the next start), marks it dirty, and dismounts it so that the file system mounts it
    /// again on the next access. The window is created once by the main form and hidden when
    /// closed.
    /// </summary>
    internal sealed partial class DRDriveOrVolumeDirtyFlagReMountForm : DRBaseForm
    {
        // File system control codes (winioctl.h).
        private const uint FSCTL_LOCK_VOLUME = 0x00090018;
        private const uint FSCTL_UNLOCK_VOLUME = 0x0009001C;
        private const uint FSCTL_DISMOUNT_VOLUME = 0x00090020;
        private const uint FSCTL_MARK_VOLUME_DIRTY = 0x00090030;
        private const uint FSCTL_IS_VOLUME_DIRTY = 0x00090078;

        // The bit of the FSCTL_IS_VOLUME_DIRTY result that tells a dirty volume (ntifs.h).
        private const uint VOLUME_IS_DIRTY = 0x00000001;

        private readonly DRMainForm drMainForm;

        public DRDriveOrVolumeDirtyFlagReMountForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Drive or Volume Dirty Flag/ReMounting ...";
        }

        /// <summary>
        /// True when the volume of the drive (e.g. "C:") is marked dirty. Throws when the volume
        /// cannot be opened or queried.
        /// </summary>
        internal static bool IsVolumeDirty_ThrowsException(string driveName)
        {
            IntPtr dirtyFlagsBuffer = Marshal.AllocHGlobal(sizeof(uint));

            try
            {
                using (SafeFileHandle volumeHandle = OpenVolume_ThrowsException(driveName, DRWin32API.EFileAccess.GenericRead))
                {
                    VolumeControl_ThrowsException(volumeHandle, FSCTL_IS_VOLUME_DIRTY, dirtyFlagsBuffer, sizeof(uint));
                }

                uint dirtyFlags = (uint)Marshal.ReadInt32(dirtyFlagsBuffer);

                return (dirtyFlags & VOLUME_IS_DIRTY) == VOLUME_IS_DIRTY;
            }
            finally
            {
                Marshal.FreeHGlobal(dirtyFlagsBuffer);
            }
        }

        /// <summary>
        /// Marks the volume of the drive dirty, so the system checks it at the next start. The
        /// flag cannot be cleared again except by that check. Throws on failure.
        /// </summary>
        internal static void MarkVolumeDirty_ThrowsException(string driveName)
        {
            using (SafeFileHandle volumeHandle = OpenVolume_ThrowsException(driveName, DRWin32API.EFileAccess.GenericReadWrite))
            {
                VolumeControl_ThrowsException(volumeHandle, FSCTL_MARK_VOLUME_DIRTY, IntPtr.Zero, 0);
            }
        }

        /// <summary>
        /// Locks and dismounts the volume of the drive; the file system mounts it again on the
        /// next access. Fails (throws) while files on the volume are open, because the lock is
        /// refused then.
        /// </summary>
        internal static void ReMountVolume_ThrowsException(string driveName)
        {
            using (SafeFileHandle volumeHandle = OpenVolume_ThrowsException(driveName, DRWin32API.EFileAccess.GenericReadWrite))
            {
                VolumeControl_ThrowsException(volumeHandle, FSCTL_LOCK_VOLUME, IntPtr.Zero, 0);

                try
                {
                    VolumeControl_ThrowsException(volumeHandle, FSCTL_DISMOUNT_VOLUME, IntPtr.Zero, 0);
                }
                finally
                {
                    VolumeControl_ThrowsException(volumeHandle, FSCTL_UNLOCK_VOLUME, IntPtr.Zero, 0);
                }
            }
        }

        /// <summary>
        /// Opens the volume device of a drive ("C:" or "C:\" gives "\\.\C:").
        /// </summary>
        private static SafeFileHandle OpenVolume_ThrowsException(string driveName, DRWin32API.EFileAccess volumeAccess)
        {
            if (string.IsNullOrEmpty(driveName) || (driveName.Trim().Length < 2) || (driveName.Trim()[1] != ':'))
            {
                // ERROR_INVALID_DRIVE (15)
                throw new Win32Exception(15, "\"" + driveName + "\" is not a drive name (e.g. \"C:\").");
            }

            string volumePath = @"\\.\" + driveName.Trim().Substring(0, 2);

            SafeFileHandle volumeHandle = DRWin32API.Kernel32API.SafeHandleCreateFile(volumePath, volumeAccess,
                DRWin32API.EFileShare.Read | DRWin32API.EFileShare.Write, IntPtr.Zero, DRWin32API.ECreationDisposition.OpenExisting,
                DRWin32API.EFileAttributes.GenericZero, IntPtr.Zero);

            if ((volumeHandle == null) || volumeHandle.IsInvalid)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return volumeHandle;
        }

        /// <summary>
        /// Sends a file system control code without input to the volume.
        /// </summary>
        private static void VolumeControl_ThrowsException(SafeFileHandle volumeHandle, uint controlCode, IntPtr outputBuffer, uint outputBufferSize)
        {
            uint bytesReturned;
            // The volume is opened for synchronous use, so the overlapped structure is ignored.
            NativeOverlapped overlapped = new NativeOverlapped();

            if (!DRWin32API.Kernel32API.DeviceIoControl(volumeHandle, controlCode, IntPtr.Zero, 0, outputBuffer, outputBufferSize, out bytesReturned, ref overlapped))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Fills the drive list with the drives of the system.
        /// </summary>
        private void FillDrivesList()
        {
            string selectedDrive = drComboBoxClassDrives.Text;

            drComboBoxClassDrives.Items.Clear();

            uint logicalDrives = DRWin32API.Kernel32API.GetLogicalDrives();

            for (char driveLetter = 'A'; driveLetter <= 'Z'; driveLetter++)
            {
                if ((logicalDrives & (1u << (driveLetter - 'A'))) != 0)
                {
                    drComboBoxClassDrives.Items.Add(driveLetter + ":");
                }
            }

            if (drComboBoxClassDrives.Items.Contains(selectedDrive))
            {
                drComboBoxClassDrives.SelectedItem = selectedDrive;
            }
            else if (drComboBoxClassDrives.Items.Count > 0)
            {
                drComboBoxClassDrives.SelectedIndex = 0;
            }
        }

        private void ReportResult(string resultText)
        {
            drTextBoxClassResult.Text = DateTime.Now.ToString() + "::" + resultText;
            drMainForm.WriteMessageLog(resultText);
        }

        private void drButtonClassQueryDirtyFlag_Click(object sender, EventArgs e)
        {
            string driveName = drComboBoxClassDrives.Text;

            try
            {
                bool volumeDirty = IsVolumeDirty_ThrowsException(driveName);

                ReportResult("The volume " + driveName + " is " + (volumeDirty ? "dirty: it will be checked at the next system start." : "not dirty."));
            }
            catch (Exception ex)
            {
                ReportResult("Could not query the dirty flag of the volume " + driveName + ". Reason: " + ex.Message);
            }
        }

        private void drButtonClassSetDirtyFlag_Click(object sender, EventArgs e)
        {
            RunConfirmedVolumeOperation(MarkVolumeDirty_ThrowsException,
                "Do you really want to mark the volume {0} dirty? It will be checked at the next system start, and the flag cannot be cleared before.",
                "The volume {0} has been marked dirty.",
                "Could not mark the volume {0} dirty.");
        }

        private void drButtonClassReMount_Click(object sender, EventArgs e)
        {
            RunConfirmedVolumeOperation(ReMountVolume_ThrowsException,
                "Do you really want to dismount the volume {0}? It is mounted again on the next access; open handles to it become invalid.",
                "The volume {0} has been dismounted and is mounted again on the next access.",
                "Could not dismount the volume {0}.");
        }

        /// <summary>
        /// Runs a changing operation on the selected volume once the user has confirmed it, and
        /// reports its outcome. The texts take the drive name as {0}.
        /// </summary>
        private void RunConfirmedVolumeOperation(Action<string> volumeOperation, string confirmationText, string successText, string failureText)
        {
            string driveName = drComboBoxClassDrives.Text;

            if (DRMessageBoxClass.Show(this, string.Format(confirmationText, driveName), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                volumeOperation(driveName);

                ReportResult(string.Format(successText, driveName));
            }
            catch (Exception ex)
            {
                ReportResult(string.Format(failureText, driveName) + " Reason: " + ex.Message);
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing only hides the window; it closes for real when the application or Windows ends.
        /// </summary>
        private void DRDriveOrVolumeDirtyFlagReMountForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// The drive list is read each time the window is shown, so new drives appear.
        /// </summary>
        private void DRDriveOrVolumeDirtyFlagReMountForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Checked = Visible;

            if (Visible)
            {
                FillDrivesList();
            }
        }
    }
}
