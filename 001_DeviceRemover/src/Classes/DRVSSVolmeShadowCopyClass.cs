/*
 * Drives the Volume Shadow Copy backup components COM interface to take a copy-type snapshot of
 * one volume, copy files out of the snapshot device, delete the snapshot and release the COM
 * objects, using separate XP and Vista-or-later interface types with the same call sequence. The
 * expected order is construction, which checks support, then InitializeVolumeShadowCopyInterface,
 * DoSnapShotVolume, CopyFile as often as needed, CleanupSnapshots, and finally
 * ShudownVolumeShadowCopyInterface or Dispose. Most public methods check and raise the
 * isAtomicOperationRunning flag, which rejects calls made while another one is in progress on this
 * object, such as re-entry through the message pumping in Dispose. Failures come back as false,
 * with the exception in LastException and the last COM result in LastHRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using System.Security;
using System.Management;
using System.Collections.Generic;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using ComIntf = System.Runtime.InteropServices.ComTypes;

namespace DeviceRemover.Classes
{
    internal sealed class DRVSSVolmeShadowCopyClass : IDisposable
    {
        private bool isDisposed = false;
        /// <summary>
        /// Holds the id returned by AddToSnapshotSet, which overwrites the set id from
        /// StartSnapshotSet; GetSnapshotProperties and the snapshot-type delete in CleanupSnapshots
        /// both take it, and Guid.Empty means there is nothing to delete.
        /// </summary>
        private Guid snapshotSetId = Guid.Empty;
        private IntPtr ptrSnapShotProp = IntPtr.Zero;
        private VSS_SNAPSHOT_PROP snapShotProp;
        private HRESULT lastHRESULT = 0;
        private bool isAtomicOperationRunning = false;
        private bool isVolumeShadowCopySupported = false;
        private Object iVssBackupComponents = null;
        private Exception lastException = null;
        /// <summary>
        /// Every async object that has been waited on is added here so that Dispose can release it,
        /// including one whose wait failed.
        /// </summary>
        private List<Object> disposableCOMInterfaces = null;

        private Object VSSTransactionLock = null;
        public bool IsAtomicOperationRunning { get { return isAtomicOperationRunning; }}

        public VSS_SNAPSHOT_PROP SnapshotProperties { get { return snapShotProp; } }

        public DRVSSVolmeShadowCopyClass()
        {
            InitializeInternalData();
        }

        /// <summary>
        /// vssapi.dll is loaded only to see whether it exists and is freed again in finally;
        /// support means XP, or Vista or later with the library present, and an exception before
        /// the test leaves support false.
        /// </summary>
        private void InitializeInternalData()
        {
            if (isAtomicOperationRunning)
                return;
            isAtomicOperationRunning = true;
            VSSTransactionLock = new Object();
            IntPtr hVssApi = IntPtr.Zero;
            disposableCOMInterfaces = new List<Object>();
            snapshotSetId = Guid.Empty;
            try
            {
                hVssApi = Kernel32API.LoadLibrarySafe("vssapi.dll");
                isVolumeShadowCopySupported = DRStaticData.WindowsEnvironment.IsWindowsXP || (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper && hVssApi != IntPtr.Zero);
            }
            catch { }
            finally
            {
                isAtomicOperationRunning = false;
                if (hVssApi != IntPtr.Zero)
                    Kernel32API.FreeLibrary(hVssApi);
            }
        }

        /// <summary>
        /// Returns at once without releasing anything if another operation holds the flag.
        /// Otherwise it releases the collected async objects, then the backup components, and sets
        /// isDisposed so that later calls do nothing. On XP the interface's own Release method is
        /// called, while on later systems the runtime wrapper is fully released only if the field
        /// holds a COM object.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (isAtomicOperationRunning)
                    return;
                isAtomicOperationRunning = true;
                if (!isDisposed)
                {
                    if (disposableCOMInterfaces.Count > 0)
                        foreach (Object@object in disposableCOMInterfaces)
                        {
                            try
                            {
                                Marshal.FinalReleaseComObject(@object);
                            }
                            catch { }
                            // Pumps the message loop between releases to keep the UI responsive,
                            // which also allows re-entry into this object.
                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        } // end of foreach

                    if (DRStaticData.WindowsEnvironment.IsWindowsXP)
                    {
                        if (iVssBackupComponents != null)
                            (iVssBackupComponents as IVssBackupComponentsXP).Release();
                    }
                    else
                    {
                        if (iVssBackupComponents != null && Marshal.IsComObject(iVssBackupComponents))
                            Marshal.FinalReleaseComObject(iVssBackupComponents);
                    }

                    isDisposed = true;
                }
            }
            catch
            {
            }
            finally
            {
                isAtomicOperationRunning = false;
            }
        }

        /// <summary>
        /// Creates the backup components object and keeps it through the interface type for the
        /// running platform; the as casts leave the field null instead of throwing if the object
        /// lacks that interface. A failing HRESULT becomes an exception whose message is the
        /// HRESULT's text.
        /// </summary>
        public bool InitializeVolumeShadowCopyInterface()
        {
            try
            {
                if (isAtomicOperationRunning)
                {
                    SetLastException(new Win32Exception(170));
                    return false;
                }
                isAtomicOperationRunning = true;
                SetLastException(null);
                Object o = null;
                lastHRESULT = VSSVolumeShadowCopyAPI.CreateVssBackupComponentsPlatformSafe(out o);
                if (lastHRESULT != HRESULT.S_OK)
                    throw new Exception(lastHRESULT.ToString());
                if (DRStaticData.WindowsEnvironment.IsWindowsXP)
                    iVssBackupComponents = o as IVssBackupComponentsXP;
                else
                    iVssBackupComponents = o as IVssBackupComponentsVista;
                return true;
            }
            catch (Exception e)
            {
                SetLastException(e);
                return false;
            }
            finally
            {
                isAtomicOperationRunning = false;
            }
        }

        /// <summary>
        /// On XP the result is true only when Marshal.Release on the interface's
        /// ComponentInterfacePointer reports zero remaining references, so a count of 0 gives true
        /// and 1 gives false. On later systems the result is isDisposed, which stays false if
        /// Dispose returned early or failed. There is no catch, so an exception here reaches the
        /// caller, and finally forces a full collection and waits for finalizers in either case.
        /// </summary>
        public bool ShudownVolumeShadowCopyInterface()
        {
            try
            {
                if (isAtomicOperationRunning)
                {
                    SetLastException(new Win32Exception(170));
                    return false;
                }
                // Dispose is called while the guard is still down, since it raises the guard
                // itself. After Dispose the backup components have already been released; only the
                // XP interface pointer is released again here.
                Dispose();

                if (DRStaticData.WindowsEnvironment.IsWindowsXP)
                    return !Convert.ToBoolean(Marshal.Release((iVssBackupComponents as IVssBackupComponentsXP).ComponentInterfacePointer));
                else
                    return isDisposed;
            }
            finally
            {
                isAtomicOperationRunning = false;
                DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        /// <summary>
        /// Requires InitializeVolumeShadowCopyInterface to have succeeded, since both branches cast
        /// the stored components object; the Vista branch uses a direct cast, which throws on a
        /// wrong type and is caught like every other failure.
        /// </summary>
        public bool DoSnapShotVolume(String volumeName)
        {
            try
            {
                if (isAtomicOperationRunning)
                {
                    SetLastException(new Win32Exception(170));
                    return false;
                }
                isAtomicOperationRunning = true;
                // Makes the name end with a separator, so C: becomes C:\ before the availability
                // check; a null name throws here and the method returns false.
                if (!volumeName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    volumeName += Path.DirectorySeparatorChar;

                if (!FileSystemOperations.IsVolumeAvailable(volumeName))
                    throw new Win32Exception(15);

                // Both branches run the same sequence and must be changed together: initialize,
                // gather writer metadata, start a set, add the volume, set the backup state,
                // prepare, take the snapshot, then read its properties, waiting on each async step
                // before the next.
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    IVssBackupComponentsVista ivssBackupComponents = (IVssBackupComponentsVista)iVssBackupComponents;
                    lastHRESULT = ivssBackupComponents.InitializeForBackup(null);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                   
                    IVssAsyncVista ppAsyncObject = null;
                    lastHRESULT = ivssBackupComponents.GatherWriterMetadata(out ppAsyncObject);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectVista_ThrowsException(ppAsyncObject);

                    // A failure after this point leaves snapshotSetId set, so CleanupSnapshots
                    // still attempts the delete.
                    lastHRESULT = ivssBackupComponents.StartSnapshotSet(out snapshotSetId);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    lastHRESULT = ivssBackupComponents.AddToSnapshotSet(volumeName, Guid.Empty, out snapshotSetId);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    // Selects no components, no bootable system state and no partial file support,
                    // with the copy backup type.
                    lastHRESULT = ivssBackupComponents.SetBackupState(false, false, VSS_BACKUP_TYPE.VSS_BT_COPY, false);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    ppAsyncObject = null;
                    lastHRESULT = ivssBackupComponents.PrepareForBackup(out ppAsyncObject);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectVista_ThrowsException(ppAsyncObject);

                    IVssAsyncVista vssAsyncSnapshotSet = null;
                    lastHRESULT = ivssBackupComponents.DoSnapshotSet(out vssAsyncSnapshotSet);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectVista_ThrowsException(vssAsyncSnapshotSet);

                    // The properties buffer stays allocated after the copy into snapShotProp so
                    // that CleanupSnapshots can free it; snapShotProp supplies the device path
                    // that CopyFile reads from.
                    ptrSnapShotProp = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(VSS_SNAPSHOT_PROP)));
                    if (ptrSnapShotProp == IntPtr.Zero)
                        throw new Win32Exception(84);

                    lastHRESULT = ivssBackupComponents.GetSnapshotProperties(snapshotSetId, ptrSnapShotProp);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    snapShotProp = RuntimeOperations.GenericMarshal<VSS_SNAPSHOT_PROP>.PtrToStructure(ptrSnapShotProp);
                    return true;
                }
                else
                {
                    IVssBackupComponentsXP ivssBackupComponents = iVssBackupComponents as IVssBackupComponentsXP;
                    lastHRESULT = ivssBackupComponents.InitializeForBackup(null);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    IVssAsyncXP ppAsyncObject = null;
                    lastHRESULT = ivssBackupComponents.GatherWriterMetadata(out ppAsyncObject);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectXP_ThrowsException(ppAsyncObject);

                    lastHRESULT = ivssBackupComponents.StartSnapshotSet(out snapshotSetId);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    lastHRESULT = ivssBackupComponents.AddToSnapshotSet(volumeName, Guid.Empty, out snapshotSetId);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    lastHRESULT = ivssBackupComponents.SetBackupState(false, false, VSS_BACKUP_TYPE.VSS_BT_COPY, false);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    ppAsyncObject = null;
                    lastHRESULT = ivssBackupComponents.PrepareForBackup(out ppAsyncObject);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectXP_ThrowsException(ppAsyncObject);

                    IVssAsyncXP vssAsyncSnapshotSet = null;
                    lastHRESULT = ivssBackupComponents.DoSnapshotSet(out vssAsyncSnapshotSet);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());
                    WaitForAsyncObjectXP_ThrowsException(vssAsyncSnapshotSet);
                    
                    ptrSnapShotProp = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(VSS_SNAPSHOT_PROP)));
                    if (ptrSnapShotProp == IntPtr.Zero)
                        throw new Win32Exception(84);

                    lastHRESULT = ivssBackupComponents.GetSnapshotProperties(snapshotSetId, ptrSnapShotProp);
                    if (lastHRESULT != HRESULT.S_OK)
                        throw new Exception(lastHRESULT.ToString());

                    snapShotProp = RuntimeOperations.GenericMarshal<VSS_SNAPSHOT_PROP>.PtrToStructure(ptrSnapShotProp);
                    return true;
                }                
            }
            catch (Exception e)
            {
                SetLastException(e);
                return false;
            }
            finally
            {
                isAtomicOperationRunning = false;
            }
        }

        /// <summary>
        /// Registers the object for release before waiting, so a failed wait still has it released
        /// by Dispose; the wait has no time limit.
        /// </summary>
        private void WaitForAsyncObjectVista_ThrowsException(IVssAsyncVista ppAsyncObject)
        {
            disposableCOMInterfaces.Add(ppAsyncObject);
            lastHRESULT = ppAsyncObject.Wait(IVssAsyncWait.Infinite);
            if (lastHRESULT != HRESULT.S_OK)
                throw new Exception(lastHRESULT.ToString());
        }

        /// <summary>
        /// XP counterpart of the wait above; its Wait takes no timeout argument.
        /// </summary>
        private void WaitForAsyncObjectXP_ThrowsException(IVssAsyncXP ppAsyncObject)
        {
            disposableCOMInterfaces.Add(ppAsyncObject);
            lastHRESULT = ppAsyncObject.Wait();
            if (lastHRESULT != HRESULT.S_OK)
                throw new Exception(lastHRESULT.ToString());
        }

        public bool CleanupSnapshots()
        {
            try
            {
                if (isAtomicOperationRunning)
                {
                    SetLastException(new Win32Exception(170));
                    return false;
                }
                isAtomicOperationRunning = true;
                
                // Does nothing and returns true if no snapshot set was started or it is deleted already.
                if (snapshotSetId != Guid.Empty)
                {
                    // The deleted count and the id of a snapshot that could not be deleted are
                    // received but not used.
                    Int64 lDeletedSnapshots_Dummy = 0;
                    Guid guidNonDeletedSnapshotID = Guid.Empty;

                    if (ptrSnapShotProp != IntPtr.Zero)
                        VSSVolumeShadowCopyAPI.VssFreeSnapshotPropertiesPlatformSafePtr(ptrSnapShotProp);
                    ptrSnapShotProp = IntPtr.Zero;

                    if (DRStaticData.WindowsEnvironment.IsWindowsXP)
                    {
                        // Deletes with force set to true, by snapshot id rather than set id.
                        lastHRESULT = (iVssBackupComponents as IVssBackupComponentsXP).DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT, true, out lDeletedSnapshots_Dummy, out guidNonDeletedSnapshotID);
                        if (lastHRESULT != HRESULT.S_OK)
                            throw new Exception(lastHRESULT.ToString());
                    }
                    else
                    {
                        lastHRESULT = (iVssBackupComponents as IVssBackupComponentsVista).DeleteSnapshots(snapshotSetId, VSS_OBJECT_TYPE.VSS_OBJECT_SNAPSHOT, true, out lDeletedSnapshots_Dummy, out guidNonDeletedSnapshotID);
                        if (lastHRESULT != HRESULT.S_OK)
                            throw new Exception(lastHRESULT.ToString());
                    }
                    // Cleared only after a successful delete, so a failed delete can be retried;
                    // by then the properties pointer is already cleared.
                    snapshotSetId = Guid.Empty;
                }
                return true;
            }
            catch (Exception e)
            {
                SetLastException(e);
                return false;
            }
            finally
            {
                isAtomicOperationRunning = false;
            }
        }

        /// <summary>
        /// Raises the flag and lowers it again in finally, so isAtomicOperationRunning is false on
        /// return whatever it was before the call. A null argument stores a new Exception carrying
        /// only the success message.
        /// </summary>
        private void SetLastException(Exception error)
        {
            try
            {
                isAtomicOperationRunning = true;
                if (error == null)
                    lastException = new Exception(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS).Message);
                else
                    lastException = error;
            }
            finally
            {
                isAtomicOperationRunning = false;
            }
        }

        public HRESULT LastHRESULT { get { return lastHRESULT; } }
        public Exception LastException { get { return lastException; } }
        public bool IsVolumeShadowCopySupported { get { return isVolumeShadowCopySupported; } }

        /// <summary>
        /// Builds the source path by combining the snapshot device object from DoSnapShotVolume
        /// with sourceFile, so a successful snapshot is a precondition. An existing destination is
        /// overwritten because the fail-if-exists argument is false, and the operation flag is not
        /// checked.
        /// </summary>
        public bool CopyFile(String sourceFile, String destinationFile)
        {
            try
            {
                SetLastException(null);
                if (!Kernel32API.CopyFile(FileSystemOperations.CombinePath(snapShotProp.pwszSnapshotDeviceObject, sourceFile), destinationFile, false))
                    throw new Win32Exception();
                return true;
            }
            catch (Exception e)
            {
                SetLastException(e);
                return false;
            }
        }

        /// <summary>
        /// Each property returns null when the stored object is the other platform's interface or
        /// none has been created.
        /// </summary>
        public IVssBackupComponentsVista IVssBackupComponentsVista { get { return iVssBackupComponents as IVssBackupComponentsVista; } }
        public IVssBackupComponentsXP IVssBackupComponentsXP { get { return iVssBackupComponents as IVssBackupComponentsXP; } }
    }
}
