using System;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: enumerations of Windows SDK values.
    /// Names that follow the Windows SDK carry the SDK values; names only this program uses
    /// (marked "application value") carry the values its code expects.
    /// </summary>
    public static partial class DRWin32API
    {
        #region Security / Access Masks

        /// <summary>Generic access rights (winnt.h).</summary>
        [Flags]
        public enum ACCESS_MASK : uint
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000
        }

        /// <summary>Access rights for registry keys opened through the native API (NtOpenKey).</summary>
        [Flags]
        public enum RegistryKeyAccessMask : uint
        {
            KEY_QUERY_VALUE = 0x0001,
            KEY_SET_VALUE = 0x0002,
            KEY_CREATE_SUB_KEY = 0x0004,
            KEY_ENUMERATE_SUB_KEYS = 0x0008,
            KEY_NOTIFY = 0x0010,
            KEY_READ = 0x20019,
            KEY_WRITE = 0x20006,
            KEY_ALL_ACCESS = 0xF003F,
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_ALL = 0x10000000
        }

        /// <summary>Process access rights (winnt.h PROCESS_*).</summary>
        [Flags]
        public enum ProcessAccessFlags : uint
        {
            Terminate = 0x0001,
            CreateThread = 0x0002,
            VMOperation = 0x0008,
            VMRead = 0x0010,
            VMWrite = 0x0020,
            DupHandle = 0x0040,
            SetInformation = 0x0200,
            QueryInformation = 0x0400,
            SuspendResume = 0x0800,
            QueryLimitedInformation = 0x1000,
            Synchronize = 0x00100000,
            All = 0x001F0FFF
        }

        /// <summary>Thread access rights (winnt.h THREAD_*).</summary>
        [Flags]
        public enum ThreadAccess : uint
        {
            TERMINATE = 0x0001,
            SUSPEND_RESUME = 0x0002,
            GET_CONTEXT = 0x0008,
            SET_CONTEXT = 0x0010,
            SET_INFORMATION = 0x0020,
            QUERY_INFORMATION = 0x0040
        }

        #endregion

        #region Status / Error Codes

        /// <summary>NTSTATUS value as returned by RtlQueryElevationFlags.</summary>
        public enum ApplicationNTStatus : uint
        {
            STATUS_SUCCESS = 0x00000000,
            STATUS_UNSUCCESSFUL = 0xC0000001,
            STATUS_NOT_IMPLEMENTED = 0xC0000002,
            STATUS_INVALID_PARAMETER = 0xC000000D
        }

        /// <summary>NTSTATUS codes (ntstatus.h).</summary>
        public enum NTSTATUS : uint
        {
            STATUS_SUCCESS = 0x00000000,
            STATUS_PENDING = 0x00000103,
            STATUS_BUFFER_OVERFLOW = 0x80000005,
            STATUS_NO_MORE_ENTRIES = 0x8000001A,
            STATUS_UNSUCCESSFUL = 0xC0000001,
            STATUS_NOT_IMPLEMENTED = 0xC0000002,
            STATUS_INVALID_INFO_CLASS = 0xC0000003,
            STATUS_INFO_LENGTH_MISMATCH = 0xC0000004,
            STATUS_ACCESS_VIOLATION = 0xC0000005,
            STATUS_INVALID_HANDLE = 0xC0000008,
            STATUS_INVALID_PARAMETER = 0xC000000D,
            STATUS_NO_SUCH_DEVICE = 0xC000000E,
            STATUS_NO_SUCH_FILE = 0xC000000F,
            STATUS_INVALID_DEVICE_REQUEST = 0xC0000010,
            STATUS_ACCESS_DENIED = 0xC0000022,
            STATUS_BUFFER_TOO_SMALL = 0xC0000023,
            STATUS_OBJECT_NAME_INVALID = 0xC0000033,
            STATUS_OBJECT_NAME_NOT_FOUND = 0xC0000034,
            STATUS_OBJECT_NAME_COLLISION = 0xC0000035,
            STATUS_OBJECT_PATH_NOT_FOUND = 0xC000003A,
            STATUS_PRIVILEGE_NOT_HELD = 0xC0000061,
            STATUS_INSUFFICIENT_RESOURCES = 0xC000009A,
            STATUS_NOT_SUPPORTED = 0xC00000BB,
            STATUS_IMAGE_ALREADY_LOADED = 0xC000010E,
            STATUS_NOT_FOUND = 0xC0000225
        }

        /// <summary>COM HRESULT values.</summary>
        public enum HRESULT : uint
        {
            S_OK = 0x00000000,
            S_FALSE = 0x00000001,
            E_NOTIMPL = 0x80004001,
            E_NOINTERFACE = 0x80004002,
            E_POINTER = 0x80004003,
            E_ABORT = 0x80004004,
            E_FAIL = 0x80004005,
            E_UNEXPECTED = 0x8000FFFF,
            E_ACCESSDENIED = 0x80070005,
            E_OUTOFMEMORY = 0x8007000E,
            E_INVALIDARG = 0x80070057
        }

        /// <summary>Win32 error codes (winerror.h) used as typed values.</summary>
        public enum Win32ErrorCode : int
        {
            ERROR_SUCCESS = 0,
            ERROR_FILE_NOT_FOUND = 2,
            ERROR_ACCESS_DENIED = 5,
            ERROR_INVALID_HANDLE = 6,
            ERROR_INVALID_DATA = 13,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_NO_MORE_ITEMS = 259
        }

        /// <summary>Errors specific to the setup API (setupapi.h, APPLICATION_ERROR_MASK|ERROR_SEVERITY_ERROR|n).</summary>
        public enum SetupApiErrorCodes : uint
        {
            ERROR_EXPECTED_SECTION_NAME = 0xE0000000,
            ERROR_BAD_SECTION_NAME_LINE = 0xE0000001,
            ERROR_SECTION_NAME_TOO_LONG = 0xE0000002,
            ERROR_GENERAL_SYNTAX = 0xE0000003,
            ERROR_WRONG_INF_STYLE = 0xE0000100,
            ERROR_SECTION_NOT_FOUND = 0xE0000101,
            ERROR_LINE_NOT_FOUND = 0xE0000102,
            ERROR_NO_BACKUP = 0xE0000103,
            ERROR_NO_ASSOCIATED_CLASS = 0xE0000200,
            ERROR_CLASS_MISMATCH = 0xE0000201,
            ERROR_DUPLICATE_FOUND = 0xE0000202,
            ERROR_NO_DRIVER_SELECTED = 0xE0000203,
            ERROR_KEY_DOES_NOT_EXIST = 0xE0000204,
            ERROR_INVALID_DEVINST_NAME = 0xE0000205,
            ERROR_INVALID_CLASS = 0xE0000206,
            ERROR_DEVINST_ALREADY_EXISTS = 0xE0000207,
            ERROR_DEVINFO_NOT_REGISTERED = 0xE0000208,
            ERROR_INVALID_REG_PROPERTY = 0xE0000209,
            ERROR_NO_INF = 0xE000020A,
            ERROR_NO_SUCH_DEVINST = 0xE000020B,
            ERROR_CANT_LOAD_CLASS_ICON = 0xE000020C,
            ERROR_INVALID_CLASS_INSTALLER = 0xE000020D,
            ERROR_DI_DO_DEFAULT = 0xE000020E,
            ERROR_DI_NOFILECOPY = 0xE000020F,
            ERROR_INVALID_HWPROFILE = 0xE0000210,
            ERROR_NO_DEVICE_SELECTED = 0xE0000211,
            ERROR_DEVINFO_LIST_LOCKED = 0xE0000212,
            ERROR_DEVINFO_DATA_LOCKED = 0xE0000213,
            ERROR_DI_BAD_PATH = 0xE0000214,
            ERROR_NO_CLASSINSTALL_PARAMS = 0xE0000215,
            ERROR_FILEQUEUE_LOCKED = 0xE0000216,
            ERROR_BAD_SERVICE_INSTALLSECT = 0xE0000217,
            ERROR_NO_CLASS_DRIVER_LIST = 0xE0000218,
            ERROR_NO_ASSOCIATED_SERVICE = 0xE0000219,
            ERROR_NO_DEFAULT_DEVICE_INTERFACE = 0xE000021A,
            ERROR_DEVICE_INTERFACE_ACTIVE = 0xE000021B,
            ERROR_DEVICE_INTERFACE_REMOVED = 0xE000021C,
            ERROR_BAD_INTERFACE_INSTALLSECT = 0xE000021D,
            ERROR_NO_SUCH_INTERFACE_CLASS = 0xE000021E,
            ERROR_INVALID_REFERENCE_STRING = 0xE000021F,
            ERROR_INVALID_MACHINENAME = 0xE0000220,
            ERROR_REMOTE_COMM_FAILURE = 0xE0000221,
            ERROR_MACHINE_UNAVAILABLE = 0xE0000222,
            ERROR_NO_CONFIGMGR_SERVICES = 0xE0000223,
            ERROR_INVALID_PROPPAGE_PROVIDER = 0xE0000224,
            ERROR_NO_SUCH_DEVICE_INTERFACE = 0xE0000225,
            ERROR_DI_POSTPROCESSING_REQUIRED = 0xE0000226,
            ERROR_INVALID_COINSTALLER = 0xE0000227,
            ERROR_NO_COMPAT_DRIVERS = 0xE0000228,
            ERROR_NO_DEVICE_ICON = 0xE0000229,
            ERROR_INVALID_INF_LOGCONFIG = 0xE000022A,
            ERROR_DI_DONT_INSTALL = 0xE000022B,
            ERROR_INVALID_FILTER_DRIVER = 0xE000022C,
            ERROR_NON_WINDOWS_NT_DRIVER = 0xE000022D,
            ERROR_NON_WINDOWS_DRIVER = 0xE000022E,
            ERROR_NO_CATALOG_FOR_OEM_INF = 0xE000022F,
            ERROR_DEVINSTALL_QUEUE_NONNATIVE = 0xE0000230,
            ERROR_NOT_DISABLEABLE = 0xE0000231,
            ERROR_CANT_REMOVE_DEVINST = 0xE0000232,
            ERROR_INVALID_TARGET = 0xE0000233,
            ERROR_DRIVER_NONNATIVE = 0xE0000234,
            ERROR_IN_WOW64 = 0xE0000235,
            ERROR_SET_SYSTEM_RESTORE_POINT = 0xE0000236,
            ERROR_SCE_DISABLED = 0xE0000238,
            ERROR_UNKNOWN_EXCEPTION = 0xE0000239,
            ERROR_PNP_REGISTRY_ERROR = 0xE000023A,
            ERROR_REMOTE_REQUEST_UNSUPPORTED = 0xE000023B,
            ERROR_NOT_AN_INSTALLED_OEM_INF = 0xE000023C,
            ERROR_INF_IN_USE_BY_DEVICES = 0xE000023D,
            ERROR_DI_FUNCTION_OBSOLETE = 0xE000023E,
            ERROR_NO_AUTHENTICODE_CATALOG = 0xE000023F,
            ERROR_AUTHENTICODE_DISALLOWED = 0xE0000240,
            ERROR_AUTHENTICODE_TRUSTED_PUBLISHER = 0xE0000241,
            ERROR_AUTHENTICODE_TRUST_NOT_ESTABLISHED = 0xE0000242,
            ERROR_AUTHENTICODE_PUBLISHER_NOT_TRUSTED = 0xE0000243,
            ERROR_SIGNATURE_OSATTRIBUTE_MISMATCH = 0xE0000244,
            ERROR_ONLY_VALIDATE_VIA_AUTHENTICODE = 0xE0000245,
            ERROR_DEVICE_INSTALLER_NOT_READY = 0xE0000246,
            ERROR_DRIVER_STORE_ADD_FAILED = 0xE0000247,
            ERROR_DEVICE_INSTALL_BLOCKED = 0xE0000248,
            ERROR_DRIVER_INSTALL_BLOCKED = 0xE0000249,
            ERROR_WRONG_INF_TYPE = 0xE000024A,
            ERROR_FILE_HASH_NOT_IN_CATALOG = 0xE000024B,
            ERROR_DRIVER_STORE_DELETE_FAILED = 0xE000024C,
            ERROR_UNRECOVERABLE_STACK_OVERFLOW = 0xE0000300,
            ERROR_NO_DEFAULT_INTERFACE_DEVICE = ERROR_NO_DEFAULT_DEVICE_INTERFACE,
            ERROR_INTERFACE_DEVICE_ACTIVE = ERROR_DEVICE_INTERFACE_ACTIVE,
            ERROR_INTERFACE_DEVICE_REMOVED = ERROR_DEVICE_INTERFACE_REMOVED,
            ERROR_NO_SUCH_INTERFACE_DEVICE = ERROR_NO_SUCH_DEVICE_INTERFACE
        }

        /// <summary>Result of the DIFx / setup API operations (DIFxAPI returns Win32 error codes).</summary>
        public enum DIFxAPIAndSetupAPIOperationResults : uint
        {
            /// <summary>Application value: the operation has succeeded (ERROR_SUCCESS).</summary>
            ERROR_SEVERITY_SUCCESS = 0x00000000,
            ERROR_NO_SUCH_DEVINST = 0xE000020B,
            ERROR_NO_DEVICE_ID = 0xE0000209,
            ERROR_DRIVER_PACKAGE_NOT_IN_STORE = 0xE0000302,
            ERROR_DRIVER_STORE_ADD_FAILED = 0xE0000247,
            ERROR_IN_WOW64 = 0xE0000235,
            ERROR_UNSUPPORTED_TYPE = 0x0000065E
        }

        /// <summary>Result of setupapi!VerifyCatalogFile (a Win32 / NTSTATUS style code).</summary>
        public enum VerifyCatalogFileResult : uint
        {
            ERROR_SUCCESS = 0x00000000,
            ERROR_FILE_NOT_FOUND = 0x00000002,
            ERROR_INVALID_DATA = 0x0000000D,
            TRUST_E_NOSIGNATURE = 0x800B0100,
            TRUST_E_BAD_DIGEST = 0x80096010,
            CERT_E_UNTRUSTEDROOT = 0x800B0109,
            TRUST_E_SUBJECT_NOT_TRUSTED = 0x800B0004
        }

        /// <summary>Status codes of the network management functions (lmerr.h).</summary>
        public enum NET_API_STATUS : uint
        {
            NERR_Success = 0,
            ERROR_ACCESS_DENIED = 5,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_BAD_NETPATH = 53,
            ERROR_NETWORK_BUSY = 54,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_INVALID_LEVEL = 124,
            ERROR_MORE_DATA = 234,
            ERROR_NO_BROWSER_SERVERS_FOUND = 6118,
            ERROR_EXTENDED_ERROR = 1208,
            NERR_InvalidComputer = 2351,
            NERR_ServerNotStarted = 2114,
            NERR_BrowserNotStarted = 2139
        }

        /// <summary>Status codes of NetGetJoinInformation.</summary>
        public enum NetAPI_StatusCodes : uint
        {
            NERR_Success = 0,
            ERROR_ACCESS_DENIED = 5,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_NOT_SUPPORTED = 50,
            RPC_S_SERVER_UNAVAILABLE = 1722
        }

        /// <summary>Error codes of the WNet (mpr.dll) functions.</summary>
        public enum WNetErrorCodes : uint
        {
            NO_ERROR = 0,
            ERROR_ACCESS_DENIED = 5,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_NOT_SUPPORTED = 50,
            ERROR_BAD_NETPATH = 53,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_INVALID_LEVEL = 124,
            ERROR_MORE_DATA = 234,
            ERROR_NO_MORE_ITEMS = 259,
            ERROR_INVALID_ADDRESS = 487,
            ERROR_BAD_DEVICE = 1200,
            ERROR_CONNECTION_UNAVAIL = 1201,
            ERROR_BAD_PROVIDER = 1204,
            ERROR_CANNOT_OPEN_PROFILE = 1205,
            ERROR_BAD_PROFILE = 1206,
            ERROR_NOT_CONTAINER = 1207,
            ERROR_EXTENDED_ERROR = 1208,
            ERROR_NO_NETWORK = 1222,
            ERROR_CANCELLED = 1223,
            ERROR_NOT_CONNECTED = 2250,
            ERROR_INVALID_HANDLE = 6,
            /// <summary>Application value: initial value before a WNet call has returned.</summary>
            NO_ERROR_INITIAL_VALUE = 0xFFFFFFFF
        }

        /// <summary>Error codes of SHFileOperation (0 = success).</summary>
        public enum SHFileOperationErrorCodes : int
        {
            /// <summary>Application value: the operation has succeeded.</summary>
            NO_ERRORS = 0,
            DE_SAMEFILE = 0x71,
            DE_MANYSRC1DEST = 0x72,
            DE_DIFFDIR = 0x73,
            DE_ROOTDIR = 0x74,
            DE_OPCANCELLED = 0x75,
            DE_DESTSUBTREE = 0x76,
            DE_ACCESSDENIEDSRC = 0x78,
            DE_PATHTOODEEP = 0x79,
            DE_MANYDEST = 0x7A,
            DE_INVALIDFILES = 0x7C,
            DE_DESTSAMETREE = 0x7D,
            DE_FLDDESTISFILE = 0x7E,
            DE_FILEDESTISFLD = 0x80,
            DE_FILENAMETOOLONG = 0x81,
            DE_DEST_IS_CDROM = 0x82,
            DE_DEST_IS_DVD = 0x83,
            DE_DEST_IS_CDRECORD = 0x84,
            DE_FILE_TOO_LARGE = 0x85,
            DE_SRC_IS_CDROM = 0x86,
            DE_SRC_IS_DVD = 0x87,
            DE_SRC_IS_CDRECORD = 0x88,
            DE_ERROR_MAX = 0xB7,
            DE_UNKNOWN_ERROR = 0x402,
            ERRORONDEST = 0x10000,
            DE_DESTROOTDIR = 0x10074
        }

        /// <summary>Status of the system restore functions (nStatus of STATEMGRSTATUS).</summary>
        public enum RestorePointErrors : uint
        {
            ERROR_SUCCESS = 0,
            ERROR_INVALID_DATA = 13,
            ERROR_INTERNAL_ERROR = 1359,
            ERROR_TIMEOUT = 1460,
            ERROR_BAD_ENVIRONMENT = 10,
            ERROR_SERVICE_DISABLED = 1058
        }

        #endregion

        #region Configuration Manager / Setup API

        /// <summary>CONFIGRET values of the configuration manager (cfgmgr32.h CR_*).</summary>
        public enum ConfigurationManagerStatusCodes : uint
        {
            CR_SUCCESS = 0x00000000,
            CR_DEFAULT = 0x00000001,
            CR_OUT_OF_MEMORY = 0x00000002,
            CR_INVALID_POINTER = 0x00000003,
            CR_INVALID_FLAG = 0x00000004,
            CR_INVALID_DEVNODE = 0x00000005,
            CR_INVALID_DEVINST = CR_INVALID_DEVNODE,
            CR_INVALID_RES_DES = 0x00000006,
            CR_INVALID_LOG_CONF = 0x00000007,
            CR_INVALID_ARBITRATOR = 0x00000008,
            CR_INVALID_NODELIST = 0x00000009,
            CR_DEVNODE_HAS_REQS = 0x0000000A,
            CR_DEVINST_HAS_REQS = CR_DEVNODE_HAS_REQS,
            CR_INVALID_RESOURCEID = 0x0000000B,
            CR_DLVXD_NOT_FOUND = 0x0000000C,
            CR_NO_SUCH_DEVNODE = 0x0000000D,
            CR_NO_SUCH_DEVINST = CR_NO_SUCH_DEVNODE,
            CR_NO_MORE_LOG_CONF = 0x0000000E,
            CR_NO_MORE_RES_DES = 0x0000000F,
            CR_ALREADY_SUCH_DEVNODE = 0x00000010,
            CR_ALREADY_SUCH_DEVINST = CR_ALREADY_SUCH_DEVNODE,
            CR_INVALID_RANGE_LIST = 0x00000011,
            CR_INVALID_RANGE = 0x00000012,
            CR_FAILURE = 0x00000013,
            CR_NO_SUCH_LOGICAL_DEV = 0x00000014,
            CR_CREATE_BLOCKED = 0x00000015,
            CR_NOT_SYSTEM_VM = 0x00000016,
            CR_REMOVE_VETOED = 0x00000017,
            CR_APM_VETOED = 0x00000018,
            CR_INVALID_LOAD_TYPE = 0x00000019,
            CR_BUFFER_SMALL = 0x0000001A,
            CR_NO_ARBITRATOR = 0x0000001B,
            CR_NO_REGISTRY_HANDLE = 0x0000001C,
            CR_REGISTRY_ERROR = 0x0000001D,
            CR_INVALID_DEVICE_ID = 0x0000001E,
            CR_INVALID_DATA = 0x0000001F,
            CR_INVALID_API = 0x00000020,
            CR_DEVLOADER_NOT_READY = 0x00000021,
            CR_NEED_RESTART = 0x00000022,
            CR_NO_MORE_HW_PROFILES = 0x00000023,
            CR_DEVICE_NOT_THERE = 0x00000024,
            CR_NO_SUCH_VALUE = 0x00000025,
            CR_WRONG_TYPE = 0x00000026,
            CR_INVALID_PRIORITY = 0x00000027,
            CR_NOT_DISABLEABLE = 0x00000028,
            CR_FREE_RESOURCES = 0x00000029,
            CR_QUERY_VETOED = 0x0000002A,
            CR_CANT_SHARE_IRQ = 0x0000002B,
            CR_NO_DEPENDENT = 0x0000002C,
            CR_SAME_RESOURCES = 0x0000002D,
            CR_NO_SUCH_REGISTRY_KEY = 0x0000002E,
            CR_INVALID_MACHINENAME = 0x0000002F,
            CR_REMOTE_COMM_FAILURE = 0x00000030,
            CR_MACHINE_UNAVAILABLE = 0x00000031,
            CR_NO_CM_SERVICES = 0x00000032,
            CR_ACCESS_DENIED = 0x00000033,
            CR_CALL_NOT_IMPLEMENTED = 0x00000034,
            CR_INVALID_PROPERTY = 0x00000035,
            CR_DEVICE_INTERFACE_ACTIVE = 0x00000036,
            CR_NO_SUCH_DEVICE_INTERFACE = 0x00000037,
            CR_INVALID_REFERENCE_STRING = 0x00000038,
            CR_INVALID_CONFLICT_LIST = 0x00000039,
            CR_INVALID_INDEX = 0x0000003A,
            CR_INVALID_STRUCTURE_SIZE = 0x0000003B
        }

        /// <summary>Device node problem codes (cfg.h CM_PROB_*).</summary>
        public enum DeviceInstanceProblems : uint
        {
            CM_PROB_NONE = 0x00000000,
            /// <summary>Application value: the device node has no problem (= CM_PROB_NONE).</summary>
            CM_PROB_SUCCESS = 0x00000000,
            CM_PROB_NOT_CONFIGURED = 0x00000001,
            CM_PROB_DEVLOADER_FAILED = 0x00000002,
            CM_PROB_OUT_OF_MEMORY = 0x00000003,
            CM_PROB_ENTRY_IS_WRONG_TYPE = 0x00000004,
            CM_PROB_LACKED_ARBITRATOR = 0x00000005,
            CM_PROB_BOOT_CONFIG_CONFLICT = 0x00000006,
            CM_PROB_FAILED_FILTER = 0x00000007,
            CM_PROB_DEVLOADER_NOT_FOUND = 0x00000008,
            CM_PROB_INVALID_DATA = 0x00000009,
            CM_PROB_FAILED_START = 0x0000000A,
            CM_PROB_LIAR = 0x0000000B,
            CM_PROB_NORMAL_CONFLICT = 0x0000000C,
            CM_PROB_NOT_VERIFIED = 0x0000000D,
            CM_PROB_NEED_RESTART = 0x0000000E,
            CM_PROB_REENUMERATION = 0x0000000F,
            CM_PROB_PARTIAL_LOG_CONF = 0x00000010,
            CM_PROB_UNKNOWN_RESOURCE = 0x00000011,
            CM_PROB_REINSTALL = 0x00000012,
            CM_PROB_REGISTRY = 0x00000013,
            CM_PROB_VXDLDR = 0x00000014,
            CM_PROB_WILL_BE_REMOVED = 0x00000015,
            CM_PROB_DISABLED = 0x00000016,
            CM_PROB_DEVLOADER_NOT_READY = 0x00000017,
            CM_PROB_DEVICE_NOT_THERE = 0x00000018,
            CM_PROB_MOVED = 0x00000019,
            CM_PROB_TOO_EARLY = 0x0000001A,
            CM_PROB_NO_VALID_LOG_CONF = 0x0000001B,
            CM_PROB_FAILED_INSTALL = 0x0000001C,
            CM_PROB_HARDWARE_DISABLED = 0x0000001D,
            CM_PROB_CANT_SHARE_IRQ = 0x0000001E,
            CM_PROB_FAILED_ADD = 0x0000001F,
            CM_PROB_DISABLED_SERVICE = 0x00000020,
            CM_PROB_TRANSLATION_FAILED = 0x00000021,
            CM_PROB_NO_SOFTCONFIG = 0x00000022,
            CM_PROB_BIOS_TABLE = 0x00000023,
            CM_PROB_IRQ_TRANSLATION_FAILED = 0x00000024,
            CM_PROB_FAILED_DRIVER_ENTRY = 0x00000025,
            CM_PROB_DRIVER_FAILED_PRIOR_UNLOAD = 0x00000026,
            CM_PROB_DRIVER_FAILED_LOAD = 0x00000027,
            CM_PROB_DRIVER_SERVICE_KEY_INVALID = 0x00000028,
            CM_PROB_LEGACY_SERVICE_NO_DEVICES = 0x00000029,
            CM_PROB_DUPLICATE_DEVICE = 0x0000002A,
            CM_PROB_FAILED_POST_START = 0x0000002B,
            CM_PROB_HALTED = 0x0000002C,
            CM_PROB_PHANTOM = 0x0000002D,
            CM_PROB_SYSTEM_SHUTDOWN = 0x0000002E,
            CM_PROB_HELD_FOR_EJECT = 0x0000002F,
            CM_PROB_DRIVER_BLOCKED = 0x00000030,
            CM_PROB_REGISTRY_TOO_LARGE = 0x00000031,
            CM_PROB_SETPROPERTIES_FAILED = 0x00000032,
            CM_PROB_WAITING_ON_DEPENDENCY = 0x00000033,
            CM_PROB_UNSIGNED_DRIVER = 0x00000034
        }

        /// <summary>Device node status flags (cfg.h DN_*).</summary>
        [Flags]
        public enum DeviceInstanceStatusFlags : uint
        {
            /// <summary>Application value: no status flag is set.</summary>
            DN_NO_STATUS_FLAG_SET_ZERO = 0x00000000,
            DN_ROOT_ENUMERATED = 0x00000001,
            DN_DRIVER_LOADED = 0x00000002,
            DN_ENUM_LOADED = 0x00000004,
            DN_STARTED = 0x00000008,
            DN_MANUAL = 0x00000010,
            DN_NEED_TO_ENUM = 0x00000020,
            DN_NOT_FIRST_TIME = 0x00000040,
            DN_HARDWARE_ENUM = 0x00000080,
            /// <summary>DN_LIAR and DN_NEED_RESTART share this bit.</summary>
            DN_LIAR_OR_DN_NEED_RESTART = 0x00000100,
            DN_HAS_MARK = 0x00000200,
            DN_HAS_PROBLEM = 0x00000400,
            DN_FILTERED = 0x00000800,
            DN_MOVED = 0x00001000,
            DN_DISABLEABLE = 0x00002000,
            DN_REMOVABLE = 0x00004000,
            DN_PRIVATE_PROBLEM = 0x00008000,
            DN_MF_PARENT = 0x00010000,
            DN_MF_CHILD = 0x00020000,
            DN_WILL_BE_REMOVED = 0x00040000,
            DN_NOT_FIRST_TIMEE = 0x00080000,
            DN_STOP_FREE_RES = 0x00100000,
            DN_REBAL_CANDIDATE = 0x00200000,
            DN_BAD_PARTIAL = 0x00400000,
            DN_NT_ENUMERATOR = 0x00800000,
            DN_NT_DRIVER = 0x01000000,
            DN_NEEDS_LOCKING = 0x02000000,
            DN_ARM_WAKEUP = 0x04000000,
            DN_APM_ENUMERATOR = 0x08000000,
            DN_APM_DRIVER = 0x10000000,
            DN_SILENT_INSTALL = 0x20000000,
            DN_NO_SHOW_IN_DM = 0x40000000,
            DN_BOOT_LOG_PROB = 0x80000000,
            /// <summary>Application value: a working device node (driver loaded and started).</summary>
            DN_STATUS_OK = DN_DRIVER_LOADED | DN_STARTED
        }

        /// <summary>Flags of CM_Locate_DevNode (cfgmgr32.h CM_LOCATE_DEVNODE_*).</summary>
        [Flags]
        public enum HardwareScanningKind : uint
        {
            CM_LOCATE_DEVNODE_NORMAL = 0x00000000,
            CM_LOCATE_DEVNODE_PHANTOM = 0x00000001,
            CM_LOCATE_DEVNODE_CANCELREMOVE = 0x00000002,
            CM_LOCATE_DEVNODE_NOVALIDATION = 0x00000004
        }

        /// <summary>Flags of CM_Reenumerate_DevNode (cfgmgr32.h CM_REENUMERATE_*).</summary>
        [Flags]
        public enum HardwareEnumerationKind : uint
        {
            CM_REENUMERATE_NORMAL = 0x00000000,
            CM_REENUMERATE_SYNCHRONOUS = 0x00000001,
            CM_REENUMERATE_RETRY_INSTALLATION = 0x00000002,
            CM_REENUMERATE_ASYNCHRONOUS = 0x00000004
        }

        /// <summary>Veto reasons of CM_Request_Device_Eject (cfg.h PNP_VETO_TYPE).</summary>
        public enum PNP_VETO_TYPE : int
        {
            PNP_VetoTypeUnknown = 0,
            PNP_VetoLegacyDevice = 1,
            PNP_VetoPendingClose = 2,
            PNP_VetoWindowsApp = 3,
            PNP_VetoWindowsService = 4,
            PNP_VetoOutstandingOpen = 5,
            PNP_VetoDevice = 6,
            PNP_VetoDriver = 7,
            PNP_VetoIllegalDeviceRequest = 8,
            PNP_VetoInsufficientPower = 9,
            PNP_VetoNonDisableable = 10,
            PNP_VetoLegacyDriver = 11,
            PNP_VetoInsufficientRights = 12
        }

        /// <summary>Flags of SetupDiGetClassDevs (setupapi.h DIGCF_*).</summary>
        [Flags]
        public enum DeviceInformationSetType : uint
        {
            DIGCF_DEFAULT = 0x00000001,
            DIGCF_PRESENT = 0x00000002,
            DIGCF_ALLCLASSES = 0x00000004,
            DIGCF_PROFILE = 0x00000008,
            DIGCF_DEVICEINTERFACE = 0x00000010
        }

        /// <summary>Device registry properties (setupapi.h SPDRP_*).</summary>
        public enum DeviceRegistryProperties : uint
        {
            SPDRP_DEVICEDESC = 0x00000000,
            SPDRP_HARDWAREID = 0x00000001,
            SPDRP_COMPATIBLEIDS = 0x00000002,
            SPDRP_UNUSED0 = 0x00000003,
            SPDRP_SERVICE = 0x00000004,
            SPDRP_UNUSED1 = 0x00000005,
            SPDRP_UNUSED2 = 0x00000006,
            SPDRP_CLASS = 0x00000007,
            SPDRP_CLASSGUID = 0x00000008,
            SPDRP_DRIVER = 0x00000009,
            SPDRP_CONFIGFLAGS = 0x0000000A,
            SPDRP_MFG = 0x0000000B,
            SPDRP_FRIENDLYNAME = 0x0000000C,
            SPDRP_LOCATION_INFORMATION = 0x0000000D,
            SPDRP_PHYSICAL_DEVICE_OBJECT_NAME = 0x0000000E,
            SPDRP_CAPABILITIES = 0x0000000F,
            SPDRP_UI_NUMBER = 0x00000010,
            SPDRP_UPPERFILTERS = 0x00000011,
            SPDRP_LOWERFILTERS = 0x00000012,
            SPDRP_BUSTYPEGUID = 0x00000013,
            SPDRP_LEGACYBUSTYPE = 0x00000014,
            SPDRP_BUSNUMBER = 0x00000015,
            SPDRP_ENUMERATOR_NAME = 0x00000016,
            SPDRP_SECURITY = 0x00000017,
            SPDRP_SECURITY_SDS = 0x00000018,
            SPDRP_DEVTYPE = 0x00000019,
            SPDRP_EXCLUSIVE = 0x0000001A,
            SPDRP_CHARACTERISTICS = 0x0000001B,
            SPDRP_ADDRESS = 0x0000001C,
            SPDRP_UI_NUMBER_DESC_FORMAT = 0x0000001D,
            SPDRP_DEVICE_POWER_DATA = 0x0000001E,
            SPDRP_REMOVAL_POLICY = 0x0000001F,
            SPDRP_REMOVAL_POLICY_HW_DEFAULT = 0x00000020,
            SPDRP_REMOVAL_POLICY_OVERRIDE = 0x00000021,
            SPDRP_INSTALL_STATE = 0x00000022,
            SPDRP_LOCATION_PATHS = 0x00000023,
            SPDRP_BASE_CONTAINERID = 0x00000024
        }

        /// <summary>Device configuration flags (regstr.h CONFIGFLAG_*), the value of SPDRP_CONFIGFLAGS.</summary>
        [Flags]
        public enum DeviceConfigFlags : uint
        {
            CONFIGFLAG_DISABLED = 0x00000001,
            CONFIGFLAG_REMOVED = 0x00000002,
            CONFIGFLAG_MANUAL_INSTALL = 0x00000004,
            CONFIGFLAG_IGNORE_BOOT_LC = 0x00000008,
            CONFIGFLAG_NET_BOOT = 0x00000010,
            CONFIGFLAG_REINSTALL = 0x00000020,
            CONFIGFLAG_FAILEDINSTALL = 0x00000040,
            CONFIGFLAG_CANTSTOPACHILD = 0x00000080,
            CONFIGFLAG_OKREMOVEROM = 0x00000100,
            CONFIGFLAG_NOREMOVEEXIT = 0x00000200,
            CONFIGFLAG_FINISH_INSTALL = 0x00000400,
            CONFIGFLAG_NEEDS_FORCED_CONFIG = 0x00000800,
            CONFIGFLAG_NETBOOT_CARD = 0x00001000,
            CONFIGFLAG_PARTIAL_LOG_CONF = 0x00002000,
            CONFIGFLAG_SUPPRESS_SURPRISE = 0x00004000,
            CONFIGFLAG_VERIFY_HARDWARE = 0x00008000,
            CONFIGFLAG_FINISHINSTALL_UI = 0x00010000,
            CONFIGFLAG_FINISHINSTALL_ACTION = 0x00020000,
            CONFIGFLAG_BOOT_DEVICE = 0x00040000
        }

        /// <summary>Device capabilities (cfgmgr32.h CM_DEVCAP_*), the value of SPDRP_CAPABILITIES.</summary>
        [Flags]
        public enum DeviceCapabilites : uint
        {
            CM_DEVCAP_LOCKSUPPORTED = 0x00000001,
            CM_DEVCAP_EJECTSUPPORTED = 0x00000002,
            CM_DEVCAP_REMOVABLE = 0x00000004,
            CM_DEVCAP_DOCKDEVICE = 0x00000008,
            CM_DEVCAP_UNIQUEID = 0x00000010,
            CM_DEVCAP_SILENTINSTALL = 0x00000020,
            CM_DEVCAP_RAWDEVICEOK = 0x00000040,
            CM_DEVCAP_SURPRISEREMOVALOK = 0x00000080,
            CM_DEVCAP_HARDWAREDISABLED = 0x00000100,
            CM_DEVCAP_NONDYNAMIC = 0x00000200
        }

        /// <summary>Device object characteristics (wdm.h FILE_*), the value of SPDRP_CHARACTERISTICS.</summary>
        [Flags]
        public enum DeviceCharacteristics : uint
        {
            FILE_REMOVABLE_MEDIA = 0x00000001,
            FILE_READ_ONLY_DEVICE = 0x00000002,
            FILE_FLOPPY_DISKETTE = 0x00000004,
            FILE_WRITE_ONCE_MEDIA = 0x00000008,
            FILE_REMOTE_DEVICE = 0x00000010,
            FILE_DEVICE_IS_MOUNTED = 0x00000020,
            FILE_VIRTUAL_VOLUME = 0x00000040,
            FILE_AUTOGENERATED_DEVICE_NAME = 0x00000080,
            FILE_DEVICE_SECURE_OPEN = 0x00000100,
            FILE_CHARACTERISTIC_PNP_DEVICE = 0x00000800,
            FILE_CHARACTERISTIC_TS_DEVICE = 0x00001000,
            FILE_CHARACTERISTIC_WEBDAV_DEVICE = 0x00002000
        }

        /// <summary>Install state of a device (CM_INSTALL_STATE), the value of SPDRP_INSTALL_STATE.</summary>
        public enum DeviceInstallState : uint
        {
            CM_INSTALL_STATE_INSTALLED = 0,
            CM_INSTALL_STATE_NEEDS_REINSTALL = 1,
            CM_INSTALL_STATE_FAILED_INSTALL = 2,
            CM_INSTALL_STATE_FINISH_INSTALL = 3
        }

        /// <summary>Removal policy of a device (cfgmgr32.h CM_REMOVAL_POLICY_*).</summary>
        public enum DeviceRemovalPolicy : uint
        {
            CM_REMOVAL_POLICY_EXPECT_NO_REMOVAL = 1,
            CM_REMOVAL_POLICY_EXPECT_ORDERLY_REMOVAL = 2,
            CM_REMOVAL_POLICY_EXPECT_SURPRISE_REMOVAL = 3
        }

        /// <summary>Device installation function codes (setupapi.h DIF_*).</summary>
        public enum ClassInstallerFunctionCodes : uint
        {
            DIF_SELECTDEVICE = 0x00000001,
            DIF_INSTALLDEVICE = 0x00000002,
            DIF_ASSIGNRESOURCES = 0x00000003,
            DIF_PROPERTIES = 0x00000004,
            DIF_REMOVE = 0x00000005,
            DIF_FIRSTTIMESETUP = 0x00000006,
            DIF_FOUNDDEVICE = 0x00000007,
            DIF_SELECTCLASSDRIVERS = 0x00000008,
            DIF_VALIDATECLASSDRIVERS = 0x00000009,
            DIF_INSTALLCLASSDRIVERS = 0x0000000A,
            DIF_CALCDISKSPACE = 0x0000000B,
            DIF_DESTROYPRIVATEDATA = 0x0000000C,
            DIF_VALIDATEDRIVER = 0x0000000D,
            DIF_DETECT = 0x0000000F,
            DIF_INSTALLWIZARD = 0x00000010,
            DIF_DESTROYWIZARDDATA = 0x00000011,
            DIF_PROPERTYCHANGE = 0x00000012,
            DIF_ENABLECLASS = 0x00000013,
            DIF_DETECTVERIFY = 0x00000014,
            DIF_INSTALLDEVICEFILES = 0x00000015,
            DIF_UNREMOVE = 0x00000016,
            DIF_SELECTBESTCOMPATDRV = 0x00000017,
            DIF_ALLOW_INSTALL = 0x00000018,
            DIF_REGISTERDEVICE = 0x00000019,
            DIF_NEWDEVICEWIZARD_PRESELECT = 0x0000001A,
            DIF_NEWDEVICEWIZARD_SELECT = 0x0000001B,
            DIF_NEWDEVICEWIZARD_PREANALYZE = 0x0000001C,
            DIF_NEWDEVICEWIZARD_POSTANALYZE = 0x0000001D,
            DIF_NEWDEVICEWIZARD_FINISHINSTALL = 0x0000001E,
            DIF_INSTALLINTERFACES = 0x00000020,
            DIF_DETECTCANCEL = 0x00000021,
            DIF_REGISTER_COINSTALLERS = 0x00000022,
            DIF_ADDPROPERTYPAGE_ADVANCED = 0x00000023,
            DIF_ADDPROPERTYPAGE_BASIC = 0x00000024,
            DIF_TROUBLESHOOTER = 0x00000026,
            DIF_POWERMESSAGEWAKE = 0x00000027,
            DIF_ADDREMOTEPROPERTYPAGE_ADVANCED = 0x00000028,
            DIF_UPDATEDRIVER_UI = 0x00000029,
            DIF_FINISHINSTALL_ACTION = 0x0000002A
        }

        /// <summary>Device state changes of SP_PROPCHANGE_PARAMS.StateChange / Scope (setupapi.h DICS_*).</summary>
        public enum DeviceStateFlags : uint
        {
            DICS_ENABLE = 0x00000001,
            DICS_DISABLE = 0x00000002,
            DICS_PROPCHANGE = 0x00000003,
            DICS_START = 0x00000004,
            DICS_STOP = 0x00000005,
            DICS_FLAG_GLOBAL = 0x00000001,
            DICS_FLAG_CONFIGSPECIFIC = 0x00000002,
            DICS_FLAG_CONFIGGENERAL = 0x00000004
        }

        /// <summary>Flags of SP_DEVINSTALL_PARAMS (setupapi.h DI_*).</summary>
        [Flags]
        public enum SpDevInstallParamsFlags : uint
        {
            /// <summary>Application value: no flag is set.</summary>
            DI_ZERO_FLAG = 0x00000000,
            DI_SHOWOEM = 0x00000001,
            DI_SHOWCOMPAT = 0x00000002,
            DI_SHOWCLASS = 0x00000004,
            DI_NOVCP = 0x00000008,
            DI_DIDCOMPAT = 0x00000010,
            DI_DIDCLASS = 0x00000020,
            DI_AUTOASSIGNRES = 0x00000040,
            DI_NEEDRESTART = 0x00000080,
            DI_NEEDREBOOT = 0x00000100,
            DI_NOBROWSE = 0x00000200,
            DI_MULTMFGS = 0x00000400,
            DI_DISABLED = 0x00000800,
            DI_GENERALPAGE_ADDED = 0x00001000,
            DI_RESOURCEPAGE_ADDED = 0x00002000,
            DI_PROPERTIES_CHANGE = 0x00004000,
            DI_INF_IS_SORTED = 0x00008000,
            DI_ENUMSINGLEINF = 0x00010000,
            DI_DONOTCALLCONFIGMG = 0x00020000,
            DI_INSTALLDISABLED = 0x00040000,
            DI_COMPAT_FROM_CLASS = 0x00080000,
            DI_CLASSINSTALLPARAMS = 0x00100000,
            DI_NODI_DEFAULTACTION = 0x00200000,
            DI_QUIETINSTALL = 0x00800000,
            DI_NOFILECOPY = 0x01000000,
            DI_FORCECOPY = 0x02000000,
            DI_DRIVERPAGE_ADDED = 0x04000000,
            DI_USECI_SELECTSTRINGS = 0x08000000,
            DI_OVERRIDE_INFFLAGS = 0x10000000,
            DI_PROPS_NOCHANGEUSAGE = 0x20000000,
            DI_NOSELECTICONS = 0x40000000,
            DI_NOWRITE_IDS = 0x80000000
        }

        /// <summary>Driver list types (setupapi.h SPDIT_*).</summary>
        public enum DRIVER_TYPE : uint
        {
            SPDIT_NODRIVER = 0x00000000,
            SPDIT_CLASSDRIVER = 0x00000001,
            SPDIT_COMPATDRIVER = 0x00000002
        }

        /// <summary>Flags of UpdateDriverForPlugAndPlayDevices (newdev.h INSTALLFLAG_*).</summary>
        [Flags]
        public enum UpdateDriverForPlugAndPlayDevicesFlags : uint
        {
            /// <summary>Application value: no flag is set.</summary>
            INSTALLFLAG_ZERO_NO_FLAG_SET = 0x00000000,
            INSTALLFLAG_FORCE = 0x00000001,
            INSTALLFLAG_READONLY = 0x00000002,
            INSTALLFLAG_NONINTERACTIVE = 0x00000004
        }

        /// <summary>Flags of the DIFxAPI driver package functions (difxapi.h DRIVER_PACKAGE_*).</summary>
        [Flags]
        public enum DriverPackageInstallFlags : uint
        {
            /// <summary>Application value: the default install/uninstall behaviour.</summary>
            DRIVER_PACKAGE_DEFAULT_INSTALL_OR_UNINSTALL = 0x00000000,
            DRIVER_PACKAGE_REPAIR = 0x00000001,
            DRIVER_PACKAGE_SILENT = 0x00000002,
            DRIVER_PACKAGE_FORCE = 0x00000004,
            DRIVER_PACKAGE_ONLY_IF_DEVICE_PRESENT = 0x00000008,
            DRIVER_PACKAGE_LEGACY_MODE = 0x00000010,
            DRIVER_PACKAGE_DELETE_FILES = 0x00000020
        }

        /// <summary>Event types of the DIFxAPI log callback (difxapi.h DIFXAPI_LOG).</summary>
        public enum DIFXAPI_LOG : int
        {
            DIFXAPI_SUCCESS = 0,
            DIFXAPI_INFO = 1,
            DIFXAPI_WARNING = 2,
            DIFXAPI_ERROR = 3
        }

        /// <summary>Modes of InstallHinfSection (the decimal install mode prefixed to the command line).</summary>
        public enum InstallInfSectionMode : int
        {
            /// <summary>Application value: 128 (set default path) + 4 (ask the user before rebooting).</summary>
            AskUserForPermissionIfRebootIsRequired = 132
        }

        #endregion

        #region Device Notifications / Window Messages

        /// <summary>Device types of DEV_BROADCAST_HDR (dbt.h DBT_DEVTYP_*).</summary>
        public enum DEV_BROADCAST_HDR_DEVICE_TYPE : uint
        {
            DEVICETYPE_OEM = 0x00000000,
            DEVICETYPE_DEVNODE = 0x00000001,
            DEVICETYPE_VOLUME = 0x00000002,
            DEVICETYPE_PORT = 0x00000003,
            DEVICETYPE_NET = 0x00000004,
            DEVICETYPE_DEVICEINTERFACE = 0x00000005,
            DEVICETYPE_HANDLE = 0x00000006
        }

        /// <summary>Flags of RegisterDeviceNotification (winuser.h DEVICE_NOTIFY_*).</summary>
        [Flags]
        public enum DeviceEventNotificationHandleType : uint
        {
            DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000,
            DEVICE_NOTIFY_SERVICE_HANDLE = 0x00000001,
            DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 0x00000004
        }

        /// <summary>wParam values of WM_DEVICECHANGE (dbt.h DBT_*).</summary>
        public enum WM_DEVICECHANGE_MESSAGES : uint
        {
            DBT_DEVNODES_CHANGED = 0x0007,
            DBT_QUERYCHANGECONFIG = 0x0017,
            DBT_CONFIGCHANGED = 0x0018,
            DBT_CONFIGCHANGECANCELED = 0x0019,
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEQUERYREMOVE = 0x8001,
            DBT_DEVICEQUERYREMOVEFAILED = 0x8002,
            DBT_DEVICEREMOVEPENDING = 0x8003,
            DBT_DEVICEREMOVECOMPLETE = 0x8004,
            DBT_DEVICETYPESPECIFIC = 0x8005,
            DBT_CUSTOMEVENT = 0x8006,
            DBT_USERDEFINED = 0xFFFF
        }

        /// <summary>Device events of WM_DEVICECHANGE (dbt.h DBT_*), the device arrival/removal subset.</summary>
        public enum WM_DEVICECHANGE_EVENTS : uint
        {
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEQUERYREMOVE = 0x8001,
            DBT_DEVICEQUERYREMOVEFAILED = 0x8002,
            DBT_DEVICEREMOVEPENDING = 0x8003,
            DBT_DEVICEREMOVECOMPLETE = 0x8004,
            DBT_DEVICETYPESPECIFIC = 0x8005
        }

        /// <summary>Power management events, the wParam of WM_POWERBROADCAST (winuser.h PBT_*).</summary>
        public enum PowerBroadcastEvents : uint
        {
            PBT_APMQUERYSUSPEND = 0x0000,
            PBT_APMQUERYSTANDBY = 0x0001,
            PBT_APMQUERYSUSPENDFAILED = 0x0002,
            PBT_APMQUERYSTANDBYFAILED = 0x0003,
            PBT_APMSUSPEND = 0x0004,
            PBT_APMSTANDBY = 0x0005,
            PBT_APMRESUMECRITICAL = 0x0006,
            PBT_APMRESUMESUSPEND = 0x0007,
            PBT_APMRESUMESTANDBY = 0x0008,
            PBT_APMBATTERYLOW = 0x0009,
            PBT_APMPOWERSTATUSCHANGE = 0x000A,
            PBT_APMOEMEVENT = 0x000B,
            PBT_APMRESUMEAUTOMATIC = 0x0012,
            PBT_POWERSETTINGCHANGE = 0x8013
        }

        /// <summary>Window messages (winuser.h WM_*).</summary>
        public enum WindowsMessages : int
        {
            WM_SYSCOMMAND = 0x0112,
            WM_POWERBROADCAST = 0x0218,
            WM_DEVICECHANGE = 0x0219
        }

        /// <summary>Window messages used with ChangeWindowMessageFilter (winuser.h WM_*).</summary>
        public enum WindowMessages : uint
        {
            COPYGLOBALDATA = 0x0049,
            COPYDATA = 0x004A,
            DROPFILES = 0x0233
        }

        /// <summary>Window messages a dialog hook procedure receives (winuser.h WM_*).</summary>
        public enum WindowMessageFlags : int
        {
            WM_INITDIALOG = 0x0110
        }

        /// <summary>Messages sent through SendMessage (winuser.h WM_*).</summary>
        public enum SendMessageConstants : uint
        {
            WM_CLOSE = 0x0010
        }

        /// <summary>Actions of ChangeWindowMessageFilter (winuser.h MSGFLT_*).</summary>
        public enum ChangeWindowMessageFilterFlags : uint
        {
            MSGFLT_ADD = 1,
            MSGFLT_REMOVE = 2
        }

        /// <summary>Codes of the shell hook message (winuser.h HSHELL_*).</summary>
        public enum ShellHookMessages : int
        {
            HSHELL_WINDOWCREATED = 1,
            HSHELL_WINDOWDESTROYED = 2,
            HSHELL_ACTIVATESHELLWINDOW = 3,
            HSHELL_WINDOWACTIVATED = 4,
            HSHELL_GETMINRECT = 5,
            HSHELL_REDRAW = 6,
            HSHELL_TASKMAN = 7,
            HSHELL_LANGUAGE = 8,
            HSHELL_SYSMENU = 9,
            HSHELL_ENDTASK = 10,
            HSHELL_ACCESSIBILITYSTATE = 11,
            HSHELL_APPCOMMAND = 12,
            HSHELL_WINDOWREPLACED = 13,
            HSHELL_WINDOWREPLACING = 14,
            HSHELL_HIGHBIT = 0x8000,
            HSHELL_FLASH = HSHELL_REDRAW | HSHELL_HIGHBIT,
            HSHELL_RUDEAPPACTIVATED = HSHELL_WINDOWACTIVATED | HSHELL_HIGHBIT
        }

        /// <summary>Codes of a CBT hook procedure (winuser.h HCBT_*).</summary>
        public enum CBTHookCodes : int
        {
            HCBT_MOVESIZE = 0,
            HCBT_MINMAX = 1,
            HCBT_QS = 2,
            HCBT_CREATEWND = 3,
            HCBT_DESTROYWND = 4,
            HCBT_ACTIVATE = 5,
            HCBT_CLICKSKIPPED = 6,
            HCBT_KEYSKIPPED = 7,
            HCBT_SYSCOMMAND = 8,
            HCBT_SETFOCUS = 9
        }

        /// <summary>Hook types of SetWindowsHookEx (winuser.h WH_*).</summary>
        public enum HookType : int
        {
            WH_MSGFILTER = -1,
            WH_JOURNALRECORD = 0,
            WH_JOURNALPLAYBACK = 1,
            WH_KEYBOARD = 2,
            WH_GETMESSAGE = 3,
            WH_CALLWNDPROC = 4,
            WH_CBT = 5,
            WH_SYSMSGFILTER = 6,
            WH_MOUSE = 7,
            WH_DEBUG = 9,
            WH_SHELL = 10,
            WH_FOREGROUNDIDLE = 11,
            WH_CALLWNDPROCRET = 12,
            WH_KEYBOARD_LL = 13,
            WH_MOUSE_LL = 14
        }

        #endregion

        #region Windows / Menus / Dialogs

        /// <summary>Commands of ShowWindow (winuser.h SW_*).</summary>
        public enum ShowWindowConstants : int
        {
            Hide = 0,
            Normal = 1,
            ShowMinimized = 2,
            Maximize = 3,
            ShowNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActive = 7,
            ShowNA = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimize = 11
        }

        /// <summary>Flags of SetWindowPos (winuser.h SWP_*).</summary>
        [Flags]
        public enum WindowPositionFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOREDRAW = 0x0008,
            SWP_NOACTIVATE = 0x0010,
            SWP_FRAMECHANGED = 0x0020,
            SWP_SHOWWINDOW = 0x0040,
            SWP_HIDEWINDOW = 0x0080
        }

        /// <summary>Special hWndInsertAfter values of SetWindowPos (winuser.h HWND_*).</summary>
        public enum WndInsertAfterValue : int
        {
            HWND_NOTOPMOST = -2,
            HWND_TOPMOST = -1,
            HWND_TOP = 0,
            HWND_BOTTOM = 1
        }

        /// <summary>Window long indices (winuser.h GWL_*).</summary>
        public enum GWL_WINDOW_STYLES : int
        {
            GWL_WNDPROC = -4,
            GWL_HINSTANCE = -6,
            GWL_HWNDPARENT = -8,
            GWL_ID = -12,
            GWL_STYLE = -16,
            GWL_EXSTYLE = -20,
            GWL_USERDATA = -21
        }

        /// <summary>System menu items and flags of AppendMenu (winuser.h MF_* / SC_*).</summary>
        public enum SysMenuCommands : uint
        {
            MF_STRING = 0x00000000,
            MF_GRAYED = 0x00000001,
            MF_DISABLED = 0x00000002,
            MF_CHECKED = 0x00000008,
            MF_POPUP = 0x00000010,
            MF_SEPARATOR = 0x00000800,
            SC_CLOSE = 0xF060
        }

        /// <summary>The members of DWM_BLURBEHIND that are set (dwmapi.h DWM_BB_*).</summary>
        [Flags]
        public enum DwmBlurBehindFlags : uint
        {
            DWM_BB_ENABLE = 0x00000001,
            DWM_BB_BLURREGION = 0x00000002,
            DWM_BB_TRANSITIONONMAXIMIZED = 0x00000004
        }

        /// <summary>Menu item flags (winuser.h MF_*).</summary>
        [Flags]
        public enum MenuFlags : uint
        {
            MF_BYCOMMAND = 0x00000000,
            MF_ENABLED = 0x00000000,
            MF_GRAYED = 0x00000001,
            MF_DISABLED = 0x00000002,
            MF_BYPOSITION = 0x00000400
        }

        /// <summary>Flags of FlashWindowEx (winuser.h FLASHW_*).</summary>
        [Flags]
        public enum FlashWindowFlags : uint
        {
            FLASHW_STOP = 0,
            FLASHW_CAPTION = 1,
            FLASHW_TRAY = 2,
            FLASHW_ALL = 3,
            FLASHW_TIMER = 4,
            FLASHW_TIMERNOFG = 12
        }

        /// <summary>Sound types of MessageBeep (winuser.h MB_ICON*).</summary>
        public enum BeepType : uint
        {
            OK = 0x00000000,
            Error = 0x00000010,
            Question = 0x00000020,
            Exclamation = 0x00000030,
            Asterisk = 0x00000040,
            SimpleBeep = 0xFFFFFFFF
        }

        /// <summary>Flags of MessageBoxEx (winuser.h MB_*).</summary>
        [Flags]
        public enum MessageBoxExFlags : uint
        {
            OK = 0x00000000,
            OKCancel = 0x00000001,
            AbortRetryIgnore = 0x00000002,
            YesNoCancel = 0x00000003,
            YesNo = 0x00000004,
            RetryCancel = 0x00000005,
            Error = 0x00000010,
            Question = 0x00000020,
            Exclamation = 0x00000030,
            Information = 0x00000040,
            Button1 = 0x00000000,
            Button2 = 0x00000100,
            Button3 = 0x00000200,
            SystemModal = 0x00001000,
            TaskModal = 0x00002000,
            SetForeground = 0x00010000,
            TopMost = 0x00040000
        }

        /// <summary>Button string identifiers of MB_GetString (winuser.h IDOK-1 ...).</summary>
        public enum MessageBoxStringConstants : uint
        {
            OK = 0,
            Cancel = 1,
            Abort = 2,
            Retry = 3,
            Ignore = 4,
            Yes = 5,
            No = 6,
            Close = 7,
            Help = 8,
            TryAgain = 9,
            Continue = 10
        }

        /// <summary>Messages and flags of SHBrowseForFolder (shlobj.h BFFM_* / BIF_*).</summary>
        public enum BrowseForFolderFlags : uint
        {
            BFFM_INITIALIZED = 1,
            BFFM_SELCHANGED = 2,
            BFFM_VALIDATEFAILED = 4,
            BIF_RETURNONLYFSDIRS = 0x0001,
            BIF_DONTGOBELOWDOMAIN = 0x0002,
            BIF_STATUSTEXT = 0x0004,
            BIF_RETURNFSANCESTORS = 0x0008,
            BIF_EDITBOX = 0x0010,
            BIF_VALIDATE = 0x0020,
            BIF_NEWDIALOGSTYLE = 0x0040
        }

        /// <summary>Flags of FINDREPLACE (commdlg.h FR_*).</summary>
        [Flags]
        public enum FindReplaceFlags : uint
        {
            FR_DOWN = 0x00000001,
            FR_WHOLEWORD = 0x00000002,
            FR_MATCHCASE = 0x00000004,
            FR_FINDNEXT = 0x00000008,
            FR_REPLACE = 0x00000010,
            FR_REPLACEALL = 0x00000020,
            FR_DIALOGTERM = 0x00000040,
            FR_SHOWHELP = 0x00000080,
            FR_ENABLEHOOK = 0x00000100,
            FR_ENABLETEMPLATE = 0x00000200,
            FR_NOUPDOWN = 0x00000400,
            FR_NOMATCHCASE = 0x00000800,
            FR_NOWHOLEWORD = 0x00001000,
            FR_HIDEUPDOWN = 0x00004000,
            FR_HIDEMATCHCASE = 0x00008000,
            FR_HIDEWHOLEWORD = 0x00010000
        }

        /// <summary>Flags of the shell Run dialog (RFF_*).</summary>
        [Flags]
        public enum RunDialogFlags : uint
        {
            /// <summary>Application value: the default Run dialog.</summary>
            SHRD_DEFAULT = 0x00000000,
            RFF_NOBROWSE = 0x00000001,
            RFF_NODEFAULT = 0x00000002,
            RFF_CALCDIRECTORY = 0x00000004,
            RFF_NOLABEL = 0x00000008,
            RFF_NOSEPARATEMEM = 0x00000020
        }

        /// <summary>Flags of SHRestartSystemMB (the EWX_* flags of ExitWindowsEx).</summary>
        [Flags]
        public enum SHRestartSystemFlags : uint
        {
            EWX_LOGOFF = 0x00000000,
            EWX_SHUTDOWN = 0x00000001,
            EWX_REBOOT = 0x00000002,
            EWX_FORCE = 0x00000004,
            EWX_POWEROFF = 0x00000008
        }

        /// <summary>Flags of SHGetFileInfo (shellapi.h SHGFI_*).</summary>
        [Flags]
        public enum SHGetFileInfoFlags : uint
        {
            SHGFI_LARGEICON = 0x000000000,
            SHGFI_SMALLICON = 0x000000001,
            SHGFI_PIDL = 0x000000008,
            SHGFI_USEFILEATTRIBUTES = 0x000000010,
            SHGFI_ICON = 0x000000100,
            SHGFI_DISPLAYNAME = 0x000000200,
            SHGFI_TYPENAME = 0x000000400,
            SHGFI_ATTRIBUTES = 0x000000800,
            SHGFI_EXETYPE = 0x000002000
        }

        /// <summary>Shell special folders (shlobj.h CSIDL_*).</summary>
        public enum CSIDL : int
        {
            DESKTOP = 0x0000,
            INTERNET = 0x0001,
            PROGRAMS = 0x0002,
            CONTROLS = 0x0003,
            PRINTERS = 0x0004,
            PERSONAL = 0x0005,
            DRIVES = 0x0011,
            NETWORK = 0x0012
        }

        /// <summary>What IShellFolder.EnumObjects lists (shobjidl.h SHCONTF_*).</summary>
        [Flags]
        public enum SHCONTF : uint
        {
            SHCONTF_FOLDERS = 0x0020,
            SHCONTF_NONFOLDERS = 0x0040,
            SHCONTF_INCLUDEHIDDEN = 0x0080
        }

        /// <summary>The kind of name IShellFolder.GetDisplayNameOf returns (shobjidl.h SHGDN_*).</summary>
        [Flags]
        public enum SHGDN : uint
        {
            SHGDN_NORMAL = 0x0000,
            SHGDN_INFOLDER = 0x0001,
            SHGDN_FOREDITING = 0x1000,
            SHGDN_FORADDRESSBAR = 0x4000,
            SHGDN_FORPARSING = 0x8000
        }

        /// <summary>Image types of LoadImage (winuser.h IMAGE_*).</summary>
        public enum LoadImageImageType : uint
        {
            IMAGE_BITMAP = 0,
            IMAGE_ICON = 1,
            IMAGE_CURSOR = 2,
            /// <summary>Application value: load an icon (= IMAGE_ICON).</summary>
            LoadImageIcon = 1
        }

        /// <summary>Object kinds of GetGuiResources (winuser.h GR_*).</summary>
        public enum GUIObjectFlags : uint
        {
            GR_GDIOBJECTS = 0,
            GR_USEROBJECTS = 1,
            GR_GDIOBJECTS_PEAK = 2,
            GR_USEROBJECTS_PEAK = 4
        }

        #endregion

        #region System / Shutdown / Power

        /// <summary>Flags of ExitWindowsEx (winuser.h EWX_*).</summary>
        [Flags]
        public enum ExitWindows : uint
        {
            LogOff = 0x00,
            ShutDown = 0x01,
            Reboot = 0x02,
            Force = 0x04,
            PowerOff = 0x08,
            ForceIfHung = 0x10,
            RestartApps = 0x40
        }

        /// <summary>Shutdown reasons of ExitWindowsEx (reason.h SHTDN_REASON_*).</summary>
        [Flags]
        public enum ShutdownReason : uint
        {
            MajorOther = 0x00000000,
            MajorHardware = 0x00010000,
            MajorOperatingSystem = 0x00020000,
            MajorSoftware = 0x00030000,
            MajorApplication = 0x00040000,
            MajorSystem = 0x00050000,
            MajorPower = 0x00060000,
            MajorLegacyApi = 0x00070000,
            MinorOther = 0x00000000,
            MinorMaintenance = 0x00000001,
            MinorInstallation = 0x00000002,
            MinorUpgrade = 0x00000003,
            MinorReconfig = 0x00000004,
            MinorHung = 0x00000005,
            MinorUnstable = 0x00000006,
            MinorDisk = 0x00000007,
            MinorProcessor = 0x00000008,
            MinorNetworkCard = 0x00000009,
            MinorPowerSupply = 0x0000000a,
            MinorCordUnplugged = 0x0000000b,
            MinorEnvironment = 0x0000000c,
            MinorHardwareDriver = 0x0000000d,
            MinorOtherDriver = 0x0000000e,
            MinorBlueScreen = 0x0000000f,
            MinorServicePack = 0x00000010,
            MinorHotfix = 0x00000011,
            MinorSecurityFix = 0x00000012,
            MinorSecurity = 0x00000013,
            MinorNetworkConnectivity = 0x00000014,
            MinorWMI = 0x00000015,
            MinorServicePackUninstall = 0x00000016,
            MinorSecurityFixUninstall = 0x00000018,
            MinorMMC = 0x00000019,
            MinorTermSrv = 0x00000020,
            FlagUserDefined = 0x40000000,
            FlagPlanned = 0x80000000
        }

        /// <summary>Battery life time value of SYSTEM_POWER_STATUS (seconds, or unknown).</summary>
        public enum BatteryLifeTime : uint
        {
            Unknown = 0xFFFFFFFF
        }

        /// <summary>Information levels of CallNtPowerInformation (POWER_INFORMATION_LEVEL).</summary>
        public enum PowerInformationLevel : int
        {
            SystemPowerPolicyAc = 0,
            SystemPowerPolicyDc = 1,
            VerifySystemPolicyAc = 2,
            VerifySystemPolicyDc = 3,
            SystemPowerCapabilities = 4,
            SystemBatteryState = 5,
            SystemPowerStateHandler = 6,
            ProcessorStateHandler = 7,
            SystemPowerPolicyCurrent = 8,
            AdministratorPowerPolicy = 9,
            SystemReserveHiberFile = 10,
            ProcessorInformation = 11,
            SystemPowerInformation = 12
        }

        /// <summary>Power states of the device power query (DEVICE_POWER_STATE).</summary>
        public enum DEVICE_POWER_STATE : int
        {
            PowerDeviceUnspecified = 0,
            PowerDeviceD0 = 1,
            PowerDeviceD1 = 2,
            PowerDeviceD2 = 3,
            PowerDeviceD3 = 4,
            PowerDeviceMaximum = 5,
            /// <summary>Application value: the power state could not be queried.</summary>
            PowerDeviceNoInformationAvailable = 6
        }

        /// <summary>Power modes the application can put the system in.</summary>
        public enum PowerModeTypes : int
        {
            /// <summary>Application value: power off.</summary>
            PowerTypeOff = 0,
            /// <summary>Application value: standby / sleep.</summary>
            PowerTypeStandby = 1,
            /// <summary>Application value: hibernate.</summary>
            PowerTypeHibernate = 2
        }

        /// <summary>Product types (editions) returned by GetProductInfo (winnt.h PRODUCT_*).</summary>
        public enum WindowsProductType : uint
        {
            PRODUCT_UNDEFINED = 0x00000000,
            PRODUCT_ULTIMATE = 0x00000001,
            PRODUCT_HOME_BASIC = 0x00000002,
            PRODUCT_HOME_PREMIUM = 0x00000003,
            PRODUCT_ENTERPRISE = 0x00000004,
            PRODUCT_HOME_BASIC_N = 0x00000005,
            PRODUCT_BUSINESS = 0x00000006,
            PRODUCT_STANDARD_SERVER = 0x00000007,
            PRODUCT_DATACENTER_SERVER = 0x00000008,
            PRODUCT_SMALLBUSINESS_SERVER = 0x00000009,
            PRODUCT_ENTERPRISE_SERVER = 0x0000000A,
            PRODUCT_STARTER = 0x0000000B,
            PRODUCT_DATACENTER_SERVER_CORE = 0x0000000C,
            PRODUCT_STANDARD_SERVER_CORE = 0x0000000D,
            PRODUCT_ENTERPRISE_SERVER_CORE = 0x0000000E,
            PRODUCT_ENTERPRISE_SERVER_IA64 = 0x0000000F,
            PRODUCT_BUSINESS_N = 0x00000010,
            PRODUCT_WEB_SERVER = 0x00000011,
            PRODUCT_CLUSTER_SERVER = 0x00000012,
            PRODUCT_HOME_SERVER = 0x00000013,
            PRODUCT_STORAGE_EXPRESS_SERVER = 0x00000014,
            PRODUCT_STORAGE_STANDARD_SERVER = 0x00000015,
            PRODUCT_STORAGE_WORKGROUP_SERVER = 0x00000016,
            PRODUCT_STORAGE_ENTERPRISE_SERVER = 0x00000017,
            PRODUCT_SERVER_FOR_SMALLBUSINESS = 0x00000018,
            PRODUCT_SMALLBUSINESS_SERVER_PREMIUM = 0x00000019,
            PRODUCT_HOME_PREMIUM_N = 0x0000001A,
            PRODUCT_ENTERPRISE_N = 0x0000001B,
            PRODUCT_ULTIMATE_N = 0x0000001C,
            PRODUCT_WEB_SERVER_CORE = 0x0000001D,
            PRODUCT_MEDIUMBUSINESS_SERVER_MANAGEMENT = 0x0000001E,
            PRODUCT_MEDIUMBUSINESS_SERVER_SECURITY = 0x0000001F,
            PRODUCT_MEDIUMBUSINESS_SERVER_MESSAGING = 0x00000020,
            PRODUCT_SERVER_FOUNDATION = 0x00000021,
            PRODUCT_HOME_PREMIUM_SERVER = 0x00000022,
            PRODUCT_SERVER_FOR_SMALLBUSINESS_V = 0x00000023,
            PRODUCT_STANDARD_SERVER_V = 0x00000024,
            PRODUCT_DATACENTER_SERVER_V = 0x00000025,
            PRODUCT_ENTERPRISE_SERVER_V = 0x00000026,
            PRODUCT_DATACENTER_SERVER_CORE_V = 0x00000027,
            PRODUCT_STANDARD_SERVER_CORE_V = 0x00000028,
            PRODUCT_ENTERPRISE_SERVER_CORE_V = 0x00000029,
            PRODUCT_HYPERV = 0x0000002A,
            PRODUCT_STORAGE_EXPRESS_SERVER_CORE = 0x0000002B,
            PRODUCT_STORAGE_STANDARD_SERVER_CORE = 0x0000002C,
            PRODUCT_STORAGE_WORKGROUP_SERVER_CORE = 0x0000002D,
            PRODUCT_STORAGE_ENTERPRISE_SERVER_CORE = 0x0000002E,
            PRODUCT_STARTER_N = 0x0000002F,
            PRODUCT_PROFESSIONAL = 0x00000030,
            PRODUCT_PROFESSIONAL_N = 0x00000031,
            PRODUCT_SB_SOLUTION_SERVER = 0x00000032,
            PRODUCT_SERVER_FOR_SB_SOLUTIONS = 0x00000033,
            PRODUCT_STANDARD_SERVER_SOLUTIONS = 0x00000034,
            PRODUCT_STANDARD_SERVER_SOLUTIONS_CORE = 0x00000035,
            PRODUCT_SB_SOLUTION_SERVER_EM = 0x00000036,
            PRODUCT_SERVER_FOR_SB_SOLUTIONS_EM = 0x00000037,
            PRODUCT_SOLUTION_EMBEDDEDSERVER = 0x00000038,
            PRODUCT_SOLUTION_EMBEDDEDSERVER_CORE = 0x00000039,
            PRODUCT_ESSENTIALBUSINESS_SERVER_MGMT = 0x0000003B,
            PRODUCT_ESSENTIALBUSINESS_SERVER_ADDL = 0x0000003C,
            PRODUCT_ESSENTIALBUSINESS_SERVER_MGMTSVC = 0x0000003D,
            PRODUCT_ESSENTIALBUSINESS_SERVER_ADDLSVC = 0x0000003E,
            PRODUCT_SMALLBUSINESS_SERVER_PREMIUM_CORE = 0x0000003F,
            PRODUCT_CLUSTER_SERVER_V = 0x00000040,
            PRODUCT_EMBEDDED = 0x00000041,
            PRODUCT_STARTER_E = 0x00000042,
            PRODUCT_HOME_BASIC_E = 0x00000043,
            PRODUCT_HOME_PREMIUM_E = 0x00000044,
            PRODUCT_PROFESSIONAL_E = 0x00000045,
            PRODUCT_ENTERPRISE_E = 0x00000046,
            PRODUCT_ULTIMATE_E = 0x00000047,
            PRODUCT_ENTERPRISE_EVALUATION = 0x00000048,
            PRODUCT_CORE_N = 0x00000062,
            PRODUCT_CORE_COUNTRYSPECIFIC = 0x00000063,
            PRODUCT_CORE_SINGLELANGUAGE = 0x00000064,
            PRODUCT_CORE = 0x00000065,
            PRODUCT_PROFESSIONAL_WMC = 0x00000067,
            PRODUCT_UNLICENSED = 0xABCDABCD
        }

        /// <summary>Flags of the RtlQueryElevationFlags result.</summary>
        [Flags]
        public enum WindowsElevationFlags : uint
        {
            ElevationEnabled = 0x1,
            VirtEnabled = 0x2,
            InstallerDetectEnabled = 0x4
        }

        /// <summary>Global flags (NtGlobalFlag, FLG_*).</summary>
        [Flags]
        public enum SystemGFlags : uint
        {
            /// <summary>Application value: no global flag is set.</summary>
            FLG_ZERO_FLAG_NO_FLAGS = 0x00000000,
            FLG_STOP_ON_EXCEPTION = 0x00000001,
            FLG_SHOW_LDR_SNAPS = 0x00000002,
            FLG_DEBUG_INITIAL_COMMAND = 0x00000004,
            FLG_STOP_ON_HUNG_GUI = 0x00000008,
            FLG_HEAP_ENABLE_TAIL_CHECK = 0x00000010,
            FLG_HEAP_ENABLE_FREE_CHECK = 0x00000020,
            FLG_HEAP_VALIDATE_PARAMETERS = 0x00000040,
            FLG_HEAP_VALIDATE_ALL = 0x00000080,
            FLG_APPLICATION_VERIFIER = 0x00000100,
            FLG_POOL_ENABLE_TAGGING = 0x00000400,
            FLG_HEAP_ENABLE_TAGGING = 0x00000800,
            FLG_USER_STACK_TRACE_DB = 0x00001000,
            FLG_KERNEL_STACK_TRACE_DB = 0x00002000,
            FLG_MAINTAIN_OBJECT_TYPELIST = 0x00004000,
            FLG_HEAP_ENABLE_TAG_BY_DLL = 0x00008000,
            FLG_DISABLE_STACK_EXTENSION = 0x00010000,
            FLG_ENABLE_CSRDEBUG = 0x00020000,
            FLG_ENABLE_KDEBUG_SYMBOL_LOAD = 0x00040000,
            FLG_DISABLE_PAGE_KERNEL_STACKS = 0x00080000,
            FLG_ENABLE_SYSTEM_CRIT_BREAKS = 0x00100000,
            FLG_HEAP_DISABLE_COALESCING = 0x00200000,
            FLG_ENABLE_CLOSE_EXCEPTIONS = 0x00400000,
            FLG_ENABLE_EXCEPTION_LOGGING = 0x00800000,
            FLG_ENABLE_HANDLE_TYPE_TAGGING = 0x01000000,
            FLG_HEAP_PAGE_ALLOCS = 0x02000000,
            FLG_DEBUG_INITIAL_COMMAND_EX = 0x04000000,
            FLG_DISABLE_DBGPRINT = 0x08000000,
            FLG_CRITSEC_EVENT_CREATION = 0x10000000,
            FLG_LDR_TOP_DOWN = 0x20000000,
            FLG_ENABLE_HANDLE_EXCEPTIONS = 0x40000000,
            FLG_DISABLE_PROTDLLS = 0x80000000
        }

        /// <summary>Information classes of NtQuerySystemInformation (SYSTEM_INFORMATION_CLASS).</summary>
        public enum SystemInformationClass : int
        {
            SystemBasicInformation = 0,
            SystemProcessorInformation = 1,
            SystemPerformanceInformation = 2,
            SystemTimeOfDayInformation = 3,
            SystemProcessInformation = 5,
            SystemGlobalFlag = 9,
            SystemModuleInformation = 11,
            SystemHandleInformation = 16,
            SystemLoadAndCallImage = 38
        }

        /// <summary>Information classes of NtQueryInformationProcess (PROCESSINFOCLASS).</summary>
        public enum ProcessInformationClass : int
        {
            ProcessBasicInformation = 0,
            ProcessWow64Information = 26,
            ProcessImageFileName = 27
        }

        /// <summary>WOW64 state of a process.</summary>
        public enum ProcessWow64State : int
        {
            /// <summary>Application value: the state could not be determined.</summary>
            STATE_WOW_UNKNOWN = -1,
            /// <summary>Application value: a native process (not running under WOW64).</summary>
            STATE_WOW_NATIVE = 0,
            /// <summary>Application value: a 32-bit process running under WOW64.</summary>
            STATE_WOW_WOW64 = 1
        }

        /// <summary>Priority of a process (the base priority of its priority class).</summary>
        public enum ProcessPriority : uint
        {
            /// <summary>Application value: the priority could not be determined.</summary>
            REALTIME_PRIORITY_CLASS_UNKNOWN = 0,
            IDLE_PRIORITY_CLASS = 4,
            BELOW_NORMAL_PRIORITY_CLASS = 6,
            NORMAL_PRIORITY_CLASS = 8,
            ABOVE_NORMAL_PRIORITY_CLASS = 10,
            HIGH_PRIORITY_CLASS = 13,
            REALTIME_PRIORITY_CLASS = 24
        }

        /// <summary>Flags of QueryFullProcessImageName.</summary>
        public enum QueryFullProcessImageNameFlags : uint
        {
            PROCESS_NAME_DOS = 0,
            PROCESS_NAME_NATIVE = 1
        }

        /// <summary>Flags of CreateToolhelp32Snapshot (tlhelp32.h TH32CS_*).</summary>
        [Flags]
        public enum SnapshotFlags : uint
        {
            HeapList = 0x00000001,
            Process = 0x00000002,
            Thread = 0x00000004,
            Module = 0x00000008,
            Module32 = 0x00000010,
            All = 0x0000001F,
            Inherit = 0x80000000
        }

        /// <summary>Types of a minidump (dbghelp.h MINIDUMP_TYPE).</summary>
        [Flags]
        public enum MINIDUMP_TYPE : uint
        {
            MiniDumpNormal = 0x00000000,
            MiniDumpWithDataSegs = 0x00000001,
            MiniDumpWithFullMemory = 0x00000002,
            MiniDumpWithHandleData = 0x00000004
        }

        /// <summary>Error modes of SetErrorMode (winbase.h SEM_*).</summary>
        [Flags]
        public enum SetErrorModeFlags : uint
        {
            SEM_SYSTEM_DEFAULT = 0x0000,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOOPENFILEERRORBOX = 0x8000
        }

        /// <summary>Flags of FormatMessage (winbase.h FORMAT_MESSAGE_*).</summary>
        [Flags]
        public enum FormatMessageFlags : uint
        {
            FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100,
            FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200,
            FORMAT_MESSAGE_FROM_STRING = 0x00000400,
            FORMAT_MESSAGE_FROM_HMODULE = 0x00000800,
            FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000,
            FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x00002000
        }

        /// <summary>Flags of LoadLibraryEx (winbase.h LOAD_*).</summary>
        [Flags]
        public enum LoadLibraryFlags : uint
        {
            DONT_RESOLVE_DLL_REFERENCES = 0x00000001,
            LOAD_LIBRARY_AS_DATAFILE = 0x00000002,
            LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008,
            LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010,
            LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020,
            LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040
        }

        /// <summary>Predefined resource types (winuser.h RT_*).</summary>
        public enum BinaryResourceTypes : uint
        {
            RT_CURSOR = 1,
            RT_BITMAP = 2,
            RT_ICON = 3,
            RT_MENU = 4,
            RT_DIALOG = 5,
            RT_STRING = 6,
            RT_RCDATA = 10,
            RT_GROUP_ICON = 14,
            RT_VERSION = 16,
            RT_MANIFEST = 24
        }

        /// <summary>Subsystems of a PE image (winnt.h IMAGE_SUBSYSTEM_*).</summary>
        public enum PE_FILE_SUBSYSTEMS : ushort
        {
            IMAGE_SUBSYSTEM_UNKNOWN = 0,
            IMAGE_SUBSYSTEM_NATIVE = 1,
            IMAGE_SUBSYSTEM_WINDOWS_GUI = 2,
            IMAGE_SUBSYSTEM_WINDOWS_CUI = 3,
            IMAGE_SUBSYSTEM_OS2_CUI = 5,
            IMAGE_SUBSYSTEM_POSIX_CUI = 7,
            IMAGE_SUBSYSTEM_NATIVE_WINDOWS = 8,
            IMAGE_SUBSYSTEM_WINDOWS_CE_GUI = 9,
            IMAGE_SUBSYSTEM_EFI_APPLICATION = 10,
            IMAGE_SUBSYSTEM_EFI_BOOT_SERVICE_DRIVER = 11,
            IMAGE_SUBSYSTEM_EFI_RUNTIME_DRIVER = 12,
            IMAGE_SUBSYSTEM_EFI_ROM = 13,
            IMAGE_SUBSYSTEM_XBOX = 14,
            IMAGE_SUBSYSTEM_WINDOWS_BOOT_APPLICATION = 16
        }

        #endregion

        #region Memory / Heaps

        /// <summary>Allocation types and states of virtual memory (winnt.h MEM_*).</summary>
        [Flags]
        public enum MEMORY_STATE : uint
        {
            MEM_COMMIT = 0x00001000,
            MEM_RESERVE = 0x00002000,
            MEM_DECOMMIT = 0x00004000,
            MEM_RELEASE = 0x00008000,
            MEM_FREE = 0x00010000,
            MEM_RESET = 0x00080000,
            MEM_TOP_DOWN = 0x00100000
        }

        /// <summary>Memory protection constants (winnt.h PAGE_*).</summary>
        [Flags]
        public enum MEMORY_PROTECTION : uint
        {
            PAGE_NOACCESS = 0x01,
            PAGE_READONLY = 0x02,
            PAGE_READWRITE = 0x04,
            PAGE_WRITECOPY = 0x08,
            PAGE_EXECUTE = 0x10,
            PAGE_EXECUTE_READ = 0x20,
            PAGE_EXECUTE_READWRITE = 0x40,
            PAGE_EXECUTE_WRITECOPY = 0x80,
            PAGE_GUARD = 0x100,
            PAGE_NOCACHE = 0x200
        }

        /// <summary>Flags of HeapCreate (winnt.h HEAP_*).</summary>
        [Flags]
        public enum HeapCreateFlags : uint
        {
            HEAP_NO_FLAGS_ZERO = 0x00000000,
            HEAP_NO_SERIALIZE = 0x00000001,
            HEAP_GENERATE_EXCEPTIONS = 0x00000004,
            HEAP_CREATE_ENABLE_EXECUTE = 0x00040000
        }

        /// <summary>Flags of HeapAlloc (winnt.h HEAP_*).</summary>
        [Flags]
        public enum HeapAllocFlags : uint
        {
            HEAP_NO_FLAGS_ZERO = 0x00000000,
            HEAP_NO_SERIALIZE = 0x00000001,
            HEAP_GENERATE_EXCEPTIONS = 0x00000004,
            HEAP_ZERO_MEMORY = 0x00000008
        }

        /// <summary>Flags of HeapFree (winnt.h HEAP_*).</summary>
        [Flags]
        public enum HeapFreeFlags : uint
        {
            HEAP_NO_FLAGS_ZERO = 0x00000000,
            HEAP_NO_SERIALIZE = 0x00000001
        }

        /// <summary>Flags of HeapCompact (winnt.h HEAP_*).</summary>
        [Flags]
        public enum HeapCompactFlags : uint
        {
            HEAP_NO_FLAGS_ZERO = 0x00000000,
            HEAP_NO_SERIALIZE = 0x00000001
        }

        /// <summary>Flags of HeapValidate (winnt.h HEAP_*).</summary>
        [Flags]
        public enum HeapValidateFlags : uint
        {
            HEAP_NO_FLAGS_ZERO = 0x00000000,
            HEAP_NO_SERIALIZE = 0x00000001
        }

        #endregion

        #region Files

        /// <summary>Access rights of CreateFile.</summary>
        [Flags]
        public enum EFileAccess : uint
        {
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000,
            /// <summary>Application value: GENERIC_READ | GENERIC_WRITE.</summary>
            GenericReadWrite = 0xC0000000
        }

        /// <summary>Share modes of CreateFile (winnt.h FILE_SHARE_*).</summary>
        [Flags]
        public enum EFileShare : uint
        {
            None = 0x00000000,
            Read = 0x00000001,
            Write = 0x00000002,
            Delete = 0x00000004
        }

        /// <summary>Creation dispositions of CreateFile.</summary>
        public enum ECreationDisposition : uint
        {
            New = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5
        }

        /// <summary>Attributes and flags of CreateFile.</summary>
        [Flags]
        public enum EFileAttributes : uint
        {
            /// <summary>Application value: no attribute or flag.</summary>
            GenericZero = 0x00000000,
            Readonly = 0x00000001,
            Hidden = 0x00000002,
            System = 0x00000004,
            Directory = 0x00000010,
            Archive = 0x00000020,
            Normal = 0x00000080,
            Temporary = 0x00000100,
            BackupSemantics = 0x02000000,
            DeleteOnClose = 0x04000000,
            Overlapped = 0x40000000,
            WriteThrough = 0x80000000
        }

        /// <summary>Share access of NtCreateFile (FILE_SHARE_*).</summary>
        [Flags]
        public enum FileShareMode : uint
        {
            None = 0x00000000,
            Read = 0x00000001,
            Write = 0x00000002,
            Delete = 0x00000004
        }

        /// <summary>Create dispositions of NtCreateFile (FILE_SUPERSEDE ...).</summary>
        public enum FileCreationDisposition : uint
        {
            Supersede = 0,
            Open = 1,
            Create = 2,
            OpenIf = 3,
            Overwrite = 4,
            OverwriteIf = 5
        }

        /// <summary>Create options of NtCreateFile (FILE_* options).</summary>
        [Flags]
        public enum FileCreateOptions : uint
        {
            DirectoryFile = 0x00000001,
            WriteThrough = 0x00000002,
            SequentialOnly = 0x00000004,
            SynchronousIoAlert = 0x00000010,
            SynchronousIoNonAlert = 0x00000020,
            NonDirectoryFile = 0x00000040,
            OpenForBackupIntent = 0x00004000
        }

        /// <summary>Flags of MoveFileEx (winbase.h MOVEFILE_*).</summary>
        [Flags]
        public enum MoveFileFlags : uint
        {
            MOVEFILE_REPLACE_EXISTING = 0x00000001,
            MOVEFILE_COPY_ALLOWED = 0x00000002,
            MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004,
            MOVEFILE_WRITE_THROUGH = 0x00000008
        }

        /// <summary>File operations of SHFileOperation (shellapi.h FO_*), plus the application's backup operation.</summary>
        public enum FileOperationType : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004,
            /// <summary>Application value: a backup (copy into a backup folder).</summary>
            FO_BACKUP = 0x0005
        }

        /// <summary>File operations of SHFILEOPSTRUCT.wFunc (shellapi.h FO_*).</summary>
        public enum FO_Func : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004
        }

        /// <summary>Flags of SHFILEOPSTRUCT.fFlags (shellapi.h FOF_*).</summary>
        [Flags]
        public enum FILEOP_FLAGS : ushort
        {
            FOF_MULTIDESTFILES = 0x0001,
            FOF_CONFIRMMOUSE = 0x0002,
            FOF_SILENT = 0x0004,
            FOF_RENAMEONCOLLISION = 0x0008,
            FOF_NOCONFIRMATION = 0x0010,
            FOF_WANTMAPPINGHANDLE = 0x0020,
            FOF_ALLOWUNDO = 0x0040,
            FOF_FILESONLY = 0x0080,
            FOF_SIMPLEPROGRESS = 0x0100,
            FOF_NOCONFIRMMKDIR = 0x0200,
            FOF_NOERRORUI = 0x0400,
            FOF_NOCOPYSECURITYATTRIBS = 0x0800,
            FOF_NORECURSION = 0x1000,
            FOF_NO_CONNECTED_ELEMENTS = 0x2000,
            FOF_WANTNUKEWARNING = 0x4000
        }

        /// <summary>Path length limits (windef.h MAX_PATH).</summary>
        public enum FilePathLengths : uint
        {
            MAX_PATH = 260
        }

        #endregion

        #region Registry

        /// <summary>Predefined registry keys (winreg.h HKEY_*).</summary>
        public enum HKEY_PredefinedKeys : uint
        {
            HKEY_CLASSES_ROOT = 0x80000000,
            HKEY_CURRENT_USER = 0x80000001,
            HKEY_LOCAL_MACHINE = 0x80000002,
            HKEY_USERS = 0x80000003,
            HKEY_PERFORMANCE_DATA = 0x80000004,
            HKEY_CURRENT_CONFIG = 0x80000005
        }

        /// <summary>Registry value types (winnt.h REG_*).</summary>
        public enum RegDataType : uint
        {
            Unknown = 0,
            String = 1,
            ExpandString = 2,
            Binary = 3,
            DWordLittleEndian = 4,
            DWordBigEndian = 5,
            Link = 6,
            MultiString = 7,
            ResourceList = 8,
            FullResourceDescriptor = 9,
            ResourceRequirementsList = 10,
            QWordLittleEndian = 11
        }

        /// <summary>Registry value types as returned by the native API (winnt.h REG_*).</summary>
        public enum NativeKeyValueType : uint
        {
            REG_NONE = 0,
            REG_SZ = 1,
            REG_EXPAND_SZ = 2,
            REG_BINARY = 3,
            REG_DWORD = 4,
            REG_DWORD_BIG_ENDIAN = 5,
            REG_LINK = 6,
            REG_MULTI_SZ = 7,
            REG_RESOURCE_LIST = 8,
            REG_FULL_RESOURCE_DESCRIPTOR = 9,
            REG_RESOURCE_REQUIREMENTS_LIST = 10,
            REG_QWORD = 11
        }

        /// <summary>Options of RegCreateKeyEx (winnt.h REG_OPTION_*).</summary>
        [Flags]
        public enum RegOption : uint
        {
            NonVolatile = 0x0,
            Volatile = 0x1,
            CreateLink = 0x2,
            BackupRestore = 0x4,
            OpenLink = 0x8
        }

        /// <summary>Dispositions returned by RegCreateKeyEx (winnt.h REG_*_KEY).</summary>
        public enum RegResult : uint
        {
            /// <summary>Application value: no disposition returned yet.</summary>
            Zero = 0,
            CreatedNewKey = 0x1,
            OpenedExistingKey = 0x2
        }

        /// <summary>Access rights of registry keys (winnt.h KEY_*).</summary>
        [Flags]
        public enum RegSamDesired : uint
        {
            QueryValue = 0x0001,
            SetValue = 0x0002,
            CreateSubKey = 0x0004,
            EnumerateSubKeys = 0x0008,
            Notify = 0x0010,
            CreateLink = 0x0020,
            WOW64_64Key = 0x0100,
            WOW64_32Key = 0x0200,
            Read = 0x20019,
            Write = 0x20006,
            Execute = 0x20019,
            AllAccess = 0xF003F
        }

        /// <summary>Formats of RegSaveKeyEx (winnt.h REG_*_FORMAT).</summary>
        public enum RegSaveKeyExFlags : uint
        {
            REG_STANDARD_FORMAT = 1,
            REG_LATEST_FORMAT = 2,
            REG_NO_COMPRESSION = 4
        }

        /// <summary>Filters of RegNotifyChangeKeyValue (winnt.h REG_NOTIFY_CHANGE_*).</summary>
        [Flags]
        public enum RegistryChangeNotificationFilter : uint
        {
            REG_NOTIFY_CHANGE_NAME = 0x1,
            REG_NOTIFY_CHANGE_ATTRIBUTES = 0x2,
            REG_NOTIFY_CHANGE_LAST_SET = 0x4,
            REG_NOTIFY_CHANGE_SECURITY = 0x8,
            /// <summary>Application value: all four change kinds.</summary>
            REG_NOTIFY_CHANGE_ALL = 0xF
        }

        /// <summary>Information classes of NtQueryValueKey (KEY_VALUE_INFORMATION_CLASS).</summary>
        public enum KeyValueInformationClass : int
        {
            KeyValueBasicInformation = 0,
            KeyValueFullInformation = 1,
            KeyValuePartialInformation = 2
        }

        /// <summary>Attributes of OBJECT_ATTRIBUTES (OBJ_*).</summary>
        [Flags]
        public enum ObjectAttributeFlags : uint
        {
            /// <summary>Application value: no attribute.</summary>
            ZERO = 0x00000000,
            OBJ_INHERIT = 0x00000002,
            OBJ_PERMANENT = 0x00000010,
            OBJ_EXCLUSIVE = 0x00000020,
            OBJ_CASE_INSENSITIVE = 0x00000040,
            OBJ_OPENIF = 0x00000080,
            OBJ_OPENLINK = 0x00000100,
            OBJ_KERNEL_HANDLE = 0x00000200
        }

        #endregion

        #region Services

        /// <summary>Access rights of the service control manager and services (winsvc.h).</summary>
        [Flags]
        public enum ServiceAccessRights : uint
        {
            SERVICE_QUERY_CONFIG = 0x0001,
            SERVICE_CHANGE_CONFIG = 0x0002,
            SERVICE_QUERY_STATUS = 0x0004,
            SERVICE_ENUMERATE_DEPENDENTS = 0x0008,
            SERVICE_START = 0x0010,
            SERVICE_STOP = 0x0020,
            SERVICE_PAUSE_CONTINUE = 0x0040,
            SERVICE_INTERROGATE = 0x0080,
            SERVICE_USER_DEFINED_CONTROL = 0x0100,
            DELETE = 0x00010000,
            SERVICE_ALL_ACCESS = 0x000F01FF,
            /// <summary>SERVICE_NO_CHANGE: keep the current value (ChangeServiceConfig).</summary>
            SERVICE_NO_CHANGE = 0xFFFFFFFF
        }

        /// <summary>Access rights of OpenSCManager (winsvc.h SC_MANAGER_*).</summary>
        [Flags]
        public enum OpenSCManagerDesiredAccess : uint
        {
            SC_MANAGER_CONNECT = 0x0001,
            SC_MANAGER_CREATE_SERVICE = 0x0002,
            SC_MANAGER_ENUMERATE_SERVICE = 0x0004,
            SC_MANAGER_LOCK = 0x0008,
            SC_MANAGER_QUERY_LOCK_STATUS = 0x0010,
            SC_MANAGER_MODIFY_BOOT_CONFIG = 0x0020,
            SC_MANAGER_ALL_ACCESS = 0xF003F
        }

        /// <summary>Access rights of the new service handle of CreateService.</summary>
        [Flags]
        public enum CreateServiceDesiredAccess : uint
        {
            SC_MANAGER_CONNECT = 0x0001,
            SC_MANAGER_CREATE_SERVICE = 0x0002,
            SERVICE_QUERY_CONFIG = 0x0001,
            SERVICE_QUERY_STATUS = 0x0004,
            SERVICE_START = 0x0010,
            SERVICE_ALL_ACCESS = 0x000F01FF
        }

        /// <summary>Service types of CreateService (winnt.h SERVICE_*).</summary>
        [Flags]
        public enum CreateServiceServiceType : uint
        {
            SERVICE_KERNEL_DRIVER = 0x00000001,
            SERVICE_FILE_SYSTEM_DRIVER = 0x00000002,
            SERVICE_WIN32_OWN_PROCESS = 0x00000010,
            SERVICE_WIN32_SHARE_PROCESS = 0x00000020,
            SERVICE_INTERACTIVE_PROCESS = 0x00000100
        }

        /// <summary>Start types of CreateService (winnt.h SERVICE_*_START).</summary>
        public enum CreateServiceStartType : uint
        {
            SERVICE_BOOT_START = 0x00000000,
            SERVICE_SYSTEM_START = 0x00000001,
            SERVICE_AUTO_START = 0x00000002,
            SERVICE_DEMAND_START = 0x00000003,
            SERVICE_DISABLED = 0x00000004
        }

        /// <summary>Error control of CreateService (winnt.h SERVICE_ERROR_*).</summary>
        public enum CreateServiceErrorControl : uint
        {
            SERVICE_ERROR_IGNORE = 0x00000000,
            SERVICE_ERROR_NORMAL = 0x00000001,
            SERVICE_ERROR_SEVERE = 0x00000002,
            SERVICE_ERROR_CRITICAL = 0x00000003
        }

        /// <summary>Start types of a service (winnt.h SERVICE_*_START).</summary>
        public enum ServiceEnablingStates : uint
        {
            SERVICE_BOOT_START = 0x00000000,
            SERVICE_SYSTEM_START = 0x00000001,
            SERVICE_AUTO_START = 0x00000002,
            SERVICE_DEMAND_START = 0x00000003,
            SERVICE_DISABLED = 0x00000004
        }

        /// <summary>Information levels of QueryServiceStatusEx (SC_STATUS_TYPE).</summary>
        public enum ServiceInfoLevel : uint
        {
            SC_STATUS_PROCESS_INFO = 0
        }

        /// <summary>Control codes of ControlService (winsvc.h SERVICE_CONTROL_*).</summary>
        public enum SERVICE_CONTROL : uint
        {
            STOP = 0x00000001,
            PAUSE = 0x00000002,
            CONTINUE = 0x00000003,
            INTERROGATE = 0x00000004,
            SHUTDOWN = 0x00000005
        }

        #endregion

        #region Network

        /// <summary>Connection states of InternetGetConnectedState (wininet.h INTERNET_CONNECTION_*).</summary>
        [Flags]
        public enum InternetConnectionStates : uint
        {
            /// <summary>Application value: no connection flag is set.</summary>
            NONE = 0x00000000,
            INTERNET_CONNECTION_MODEM = 0x00000001,
            INTERNET_CONNECTION_LAN = 0x00000002,
            INTERNET_CONNECTION_PROXY = 0x00000004,
            INTERNET_RAS_INSTALLED = 0x00000010,
            INTERNET_CONNECTION_OFFLINE = 0x00000020,
            INTERNET_CONNECTION_CONFIGURED = 0x00000040,
            /// <summary>Application value: no network connection is available.</summary>
            InternetConnectionNoConnection = 0x40000000,
            /// <summary>Application value: the connection state could not be determined.</summary>
            InternetConnectionStateUnknown = 0x80000000
        }

        /// <summary>Join status of NetGetJoinInformation (lmjoin.h NETSETUP_JOIN_STATUS).</summary>
        public enum NetJoinStatus : int
        {
            NetSetupUnknownStatus = 0,
            NetSetupUnjoined = 1,
            NetSetupWorkgroupName = 2,
            NetSetupDomainName = 3
        }

        /// <summary>Information levels of NetServerEnum.</summary>
        public enum NetComputerEnumerationLevel : uint
        {
            LEVEL_SERVER_INFO_100 = 100,
            LEVEL_SERVER_INFO_101 = 101
        }

        /// <summary>Preferred maximum buffer length of NetServerEnum (lmcons.h MAX_PREFERRED_LENGTH).</summary>
        public enum NetServerEnumBufferAllocLevel : uint
        {
            MAX_PREFERRED_LENGTH = 0xFFFFFFFF
        }

        /// <summary>Information levels of NetWkstaGetInfo.</summary>
        public enum NetWkstaGetInfoLevel : uint
        {
            LEVEL_WKSTA_INFO_100 = 100,
            LEVEL_WKSTA_INFO_101 = 101,
            LEVEL_WKSTA_INFO_102 = 102
        }

        /// <summary>Server types of NetServerEnum (lmserver.h SV_TYPE_*).</summary>
        [Flags]
        public enum SVWorkstationAndServerTypes : uint
        {
            SV_TYPE_WORKSTATION = 0x00000001,
            SV_TYPE_SERVER = 0x00000002,
            SV_TYPE_SQLSERVER = 0x00000004,
            SV_TYPE_DOMAIN_CTRL = 0x00000008,
            SV_TYPE_DOMAIN_BAKCTRL = 0x00000010,
            SV_TYPE_TIME_SOURCE = 0x00000020,
            SV_TYPE_AFP = 0x00000040,
            SV_TYPE_NOVELL = 0x00000080,
            SV_TYPE_DOMAIN_MEMBER = 0x00000100,
            SV_TYPE_PRINTQ_SERVER = 0x00000200,
            SV_TYPE_DIALIN_SERVER = 0x00000400,
            SV_TYPE_XENIX_SERVER = 0x00000800,
            SV_TYPE_SERVER_UNIX = SV_TYPE_XENIX_SERVER,
            SV_TYPE_NT = 0x00001000,
            SV_TYPE_WFW = 0x00002000,
            SV_TYPE_SERVER_MFPN = 0x00004000,
            SV_TYPE_SERVER_NT = 0x00008000,
            SV_TYPE_POTENTIAL_BROWSER = 0x00010000,
            SV_TYPE_BACKUP_BROWSER = 0x00020000,
            SV_TYPE_MASTER_BROWSER = 0x00040000,
            SV_TYPE_DOMAIN_MASTER = 0x00080000,
            SV_TYPE_SERVER_OSF = 0x00100000,
            SV_TYPE_SERVER_VMS = 0x00200000,
            SV_TYPE_WINDOWS = 0x00400000,
            SV_TYPE_DFS = 0x00800000,
            SV_TYPE_CLUSTER_NT = 0x01000000,
            SV_TYPE_TERMINALSERVER = 0x02000000,
            SV_TYPE_CLUSTER_VS_NT = 0x04000000,
            SV_TYPE_DCE = 0x10000000,
            SV_TYPE_ALTERNATE_XPORT = 0x20000000,
            SV_TYPE_LOCAL_LIST_ONLY = 0x40000000,
            SV_TYPE_DOMAIN_ENUM = 0x80000000,
            SV_TYPE_ALL = 0xFFFFFFFF
        }

        /// <summary>Platform identifiers of WKSTA_INFO_102 (lmcons.h PLATFORM_ID_*).</summary>
        public enum WKSTAPlatformID : uint
        {
            /// <summary>Application value: the platform could not be determined.</summary>
            PLATFORM_ID_UNKNOWN_OR_ERROR = 0,
            PLATFORM_ID_DOS = 300,
            PLATFORM_ID_OS2 = 400,
            PLATFORM_ID_NT = 500,
            PLATFORM_ID_OSF = 600,
            PLATFORM_ID_VMS = 700
        }

        /// <summary>Scopes of WNetOpenEnum (winnetwk.h RESOURCE_*).</summary>
        public enum NetResourceScope : uint
        {
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET = 2,
            RESOURCE_REMEMBERED = 3,
            RESOURCE_RECENT = 4,
            RESOURCE_CONTEXT = 5
        }

        /// <summary>Resource types of WNetOpenEnum (winnetwk.h RESOURCETYPE_*).</summary>
        public enum NetResourceType : uint
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2,
            RESOURCETYPE_RESERVED = 8
        }

        /// <summary>Resource usage of WNetOpenEnum (winnetwk.h RESOURCEUSAGE_*).</summary>
        [Flags]
        public enum NetResourceUsage : uint
        {
            /// <summary>Application value: every usage (0 = all resources).</summary>
            RESOURCEUSAGE_EVERYTHING = 0x00000000,
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010,
            RESOURCEUSAGE_ALL = 0x00000013
        }

        /// <summary>Resource types of WNetConnectionDialog / WNetDisconnectDialog (winnetwk.h RESOURCETYPE_*).</summary>
        public enum NetConnectionDialogResourceType : uint
        {
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2
        }

        /// <summary>Network types (winnetwk.h / wnnc.h WNNC_NET_*).</summary>
        public enum WNNetworkTypes : uint
        {
            WNNC_NET_MSNET = 0x00010000,
            WNNC_NET_SMB = 0x00020000,
            WNNC_NET_LANMAN = WNNC_NET_SMB,
            WNNC_NET_NETWARE = 0x00030000,
            WNNC_NET_VINES = 0x00040000,
            WNNC_NET_10NET = 0x00050000,
            WNNC_NET_LOCUS = 0x00060000,
            WNNC_NET_SUN_PC_NFS = 0x00070000,
            WNNC_NET_LANSTEP = 0x00080000,
            WNNC_NET_9TILES = 0x00090000,
            WNNC_NET_LANTASTIC = 0x000A0000,
            WNNC_NET_AS400 = 0x000B0000,
            WNNC_NET_FTP_NFS = 0x000C0000,
            WNNC_NET_PATHWORKS = 0x000D0000,
            WNNC_NET_LIFENET = 0x000E0000,
            WNNC_NET_POWERLAN = 0x000F0000,
            WNNC_NET_BWNFS = 0x00100000,
            WNNC_NET_COGENT = 0x00110000,
            WNNC_NET_FARALLON = 0x00120000,
            WNNC_NET_APPLETALK = 0x00130000,
            WNNC_NET_INTERGRAPH = 0x00140000,
            WNNC_NET_SYMFONET = 0x00150000,
            WNNC_NET_CLEARCASE = 0x00160000,
            WNNC_NET_FRONTIER = 0x00170000,
            WNNC_NET_BMC = 0x00180000,
            WNNC_NET_DCE = 0x00190000,
            WNNC_NET_AVID = 0x001A0000,
            WNNC_NET_DOCUSPACE = 0x001B0000,
            WNNC_NET_MANGOSOFT = 0x001C0000,
            WNNC_NET_SERNET = 0x001D0000,
            WNNC_NET_RIVERFRONT1 = 0x001E0000,
            WNNC_NET_RIVERFRONT2 = 0x001F0000,
            WNNC_NET_DECORB = 0x00200000,
            WNNC_NET_PROTSTOR = 0x00210000,
            WNNC_NET_FJ_REDIR = 0x00220000,
            WNNC_NET_DISTINCT = 0x00230000,
            WNNC_NET_TWINS = 0x00240000,
            WNNC_NET_RDR2SAMPLE = 0x00250000,
            WNNC_NET_CSC = 0x00260000,
            WNNC_NET_3IN1 = 0x00270000,
            WNNC_NET_EXTENDNET = 0x00290000,
            WNNC_NET_STAC = 0x002A0000,
            WNNC_NET_FOXBAT = 0x002B0000,
            WNNC_NET_YAHOO = 0x002C0000,
            WNNC_NET_EXIFS = 0x002D0000,
            WNNC_NET_DAV = 0x002E0000,
            WNNC_NET_KNOWARE = 0x002F0000,
            WNNC_NET_OBJECT_DIRE = 0x00300000,
            WNNC_NET_MASFAX = 0x00310000,
            WNNC_NET_HOB_NFS = 0x00320000,
            WNNC_NET_SHIVA = 0x00330000,
            WNNC_NET_IBMAL = 0x00340000,
            WNNC_NET_LOCK = 0x00350000,
            WNNC_NET_TERMSRV = 0x00360000,
            WNNC_NET_SRT = 0x00370000,
            WNNC_NET_QUINCY = 0x00380000,
            WNNC_NET_OPENAFS = 0x00390000,
            WNNC_NET_AVID1 = 0x003A0000,
            WNNC_NET_DFS = 0x003B0000,
            WNNC_NET_KWNP = 0x003C0000,
            WNNC_NET_ZENWORKS = 0x003D0000,
            WNNC_NET_DRIVEONWEB = 0x003E0000,
            WNNC_NET_VMWARE = 0x003F0000,
            WNNC_NET_RSFX = 0x00400000,
            WNNC_NET_MFILES = 0x00410000,
            WNNC_NET_MS_NFS = 0x00420000,
            WNNC_NET_GOOGLE = 0x00430000
        }

        #endregion

        #region System Restore

        /// <summary>Event types of RESTOREPOINTINFO (srrestoreptapi.h).</summary>
        public enum RestorePointEventType : int
        {
            BEGIN_SYSTEM_CHANGE = 100,
            END_SYSTEM_CHANGE = 101,
            BEGIN_NESTED_SYSTEM_CHANGE = 102,
            END_NESTED_SYSTEM_CHANGE = 103
        }

        /// <summary>Restore point types of RESTOREPOINTINFO (srrestoreptapi.h).</summary>
        public enum RestorePointRestorePtType : int
        {
            APPLICATION_INSTALL = 0,
            APPLICATION_UNINSTALL = 1,
            /// <summary>A manually created restore point (the system checkpoint type, 7).</summary>
            MANUALLY_CREATION = 7,
            DEVICE_DRIVER_INSTALL = 10,
            MODIFY_SETTINGS = 12,
            CANCELLED_OPERATION = 13
        }

        #endregion

        #region Debugging Help

        /// <summary>Symbol options of SymSetOptions (dbghelp.h SYMOPT_*).</summary>
        [Flags]
        public enum SymbolOptions : uint
        {
            /// <summary>Application value: no option is set.</summary>
            NONE = 0x00000000,
            SYMOPT_CASE_INSENSITIVE = 0x00000001,
            SYMOPT_UNDNAME = 0x00000002,
            SYMOPT_DEFERRED_LOADS = 0x00000004,
            SYMOPT_NO_CPP = 0x00000008,
            SYMOPT_LOAD_LINES = 0x00000010,
            SYMOPT_OMAP_FIND_NEAREST = 0x00000020,
            SYMOPT_LOAD_ANYTHING = 0x00000040,
            SYMOPT_IGNORE_CVREC = 0x00000080,
            SYMOPT_NO_UNQUALIFIED_LOADS = 0x00000100,
            SYMOPT_FAIL_CRITICAL_ERRORS = 0x00000200,
            SYMOPT_EXACT_SYMBOLS = 0x00000400,
            SYMOPT_ALLOW_ABSOLUTE_SYMBOLS = 0x00000800,
            SYMOPT_IGNORE_NT_SYMPATH = 0x00001000,
            SYMOPT_INCLUDE_32BIT_MODULES = 0x00002000,
            SYMOPT_PUBLICS_ONLY = 0x00004000,
            SYMOPT_NO_PUBLICS = 0x00008000,
            SYMOPT_AUTO_PUBLICS = 0x00010000,
            SYMOPT_NO_IMAGE_SEARCH = 0x00020000,
            SYMOPT_SECURE = 0x00040000,
            SYMOPT_NO_PROMPTS = 0x00080000,
            SYMOPT_DEBUG = 0x80000000
        }

        /// <summary>Flags of SymLoadModuleEx (dbghelp.h SLMFLAG_*).</summary>
        [Flags]
        public enum SymLoadModuleExFlags : uint
        {
            /// <summary>Application value: no flag is set.</summary>
            SLMFLAG_ZERO_FLAG = 0x00000000,
            SLMFLAG_VIRTUAL = 0x00000001,
            SLMFLAG_NO_SYMBOLS = 0x00000004
        }

        /// <summary>Action codes of the SymRegisterCallback64 callback (dbghelp.h CBA_*).</summary>
        public enum SymRegisterCallbackProc64ActionCode : uint
        {
            CBA_DEFERRED_SYMBOL_LOAD_START = 0x00000001,
            CBA_DEFERRED_SYMBOL_LOAD_COMPLETE = 0x00000002,
            CBA_DEFERRED_SYMBOL_LOAD_FAILURE = 0x00000003,
            CBA_SYMBOLS_UNLOADED = 0x00000004,
            CBA_DUPLICATE_SYMBOL = 0x00000005,
            CBA_READ_MEMORY = 0x00000006,
            CBA_DEFERRED_SYMBOL_LOAD_CANCEL = 0x00000007,
            CBA_SET_OPTIONS = 0x00000008,
            CBA_EVENT = 0x00000010,
            CBA_DEFERRED_SYMBOL_LOAD_PARTIAL = 0x00000020,
            CBA_DEBUG_INFO = 0x10000000,
            CBA_SRCSRV_INFO = 0x20000000,
            CBA_SRCSRV_EVENT = 0x40000000
        }

        #endregion

        #region Volume Shadow Copy

        /// <summary>Time-out of IVssAsync.Wait.</summary>
        public enum IVssAsyncWait : uint
        {
            Infinite = 0xFFFFFFFF
        }

        /// <summary>Backup types of IVssBackupComponents.SetBackupState (vss.h VSS_BACKUP_TYPE).</summary>
        public enum VSS_BACKUP_TYPE : int
        {
            VSS_BT_UNDEFINED = 0,
            VSS_BT_FULL = 1,
            VSS_BT_INCREMENTAL = 2,
            VSS_BT_DIFFERENTIAL = 3,
            VSS_BT_LOG = 4,
            VSS_BT_COPY = 5,
            VSS_BT_OTHER = 6
        }

        /// <summary>Object types of IVssBackupComponents.DeleteSnapshots (vss.h VSS_OBJECT_TYPE).</summary>
        public enum VSS_OBJECT_TYPE : int
        {
            VSS_OBJECT_UNKNOWN = 0,
            VSS_OBJECT_NONE = 1,
            VSS_OBJECT_SNAPSHOT_SET = 2,
            VSS_OBJECT_SNAPSHOT = 3,
            VSS_OBJECT_PROVIDER = 4
        }

        #endregion
    }
}
