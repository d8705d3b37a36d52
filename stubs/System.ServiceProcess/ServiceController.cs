// Stand-in for the .NET Framework assembly System.ServiceProcess (Mono's copy throws
// NotImplementedException on Linux). Same identity (name, version 4.0.0.0, public key), only the
// members that DeviceRemover calls. ServiceController works through the service control manager
// calls of the advapi32.dll stand-in (stubs/win32), so it sees the same service set as the program.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

[assembly: AssemblyTitle("System.ServiceProcess")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.ServiceProcess
{
    /// <summary>The state of a service.</summary>
    public enum ServiceControllerStatus
    {
        ContinuePending = 5,
        Paused = 7,
        PausePending = 6,
        Running = 4,
        StartPending = 2,
        Stopped = 1,
        StopPending = 3
    }

    /// <summary>The type of a service.</summary>
    [Flags]
    public enum ServiceType
    {
        Adapter = 4,
        FileSystemDriver = 2,
        InteractiveProcess = 256,
        KernelDriver = 1,
        RecognizerDriver = 8,
        Win32OwnProcess = 16,
        Win32ShareProcess = 32
    }

    /// <summary>Thrown by WaitForStatus when the service does not reach the state in time.</summary>
    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }

    /// <summary>A service (or driver) of the service control manager.</summary>
    public class ServiceController : Component
    {
        private string machineName = ".";
        private string name;
        private string serviceName;
        private string displayName;
        private bool statusRead;
        private Native.SERVICE_STATUS status;
        private SafeServiceHandle serviceHandle;

        public ServiceController(string name) : this(name, ".")
        {
        }

        public ServiceController(string name, string machineName)
        {
            if (string.IsNullOrEmpty(machineName))
                throw new ArgumentException("Invalid value '" + machineName + "' for parameter 'machineName'.");
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("Invalid value '" + name + "' for parameter 'name'.");
            this.name = name;
            this.machineName = machineName;
        }

        private ServiceController(string machineName, string serviceName, string displayName, Native.SERVICE_STATUS status)
        {
            this.machineName = machineName;
            this.name = this.serviceName = serviceName;
            this.displayName = displayName;
            this.status = status;
            this.statusRead = true;
        }

        /// <summary>The service's key name (a display name given to the constructor is resolved).</summary>
        public string ServiceName
        {
            get
            {
                if (this.serviceName == null)
                    this.ResolveNames();
                return this.serviceName;
            }
        }

        public string DisplayName
        {
            get
            {
                if (this.displayName == null)
                    this.ResolveNames();
                return this.displayName;
            }
        }

        public string MachineName
        {
            get { return this.machineName; }
        }

        public ServiceControllerStatus Status
        {
            get { return (ServiceControllerStatus)this.ReadStatus().dwCurrentState; }
        }

        public ServiceType ServiceType
        {
            get { return (ServiceType)this.ReadStatus().dwServiceType; }
        }

        public bool CanStop
        {
            get { return (this.ReadStatus().dwControlsAccepted & Native.SERVICE_ACCEPT_STOP) != 0; }
        }

        public bool CanPauseAndContinue
        {
            get { return (this.ReadStatus().dwControlsAccepted & Native.SERVICE_ACCEPT_PAUSE_CONTINUE) != 0; }
        }

        /// <summary>The services this service depends on (a group dependency gives the group's services).</summary>
        public ServiceController[] ServicesDependedOn
        {
            get
            {
                List<ServiceController> result = new List<ServiceController>();
                foreach (string dependency in this.ReadConfig().Dependencies)
                {
                    if (dependency.StartsWith("+", StringComparison.Ordinal))
                    {
                        foreach (ServiceController member in Enumerate(this.machineName, Native.SERVICE_WIN32 | Native.SERVICE_DRIVER, dependency.Substring(1)))
                            result.Add(member);
                    }
                    else
                    {
                        result.Add(new ServiceController(dependency, this.machineName));
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>A handle of the service with full access; it is closed by Close or Dispose.</summary>
        public SafeHandle ServiceHandle
        {
            get
            {
                if (this.serviceHandle == null || this.serviceHandle.IsInvalid)
                    this.serviceHandle = this.OpenService(Native.SERVICE_ALL_ACCESS);
                return this.serviceHandle;
            }
        }

        public static ServiceController[] GetServices()
        {
            return GetServices(".");
        }

        public static ServiceController[] GetServices(string machineName)
        {
            return Enumerate(machineName, Native.SERVICE_WIN32, null);
        }

        public static ServiceController[] GetDevices()
        {
            return GetDevices(".");
        }

        public static ServiceController[] GetDevices(string machineName)
        {
            return Enumerate(machineName, Native.SERVICE_DRIVER, null);
        }

        public void Start()
        {
            using (SafeServiceHandle handle = this.OpenService(Native.SERVICE_START))
            {
                if (!Native.StartServiceW(handle, 0, IntPtr.Zero))
                    throw Failure("Cannot start service {0} on computer '{1}'.");
            }
        }

        /// <summary>Stops the service, and first the running services that depend on it.</summary>
        public void Stop()
        {
            foreach (ServiceController dependent in this.DependentServices())
            {
                dependent.Refresh();
                if (dependent.Status != ServiceControllerStatus.Stopped)
                {
                    dependent.Stop();
                    dependent.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                }
            }
            this.Control(Native.SERVICE_CONTROL_STOP, "Cannot stop {0} service on computer '{1}'.");
        }

        public void Pause()
        {
            this.Control(Native.SERVICE_CONTROL_PAUSE, "Cannot pause {0} service on computer '{1}'.");
        }

        public void Continue()
        {
            this.Control(Native.SERVICE_CONTROL_CONTINUE, "Cannot resume {0} service on computer '{1}'.");
        }

        /// <summary>Forgets the state read so far; the next read asks the service control manager.</summary>
        public void Refresh()
        {
            this.statusRead = false;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            this.WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime start = DateTime.UtcNow;
            this.Refresh();
            while (this.Status != desiredStatus)
            {
                if (timeout != TimeSpan.MaxValue && DateTime.UtcNow - start > timeout)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(250);
                this.Refresh();
            }
        }

        public void Close()
        {
            if (this.serviceHandle != null)
            {
                this.serviceHandle.Dispose();
                this.serviceHandle = null;
            }
            this.statusRead = false;
        }

        protected override void Dispose(bool disposing)
        {
            this.Close();
            base.Dispose(disposing);
        }

        private ServiceController[] DependentServices()
        {
            List<ServiceController> result = new List<ServiceController>();
            foreach (ServiceController candidate in Enumerate(this.machineName, Native.SERVICE_WIN32 | Native.SERVICE_DRIVER, null))
            {
                foreach (string dependency in candidate.ReadConfig().Dependencies)
                {
                    if (string.Equals(dependency, this.ServiceName, StringComparison.OrdinalIgnoreCase))
                    {
                        result.Add(candidate);
                        break;
                    }
                }
            }
            return result.ToArray();
        }

        private void Control(int control, string message)
        {
            using (SafeServiceHandle handle = this.OpenService(Native.SERVICE_STOP | Native.SERVICE_PAUSE_CONTINUE | Native.SERVICE_QUERY_STATUS))
            {
                Native.SERVICE_STATUS newStatus = new Native.SERVICE_STATUS();
                if (!Native.ControlService(handle, control, ref newStatus))
                    throw Failure(message);
            }
            this.Refresh();
        }

        private Exception Failure(string message)
        {
            Win32Exception inner = new Win32Exception(Marshal.GetLastWin32Error());
            return new InvalidOperationException(string.Format(message, this.ServiceName, this.machineName), inner);
        }

        private Native.SERVICE_STATUS ReadStatus()
        {
            if (!this.statusRead)
            {
                using (SafeServiceHandle handle = this.OpenService(Native.SERVICE_QUERY_STATUS))
                {
                    if (!Native.QueryServiceStatus(handle, out this.status))
                        throw Failure("Cannot open {0} service on computer '{1}'.");
                }
                this.statusRead = true;
            }
            return this.status;
        }

        private ServiceConfig ReadConfig()
        {
            using (SafeServiceHandle handle = this.OpenService(Native.SERVICE_QUERY_CONFIG))
            {
                return ServiceConfig.Query(handle);
            }
        }

        /// <summary>Finds the key and display name: the name given may be either.</summary>
        private void ResolveNames()
        {
            if (this.name == null)
                throw new ArgumentException("Service name  contains invalid characters, is empty, or is too long (max length = 80).");
            using (SafeServiceHandle manager = OpenManager(this.machineName))
            {
                SafeServiceHandle handle = Native.OpenServiceW(manager, this.name, Native.SERVICE_QUERY_CONFIG);
                if (!handle.IsInvalid)
                {
                    using (handle)
                    {
                        ServiceConfig config = ServiceConfig.Query(handle);
                        this.displayName = config.DisplayName;
                        this.serviceName = this.name;
                        return;
                    }
                }
                foreach (ServiceController candidate in Enumerate(this.machineName, Native.SERVICE_WIN32 | Native.SERVICE_DRIVER, null))
                {
                    if (string.Equals(candidate.displayName, this.name, StringComparison.OrdinalIgnoreCase))
                    {
                        this.serviceName = candidate.serviceName;
                        this.displayName = candidate.displayName;
                        return;
                    }
                }
            }
            throw new InvalidOperationException(string.Format("Service {0} was not found on computer '{1}'.", this.name, this.machineName),
                new Win32Exception(Native.ERROR_SERVICE_DOES_NOT_EXIST));
        }

        private SafeServiceHandle OpenService(int access)
        {
            using (SafeServiceHandle manager = OpenManager(this.machineName))
            {
                SafeServiceHandle handle = Native.OpenServiceW(manager, this.ServiceName, access);
                if (handle.IsInvalid)
                    throw Failure("Cannot open {0} service on computer '{1}'.");
                return handle;
            }
        }

        private static SafeServiceHandle OpenManager(string machineName)
        {
            SafeServiceHandle manager = Native.OpenSCManagerW(machineName == "." ? null : machineName, null, Native.SC_MANAGER_CONNECT | Native.SC_MANAGER_ENUMERATE_SERVICE);
            if (manager.IsInvalid)
            {
                throw new InvalidOperationException(string.Format("Cannot open Service Control Manager on computer '{0}'. This operation might require other privileges.", machineName),
                    new Win32Exception(Marshal.GetLastWin32Error()));
            }
            return manager;
        }

        private static ServiceController[] Enumerate(string machineName, int serviceType, string group)
        {
            if (string.IsNullOrEmpty(machineName))
                throw new ArgumentException("Invalid value '" + machineName + "' for parameter 'machineName'.");
            using (SafeServiceHandle manager = OpenManager(machineName))
            {
                int needed, count, resume = 0;
                Native.EnumServicesStatusExW(manager, 0, serviceType, Native.SERVICE_STATE_ALL, IntPtr.Zero, 0, out needed, out count, ref resume, group);
                IntPtr buffer = Marshal.AllocHGlobal(Math.Max(needed, 1));
                try
                {
                    resume = 0;
                    if (!Native.EnumServicesStatusExW(manager, 0, serviceType, Native.SERVICE_STATE_ALL, buffer, needed, out needed, out count, ref resume, group))
                        throw new InvalidOperationException("Cannot enumerate the services on computer '" + machineName + "'.", new Win32Exception(Marshal.GetLastWin32Error()));
                    ServiceController[] result = new ServiceController[count];
                    int size = Marshal.SizeOf(typeof(Native.ENUM_SERVICE_STATUS_PROCESS));
                    for (int i = 0; i < count; i++)
                    {
                        Native.ENUM_SERVICE_STATUS_PROCESS entry = (Native.ENUM_SERVICE_STATUS_PROCESS)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(Native.ENUM_SERVICE_STATUS_PROCESS));
                        Native.SERVICE_STATUS s = new Native.SERVICE_STATUS();
                        s.dwServiceType = entry.dwServiceType;
                        s.dwCurrentState = entry.dwCurrentState;
                        s.dwControlsAccepted = entry.dwControlsAccepted;
                        result[i] = new ServiceController(machineName, Marshal.PtrToStringUni(entry.lpServiceName), Marshal.PtrToStringUni(entry.lpDisplayName), s);
                    }
                    return result;
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
    }

    /// <summary>A handle of the service control manager or of a service.</summary>
    internal sealed class SafeServiceHandle : SafeHandle
    {
        public SafeServiceHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return this.handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            return Native.CloseServiceHandle(this.handle);
        }
    }

    /// <summary>The configuration of a service (QueryServiceConfigW).</summary>
    internal sealed class ServiceConfig
    {
        public string DisplayName;
        public List<string> Dependencies = new List<string>();

        public static ServiceConfig Query(SafeServiceHandle handle)
        {
            int needed;
            Native.QueryServiceConfigW(handle, IntPtr.Zero, 0, out needed);
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(needed, 1));
            try
            {
                if (!Native.QueryServiceConfigW(handle, buffer, needed, out needed))
                    throw new InvalidOperationException("Cannot read the service configuration.", new Win32Exception(Marshal.GetLastWin32Error()));
                Native.QUERY_SERVICE_CONFIG config = (Native.QUERY_SERVICE_CONFIG)Marshal.PtrToStructure(buffer, typeof(Native.QUERY_SERVICE_CONFIG));
                ServiceConfig result = new ServiceConfig();
                result.DisplayName = Marshal.PtrToStringUni(config.lpDisplayName);
                // The dependencies are a list of strings ended by an empty one.
                IntPtr p = config.lpDependencies;
                while (p != IntPtr.Zero)
                {
                    string dependency = Marshal.PtrToStringUni(p);
                    if (string.IsNullOrEmpty(dependency))
                        break;
                    result.Dependencies.Add(dependency);
                    p = new IntPtr(p.ToInt64() + (dependency.Length + 1) * 2);
                }
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

    /// <summary>The service control manager calls (advapi32.dll).</summary>
    internal static class Native
    {
        public const int SC_MANAGER_CONNECT = 0x0001;
        public const int SC_MANAGER_ENUMERATE_SERVICE = 0x0004;
        public const int SERVICE_QUERY_CONFIG = 0x0001;
        public const int SERVICE_QUERY_STATUS = 0x0004;
        public const int SERVICE_START = 0x0010;
        public const int SERVICE_STOP = 0x0020;
        public const int SERVICE_PAUSE_CONTINUE = 0x0040;
        public const int SERVICE_ALL_ACCESS = 0xF01FF;
        public const int SERVICE_DRIVER = 0x0B;
        public const int SERVICE_WIN32 = 0x30;
        public const int SERVICE_STATE_ALL = 3;
        public const int SERVICE_ACCEPT_STOP = 0x1;
        public const int SERVICE_ACCEPT_PAUSE_CONTINUE = 0x2;
        public const int SERVICE_CONTROL_STOP = 1;
        public const int SERVICE_CONTROL_PAUSE = 2;
        public const int SERVICE_CONTROL_CONTINUE = 3;
        public const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;

        [StructLayout(LayoutKind.Sequential)]
        public struct SERVICE_STATUS
        {
            public int dwServiceType;
            public int dwCurrentState;
            public int dwControlsAccepted;
            public int dwWin32ExitCode;
            public int dwServiceSpecificExitCode;
            public int dwCheckPoint;
            public int dwWaitHint;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ENUM_SERVICE_STATUS_PROCESS
        {
            public IntPtr lpServiceName;
            public IntPtr lpDisplayName;
            public int dwServiceType;
            public int dwCurrentState;
            public int dwControlsAccepted;
            public int dwWin32ExitCode;
            public int dwServiceSpecificExitCode;
            public int dwCheckPoint;
            public int dwWaitHint;
            public int dwProcessId;
            public int dwServiceFlags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct QUERY_SERVICE_CONFIG
        {
            public int dwServiceType;
            public int dwStartType;
            public int dwErrorControl;
            public IntPtr lpBinaryPathName;
            public IntPtr lpLoadOrderGroup;
            public int dwTagId;
            public IntPtr lpDependencies;
            public IntPtr lpServiceStartName;
            public IntPtr lpDisplayName;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern SafeServiceHandle OpenSCManagerW(string machineName, string databaseName, int access);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern SafeServiceHandle OpenServiceW(SafeServiceHandle manager, string serviceName, int access);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool EnumServicesStatusExW(SafeServiceHandle manager, int infoLevel, int serviceType, int serviceState, IntPtr services,
                                                        int bufSize, out int bytesNeeded, out int servicesReturned, ref int resumeHandle, string groupName);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool QueryServiceStatus(SafeServiceHandle service, out SERVICE_STATUS status);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool QueryServiceConfigW(SafeServiceHandle service, IntPtr config, int bufSize, out int bytesNeeded);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool StartServiceW(SafeServiceHandle service, int numArgs, IntPtr args);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool ControlService(SafeServiceHandle service, int control, ref SERVICE_STATUS status);
    }
}
