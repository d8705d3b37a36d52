using System;
using System.Runtime.InteropServices;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: COM interfaces (Windows Script Host shortcut, shell namespace,
    /// Volume Shadow Copy backup components) and the Volume Shadow Copy entry points.
    /// </summary>
    public static partial class DRWin32API
    {
        #region Windows Script Host

        /// <summary>
        /// A shell link of the Windows Script Host object model (IWshShortcut), called late bound
        /// through IDispatch.
        /// </summary>
        [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IWshShortcut
        {
            [DispId(1000)]
            string Arguments { get; set; }

            [DispId(1001)]
            string Description { get; set; }

            [DispId(1004)]
            string TargetPath { get; set; }

            [DispId(1007)]
            string WorkingDirectory { get; set; }

            [DispId(2001)]
            void Save();
        }

        #endregion

        #region Shell Namespace Interfaces

        /// <summary>
        /// A folder of the shell namespace (IShellFolder); its items are given by PIDLs relative to
        /// the folder.
        /// </summary>
        [ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellFolder
        {
            [PreserveSig]
            HRESULT ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, ref UInt32 pchEaten, out IntPtr ppidl, ref UInt32 pdwAttributes);

            [PreserveSig]
            HRESULT EnumObjects(IntPtr hwnd, SHCONTF grfFlags, out IEnumIDList ppenumIDList);

            [PreserveSig]
            HRESULT BindToObject(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface, IidParameterIndex = 2)] out object ppv);

            [PreserveSig]
            HRESULT BindToStorage(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, out IntPtr ppv);

            [PreserveSig]
            HRESULT CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);

            [PreserveSig]
            HRESULT CreateViewObject(IntPtr hwndOwner, [In] ref Guid riid, out IntPtr ppv);

            [PreserveSig]
            HRESULT GetAttributesOf(UInt32 cidl, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl, ref UInt32 rgfInOut);

            [PreserveSig]
            HRESULT GetUIObjectOf(IntPtr hwndOwner, UInt32 cidl, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl, [In] ref Guid riid,
                                  IntPtr rgfReserved, [MarshalAs(UnmanagedType.Interface, IidParameterIndex = 3)] out object ppv);

            /// <summary>The name of an item as a STRRET written to the buffer strRet points to (see StrRetToBuf).</summary>
            [PreserveSig]
            HRESULT GetDisplayNameOf(IntPtr pidl, SHGDN uFlags, IntPtr strRet);

            [PreserveSig]
            HRESULT SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName, SHGDN uFlags, out IntPtr ppidlOut);
        }

        /// <summary>
        /// The enumeration of the items of a shell folder (IEnumIDList); each PIDL is freed with CoTaskMemFree.
        /// </summary>
        [ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IEnumIDList
        {
            [PreserveSig]
            HRESULT Next(UInt32 celt, out IntPtr rgelt, out UInt32 pceltFetched);

            [PreserveSig]
            HRESULT Skip(UInt32 celt);

            [PreserveSig]
            HRESULT Reset();

            [PreserveSig]
            HRESULT Clone(out IEnumIDList ppenum);
        }

        /// <summary>
        /// The info tip (description) of a shell item (IQueryInfo).
        /// </summary>
        [ComImport, Guid("00021500-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IQueryInfo
        {
            [PreserveSig]
            HRESULT GetInfoTip(UInt32 dwFlags, [MarshalAs(UnmanagedType.LPWStr)] out string ppwszTip);

            [PreserveSig]
            HRESULT GetInfoFlags(out UInt32 pdwFlags);
        }

        #endregion

        #region Volume Shadow Copy Interfaces

        /// <summary>
        /// The asynchronous operation of a VSS call on Windows Server 2003 / Vista and later (IVssAsync).
        /// </summary>
        [ComImport, Guid("507C37B4-CF5B-4E95-B0AF-14EB9767467E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IVssAsyncVista
        {
            [PreserveSig]
            HRESULT Cancel();

            [PreserveSig]
            HRESULT Wait(IVssAsyncWait dwMilliseconds);

            [PreserveSig]
            HRESULT QueryStatus(out HRESULT pHrResult, IntPtr pReserved);
        }

        /// <summary>
        /// The asynchronous operation of a VSS call on Windows XP (IVssAsync; Wait has no time-out there).
        /// </summary>
        [ComImport, Guid("507C37B4-CF5B-4E95-B0AF-14EB9767467E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IVssAsyncXP
        {
            [PreserveSig]
            HRESULT Cancel();

            [PreserveSig]
            HRESULT Wait();

            [PreserveSig]
            HRESULT QueryStatus(out HRESULT pHrResult, IntPtr pReserved);
        }

        /// <summary>
        /// The VSS backup components of Windows Server 2003 / Vista and later (IVssBackupComponents,
        /// vsbackup.h). The methods the application does not call stand only for their vtable slot.
        /// </summary>
        [ComImport, Guid("665C1D5F-C218-414D-A05D-7FEF5F9D5C86"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IVssBackupComponentsVista
        {
            void GetWriterComponentsCount();
            void GetWriterComponents();

            [PreserveSig]
            HRESULT InitializeForBackup([MarshalAs(UnmanagedType.BStr)] string bstrXML);

            [PreserveSig]
            HRESULT SetBackupState([MarshalAs(UnmanagedType.U1)] bool bSelectComponents, [MarshalAs(UnmanagedType.U1)] bool bBackupBootableSystemState,
                                   VSS_BACKUP_TYPE backupType, [MarshalAs(UnmanagedType.U1)] bool bPartialFileSupport);

            void InitializeForRestore();
            void SetRestoreState();

            [PreserveSig]
            HRESULT GatherWriterMetadata([MarshalAs(UnmanagedType.Interface)] out IVssAsyncVista pAsync);

            void GetWriterMetadataCount();
            void GetWriterMetadata();
            void FreeWriterMetadata();
            void AddComponent();

            [PreserveSig]
            HRESULT PrepareForBackup([MarshalAs(UnmanagedType.Interface)] out IVssAsyncVista ppAsync);

            void AbortBackup();
            void GatherWriterStatus();
            void GetWriterStatusCount();
            void FreeWriterStatus();
            void GetWriterStatus();
            void SetBackupSucceeded();
            void SetBackupOptions();
            void SetSelectedForRestore();
            void SetRestoreOptions();
            void SetAdditionalRestores();
            void SetPreviousBackupStamp();
            void SaveAsXML();
            void BackupComplete();
            void AddAlternativeLocationMapping();
            void AddRestoreSubcomponent();
            void SetFileRestoreStatus();
            void AddNewTarget();
            void SetRangesFilePath();
            void PreRestore();
            void PostRestore();
            void SetContext();

            [PreserveSig]
            HRESULT StartSnapshotSet(out Guid pSnapshotSetId);

            [PreserveSig]
            HRESULT AddToSnapshotSet([MarshalAs(UnmanagedType.LPWStr)] string pwszVolumeName, Guid ProviderId, out Guid pidSnapshot);

            [PreserveSig]
            HRESULT DoSnapshotSet([MarshalAs(UnmanagedType.Interface)] out IVssAsyncVista ppAsync);

            [PreserveSig]
            HRESULT DeleteSnapshots(Guid SourceObjectId, VSS_OBJECT_TYPE eSourceObjectType, [MarshalAs(UnmanagedType.Bool)] bool bForceDelete,
                                    out Int64 plDeletedSnapshots, out Guid pNondeletedSnapshotID);

            void ImportSnapshots();
            void BreakSnapshotSet();

            [PreserveSig]
            HRESULT GetSnapshotProperties(Guid SnapshotId, IntPtr pProp);
        }

        /// <summary>
        /// The VSS backup components of Windows XP. The XP object has its own vtable layout, so it
        /// is reached through a wrapper that holds the raw interface pointer
        /// (ComponentInterfacePointer) and is released with Release.
        /// </summary>
        public interface IVssBackupComponentsXP
        {
            /// <summary>The raw IVssBackupComponents interface pointer of the wrapped object.</summary>
            IntPtr ComponentInterfacePointer { get; }

            /// <summary>Releases the wrapped object.</summary>
            void Release();

            HRESULT InitializeForBackup(string bstrXML);
            HRESULT SetBackupState(bool bSelectComponents, bool bBackupBootableSystemState, VSS_BACKUP_TYPE backupType, bool bPartialFileSupport);
            HRESULT GatherWriterMetadata(out IVssAsyncXP pAsync);
            HRESULT PrepareForBackup(out IVssAsyncXP ppAsync);
            HRESULT StartSnapshotSet(out Guid pSnapshotSetId);
            HRESULT AddToSnapshotSet(string pwszVolumeName, Guid ProviderId, out Guid pidSnapshot);
            HRESULT DoSnapshotSet(out IVssAsyncXP ppAsync);
            HRESULT DeleteSnapshots(Guid SourceObjectId, VSS_OBJECT_TYPE eSourceObjectType, bool bForceDelete, out Int64 plDeletedSnapshots, out Guid pNondeletedSnapshotID);
            HRESULT GetSnapshotProperties(Guid SnapshotId, IntPtr pProp);
        }

        /// <summary>
        /// IVssBackupComponents in the Windows XP vtable layout (vsbackup.h of XP: no AddNewTarget /
        /// SetRangesFilePath, RemountReadWrite after ImportSnapshots).
        /// </summary>
        [ComImport, Guid("665C1D5F-C218-414D-A05D-7FEF5F9D5C86"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IVssBackupComponentsXPVtable
        {
            void GetWriterComponentsCount();
            void GetWriterComponents();

            [PreserveSig]
            HRESULT InitializeForBackup([MarshalAs(UnmanagedType.BStr)] string bstrXML);

            [PreserveSig]
            HRESULT SetBackupState([MarshalAs(UnmanagedType.U1)] bool bSelectComponents, [MarshalAs(UnmanagedType.U1)] bool bBackupBootableSystemState,
                                   VSS_BACKUP_TYPE backupType, [MarshalAs(UnmanagedType.U1)] bool bPartialFileSupport);

            void InitializeForRestore();
            void SetRestoreState();

            [PreserveSig]
            HRESULT GatherWriterMetadata([MarshalAs(UnmanagedType.Interface)] out IVssAsyncXP pAsync);

            void GetWriterMetadataCount();
            void GetWriterMetadata();
            void FreeWriterMetadata();
            void AddComponent();

            [PreserveSig]
            HRESULT PrepareForBackup([MarshalAs(UnmanagedType.Interface)] out IVssAsyncXP ppAsync);

            void AbortBackup();
            void GatherWriterStatus();
            void GetWriterStatusCount();
            void FreeWriterStatus();
            void GetWriterStatus();
            void SetBackupSucceeded();
            void SetBackupOptions();
            void SetSelectedForRestore();
            void SetRestoreOptions();
            void SetAdditionalRestores();
            void SetPreviousBackupStamp();
            void SaveAsXML();
            void BackupComplete();
            void AddAlternativeLocationMapping();
            void AddRestoreSubcomponent();
            void SetFileRestoreStatus();
            void PreRestore();
            void PostRestore();
            void SetContext();

            [PreserveSig]
            HRESULT StartSnapshotSet(out Guid pSnapshotSetId);

            [PreserveSig]
            HRESULT AddToSnapshotSet([MarshalAs(UnmanagedType.LPWStr)] string pwszVolumeName, Guid ProviderId, out Guid pidSnapshot);

            [PreserveSig]
            HRESULT DoSnapshotSet([MarshalAs(UnmanagedType.Interface)] out IVssAsyncXP ppAsync);

            [PreserveSig]
            HRESULT DeleteSnapshots(Guid SourceObjectId, VSS_OBJECT_TYPE eSourceObjectType, [MarshalAs(UnmanagedType.Bool)] bool bForceDelete,
                                    out Int64 plDeletedSnapshots, out Guid pNondeletedSnapshotID);

            void ImportSnapshots();
            void RemountReadWrite();
            void BreakSnapshotSet();

            [PreserveSig]
            HRESULT GetSnapshotProperties(Guid SnapshotId, IntPtr pProp);
        }

        /// <summary>
        /// The wrapper of the Windows XP backup components object (see IVssBackupComponentsXP).
        /// </summary>
        private sealed class VssBackupComponentsXP : IVssBackupComponentsXP
        {
            private IntPtr componentInterfacePointer;
            private IVssBackupComponentsXPVtable components;

            internal VssBackupComponentsXP(IntPtr backupComponentsPointer)
            {
                componentInterfacePointer = backupComponentsPointer;
                components = (IVssBackupComponentsXPVtable)Marshal.GetTypedObjectForIUnknown(backupComponentsPointer, typeof(IVssBackupComponentsXPVtable));
            }

            public IntPtr ComponentInterfacePointer { get { return componentInterfacePointer; } }

            public void Release()
            {
                if (components != null)
                {
                    Marshal.FinalReleaseComObject(components);
                    components = null;
                }
                if (componentInterfacePointer != IntPtr.Zero)
                {
                    Marshal.Release(componentInterfacePointer);
                    componentInterfacePointer = IntPtr.Zero;
                }
            }

            public HRESULT InitializeForBackup(string bstrXML) { return components.InitializeForBackup(bstrXML); }
            public HRESULT SetBackupState(bool bSelectComponents, bool bBackupBootableSystemState, VSS_BACKUP_TYPE backupType, bool bPartialFileSupport) { return components.SetBackupState(bSelectComponents, bBackupBootableSystemState, backupType, bPartialFileSupport); }
            public HRESULT GatherWriterMetadata(out IVssAsyncXP pAsync) { return components.GatherWriterMetadata(out pAsync); }
            public HRESULT PrepareForBackup(out IVssAsyncXP ppAsync) { return components.PrepareForBackup(out ppAsync); }
            public HRESULT StartSnapshotSet(out Guid pSnapshotSetId) { return components.StartSnapshotSet(out pSnapshotSetId); }
            public HRESULT AddToSnapshotSet(string pwszVolumeName, Guid ProviderId, out Guid pidSnapshot) { return components.AddToSnapshotSet(pwszVolumeName, ProviderId, out pidSnapshot); }
            public HRESULT DoSnapshotSet(out IVssAsyncXP ppAsync) { return components.DoSnapshotSet(out ppAsync); }
            public HRESULT DeleteSnapshots(Guid SourceObjectId, VSS_OBJECT_TYPE eSourceObjectType, bool bForceDelete, out Int64 plDeletedSnapshots, out Guid pNondeletedSnapshotID) { return components.DeleteSnapshots(SourceObjectId, eSourceObjectType, bForceDelete, out plDeletedSnapshots, out pNondeletedSnapshotID); }
            public HRESULT GetSnapshotProperties(Guid SnapshotId, IntPtr pProp) { return components.GetSnapshotProperties(SnapshotId, pProp); }
        }

        #endregion

        #region VSSVolumeShadowCopyAPI

        /// <summary>
        /// The entry points of vssapi.dll. They are exported under a decorated C++ name on
        /// Windows XP / Server 2003 and as ...Internal from Vista on, so they are bound at run time.
        /// </summary>
        public static partial class VSSVolumeShadowCopyAPI
        {
            [UnmanagedFunctionPointer(CallingConvention.Winapi)]
            private delegate HRESULT CreateVssBackupComponentsDelegate(out IntPtr ppBackup);

            [UnmanagedFunctionPointer(CallingConvention.Winapi)]
            private delegate void VssFreeSnapshotPropertiesDelegate(IntPtr pProp);

            private static bool IsPreVistaSystem
            {
                get { return !DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper; }
            }

            private static Delegate GetVssApiFunction(string vistaName, string xpName32, string xpName64, Type delegateType)
            {
                IntPtr hVssApi = Kernel32API.GetModuleHandle("vssapi.dll");
                if (hVssApi == IntPtr.Zero)
                    hVssApi = Kernel32API.LoadLibrarySafe("vssapi.dll");
                if (hVssApi == IntPtr.Zero)
                    throw new System.ComponentModel.Win32Exception();

                string procName = IsPreVistaSystem ? (IntPtr.Size == 8 ? xpName64 : xpName32) : vistaName;
                IntPtr procAddress = Kernel32API.GetProcAddress(hVssApi, procName);
                if (procAddress == IntPtr.Zero)
                    throw new System.ComponentModel.Win32Exception();

                return Marshal.GetDelegateForFunctionPointer(procAddress, delegateType);
            }

            /// <summary>
            /// Creates the VSS backup components object (CreateVssBackupComponents). On Windows XP
            /// the result is an IVssBackupComponentsXP, on later systems a COM object that
            /// implements IVssBackupComponentsVista. vssapi.dll stays loaded for the object's life.
            /// </summary>
            /// <param name="backupComponents">Receives the backup components object, or null on failure.</param>
            /// <returns>The HRESULT of the creation.</returns>
            public static HRESULT CreateVssBackupComponentsPlatformSafe(out object backupComponents)
            {
                backupComponents = null;

                CreateVssBackupComponentsDelegate createVssBackupComponents = (CreateVssBackupComponentsDelegate)GetVssApiFunction(
                    "CreateVssBackupComponentsInternal",
                    "?CreateVssBackupComponents@@YGJPAPAVIVssBackupComponents@@@Z",
                    "?CreateVssBackupComponents@@YAJPEAPEAVIVssBackupComponents@@@Z",
                    typeof(CreateVssBackupComponentsDelegate));

                IntPtr backupComponentsPointer = IntPtr.Zero;
                HRESULT result = createVssBackupComponents(out backupComponentsPointer);
                if (result != HRESULT.S_OK || backupComponentsPointer == IntPtr.Zero)
                    return result;

                if (IsPreVistaSystem)
                {
                    backupComponents = new VssBackupComponentsXP(backupComponentsPointer);
                }
                else
                {
                    backupComponents = Marshal.GetObjectForIUnknown(backupComponentsPointer);
                    Marshal.Release(backupComponentsPointer);
                }
                return result;
            }

            /// <summary>
            /// Frees the strings of a VSS_SNAPSHOT_PROP filled by GetSnapshotProperties (VssFreeSnapshotProperties).
            /// </summary>
            /// <param name="pProp">The address of the VSS_SNAPSHOT_PROP.</param>
            public static void VssFreeSnapshotPropertiesPlatformSafePtr(IntPtr pProp)
            {
                VssFreeSnapshotPropertiesDelegate vssFreeSnapshotProperties = (VssFreeSnapshotPropertiesDelegate)GetVssApiFunction(
                    "VssFreeSnapshotPropertiesInternal",
                    "?VssFreeSnapshotProperties@@YGXPAU_VSS_SNAPSHOT_PROP@@@Z",
                    "?VssFreeSnapshotProperties@@YAXPEAU_VSS_SNAPSHOT_PROP@@@Z",
                    typeof(VssFreeSnapshotPropertiesDelegate));

                vssFreeSnapshotProperties(pProp);
            }
        }

        #endregion
    }
}
