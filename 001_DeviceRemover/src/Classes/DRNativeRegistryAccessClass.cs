namespace DeviceRemover.Classes
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Management;
    using System.Management.Instrumentation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRStaticMethods;
    using static DeviceRemover.Globals.DRWin32API;

    ///<summary>
    ///Native Registry Access Class that provides complete wrappers around the undocumented Win32 Native Registry APIs.
    ///</summary>
    internal sealed class DRNativeRegistryAccessClass : IDisposable
    {
        //=================================
        //Public members
        //=================================
        public enum RegistryHive : byte
        {
            ///<summary>
            ///HKLM
            ///</summary>
            HKEY_LOCAL_MACHINE = 0x00,

            ///<summary>
            ///HKCU
            ///</summary>
            HKEY_USER = 0x01,

            ///<summary>
            ///HKU
            ///</summary>
            HKEY_USERS = 0x02
        }

        ///<summary>
        ///Property to hold extended Object Information.
        ///</summary>
        [Description("Property to hold extended Object Information."),
        Category("Extra Properties"),
        DefaultValue(""),
        Bindable(false),
        Browsable(true),
        ReadOnly(false),
        DesignOnly(false)]
        public object TagEx
        {
            get
            {
                return tagEx;
            }

            set
            {
                tagEx = value;
            }
        }

        //=================================
        //Private members
        //=================================
        private object tagEx;
        /// <summary>
        /// IntPtr.Zero means no key is open. Dispose flushes and closes only a non-zero handle.
        /// </summary>
        private IntPtr keyHandle;
        /// <summary>
        /// This is the hive root plus the relative name. For example, HKEY_LOCAL_MACHINE with
        /// "SYSTEM\Select" gives "\REGISTRY\MACHINE\SYSTEM\Select".
        /// </summary>
        private string keyNameFull;
        private string keyNameRelative;
        private DRWin32API.OBJECT_ATTRIBUTES objectAttributes;
        /// <summary>
        /// The exception object and ntstatus change only together, through SetStatusInformation, so
        /// both describe the same last call.
        /// </summary>
        private DRDataStructures.NTSTATUSException ntStatusException;
        private DRWin32API.NTSTATUS ntstatus;

        //=================================
        //Public methods and operators
        //=================================

        ///<summary>
        ///Constructor
        ///</summary>
        public DRNativeRegistryAccessClass()
            : base()
        {
            keyHandle = IntPtr.Zero;
            keyNameFull = String.Empty;
            keyNameRelative = String.Empty;
            // Starting at success means NtStatusException is never null, even before the first
            // call.
            ntstatus = NTSTATUS.STATUS_SUCCESS;
            ntStatusException = new DRDataStructures.NTSTATUSException(NTSTATUS.STATUS_SUCCESS);
        }

        ///<summary>
        ///Key Name relative to the hive root in use
        ///</summary>
        public string KeyNameRelative
        {
            get
            {
                return keyNameRelative;
            }
        }

        ///<summary>
        ///Key Name Absolute from Device\Registry\Machine or Device\Registry\User
        ///</summary>
        public string KeyNameFull
        {
            get
            {
                return keyNameFull;
            }
        }

        ///<summary>
        ///Expose the NTSTATUSException class object
        ///</summary>
        public DRDataStructures.NTSTATUSException NtStatusException
        {
            get { return ntStatusException; }
        }

        ///<summary>
        ///Class destructor to dispose objects
        ///</summary>
        public void Dispose()
        { 
            //Dispose object attributes
            objectAttributes.Dispose();

            //Close the registry 
            if (keyHandle != IntPtr.Zero)
            {
                //Dispose object attributes
                objectAttributes.Dispose();

                //Flush and close the key 
                NativeInterfaceAPI.NtFlushKey(keyHandle);
                // The close comes after the flush because the flush needs the handle still open.
                NativeInterfaceAPI.NtClose(keyHandle);
                keyHandle = IntPtr.Zero;
            }
        }

        ///<summary>
        ///Opens a specified KeyName relative to the provided target hive
        ///</summary>
        public bool OpenKey(RegistryHive TargetHive, string KeyName, RegistryKeyAccessMask DesiredKeyAccess)
        {
            //Work out the right hive prefix and return a full path.
            string hiveRoot = String.Empty;
            // Native calls take object-manager paths, not Win32 hive names. Each root ends in a
            // backslash so KeyName is appended as it is. HKEY_USER adds the current token's SID,
            // and an unknown hive falls back to the machine root.
            switch (TargetHive)
            {
                case RegistryHive.HKEY_LOCAL_MACHINE:
                    hiveRoot = @"\REGISTRY\MACHINE\";
                    break;
                case RegistryHive.HKEY_USERS:
                    hiveRoot = @"\REGISTRY\USER\";
                    break;
                case RegistryHive.HKEY_USER:
                    // On Windows Path.DirectorySeparatorChar is a backslash, which matches the
                    // registry separator.
                    hiveRoot = @"\REGISTRY\USER\" + DRStaticData.UserEnvironmentInformation.UserTokenSid.Value + Path.DirectorySeparatorChar;
                    break;
                default:
                    hiveRoot = @"\REGISTRY\MACHINE\";
                    break;
            }

            // The names are stored before the open, so KeyNameFull shows the attempted path even
            // when the open fails.
            keyNameRelative = KeyName;
            keyNameFull = hiveRoot + KeyName;

            // Any failure is funnelled into one catch that records ntstatus and returns false. If
            // the OBJECT_ATTRIBUTES constructor throws, ntstatus still holds the success set just
            // above.
            try
            {
                    //Initialize status information
                    SetStatusInformation(NTSTATUS.STATUS_SUCCESS);

                    //Update data in the object descriptor
                    objectAttributes = new DRWin32API.OBJECT_ATTRIBUTES(keyNameFull, DRWin32API.ObjectAttributeFlags.ZERO);

                    //Call NtOpenKey and save exception information
                    ntstatus = NativeInterfaceAPI.NtOpenKey(out this.keyHandle, DesiredKeyAccess, ref this.objectAttributes);

                    //Check the result and throw
                    if (ntstatus != NTSTATUS.STATUS_SUCCESS)
                    {
                        // The exception carries nothing and only routes control to the catch,
                        // which keeps the NtOpenKey status.
                        throw new Exception();
                    }

                    return true;
            }
            catch
            {
                //Initialize status information
                SetStatusInformation(ntstatus);

                //Object could not be opened
                return false;
            }
        }

        ///<summary>
        ///Flushes the contents of the open registry key to the registry hive on the disk 
        ///</summary>
        public bool FlushKey()
        {
            // The result is reported twice, as the return value and in NtStatusException.
            try
            {
                    //Initialize status information
                    SetStatusInformation(NTSTATUS.STATUS_SUCCESS);

                    //Call NtFlushKey and save exception information
                    ntstatus = NativeInterfaceAPI.NtFlushKey(this.keyHandle);

                    //Set status of operation
                    SetStatusInformation(ntstatus);

                    return (ntstatus == NTSTATUS.STATUS_SUCCESS);
            }
            catch
            {
                //Set status of operation
                SetStatusInformation(ntstatus);

                return false;
            }
        }

        ///<summary>
        ///Compresses the registry key that is in use 
        ///</summary>
        public bool CompressKey()
        {
            // This follows the same reporting rule as FlushKey: the status is reset first, then
            // the call's own status is stored.
            try
            {
                    //Initialize status information
                    SetStatusInformation(NTSTATUS.STATUS_SUCCESS);

                    //Call NtCompressKey and save exception information
                    ntstatus = NativeInterfaceAPI.NtCompressKey(this.keyHandle);

                    //Set status of operation
                    SetStatusInformation(ntstatus);

                    return (ntstatus == NTSTATUS.STATUS_SUCCESS);
            }
            catch
            {
                //Set status of operation
                SetStatusInformation(ntstatus);

                return false;
            }
        }

        ///<summary>
        ///Closes the specified key by freeing all pending memory allocations
        ///</summary>
        public void CloseKey()
        {
            // Because this is Dispose, closing a key also flushes it when the handle is non-zero.
            Dispose();
        }

        ///<summary>
        ///Queries a value and returns its value type and data buffer
        ///</summary>
        public bool QueryValueKey(string ValueName, out NativeKeyValueType KeyValueType, out byte[] DataBuffer)
        {
            // These are declared outside the try so the finally can free whatever was allocated,
            // whichever step fails.
            DRWin32API.UNICODE_STRING valueName = new DRWin32API.UNICODE_STRING();
            IntPtr ptrToData = IntPtr.Zero;
            uint dataBufferSize = 0;

            // This prepares the catch and finally handlers ahead of the try, so the native buffer
            // release is not left half run.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                    //Initialize status information
                    SetStatusInformation(NTSTATUS.STATUS_SUCCESS);

                    //Allocate buffer and call NtQueryValueKey
                    valueName = new DRWin32API.UNICODE_STRING(ValueName);

                    //Call once for size
                    this.ntstatus = NativeInterfaceAPI.NtQueryValueKey(this.keyHandle, ref valueName, KeyValueInformationClass.KeyValuePartialInformation,
                         ptrToData, dataBufferSize, out dataBufferSize);

                    //Alloc size
                    ptrToData = DeviceRemoverAPI.DRAllocHGlobal(dataBufferSize);

                    //Call again for data
                    this.ntstatus = NativeInterfaceAPI.NtQueryValueKey(this.keyHandle, ref valueName, KeyValueInformationClass.KeyValuePartialInformation,
                         ptrToData, dataBufferSize, out dataBufferSize);

                    //Check the result
                    if (ntstatus != NTSTATUS.STATUS_SUCCESS)
                    {
                        // The first, size-only call is not checked, because its status is expected
                        // to be a buffer-size one. Only the second call's status decides success.
                        throw new Exception();
                    }

                    //Marshal the returned data as a header
                    KEY_VALUE_PARTIAL_INFORMATION_HEADER keyHeader = RuntimeOperations.GenericMarshal<KEY_VALUE_PARTIAL_INFORMATION_HEADER>.PtrToStructure(ptrToData);

                    //Initialize details
                    KeyValueType = keyHeader.Type;

                    //Allocate the output buffer for the data length
                    DataBuffer = new byte[keyHeader.DataLength];

                    //Copy to output buffer
                    Marshal.Copy(new IntPtr(ptrToData.ToInt64() + Marshal.SizeOf(typeof(KEY_VALUE_PARTIAL_INFORMATION_HEADER))), DataBuffer, 0, (int)keyHeader.DataLength);

                    // The finally still frees the native buffer after this return. DataBuffer is a
                    // managed copy, so it stays valid.
                    return true;
            }
            catch
            {
                //Set status of operation
                SetStatusInformation(ntstatus);

                //Set output parameters
                KeyValueType = NativeKeyValueType.REG_NONE;
                // On any failure the type is REG_NONE and the buffer is null, so callers must test
                // the return value first.
                DataBuffer = null;

                return false;
            }
            finally
            {
                //Free any unmanaged structures
                if (valueName.Buffer != IntPtr.Zero)
                {
                    // This is freed only if the constructor inside the try got as far as
                    // allocating it.
                    valueName.Dispose();
                }

                if (ptrToData != IntPtr.Zero)
                {
                    DeviceRemoverAPI.DRFreeHGlobal(ptrToData);
                }
            }
        }

        //=================================
        //Private methods and operators
        //=================================

        ///<summary>
        ///Internal method to sets NtStatus variables
        ///</summary>
        private void SetStatusInformation(DRWin32API.NTSTATUS NtStatus)
        {
            // A new exception object is built each time, so a reference taken earlier keeps the
            // old status.
            ntstatus = NtStatus;
            ntStatusException = new DRDataStructures.NTSTATUSException(ntstatus);
        }
    }
}
