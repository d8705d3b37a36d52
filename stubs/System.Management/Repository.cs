// Stand-in for System.Management: the WMI repository of the local machine. Its classes read the
// device set (setupapi.dll/cfgmgr32.dll stand-ins), the service set (advapi32.dll stand-in), Mono's event logs and
// /proc, so WMI shows what the program sees through the Windows calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace System.Management
{
    internal static class Repository
    {
        public const string DefaultNamespace = @"root\CIMV2";

        /// <summary>A class: its name and its properties (name, CIM type, array or not).</summary>
        public sealed class ClassDefinition
        {
            public string Name;
            public string[] Names;
            public CimType[] Types;
            public bool[] Arrays;
            public Func<List<ManagementBaseObject>> Instances;

            public ClassDefinition(string name, string properties, Func<List<ManagementBaseObject>> instances)
            {
                this.Name = name;
                this.Instances = instances;
                // "Name:Type" pairs separated by ','; "[]" after the type marks an array.
                string[] parts = properties.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                this.Names = new string[parts.Length];
                this.Types = new CimType[parts.Length];
                this.Arrays = new bool[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    string[] nt = parts[i].Trim().Split(':');
                    this.Names[i] = nt[0];
                    this.Arrays[i] = nt[1].EndsWith("[]", StringComparison.Ordinal);
                    this.Types[i] = (CimType)Enum.Parse(typeof(CimType), nt[1].TrimEnd('[', ']'));
                }
            }
        }

        private static readonly Dictionary<string, List<ClassDefinition>> namespaces = new Dictionary<string, List<ClassDefinition>>(StringComparer.OrdinalIgnoreCase);

        static Repository()
        {
            namespaces["root"] = new List<ClassDefinition>();
            namespaces[@"root\CIMV2"] = new List<ClassDefinition>
            {
                new ClassDefinition("Win32_PnPEntity",
                    "Caption:String,ClassGuid:String,CompatibleID:String[],ConfigManagerErrorCode:UInt32,ConfigManagerUserConfig:Boolean," +
                    "CreationClassName:String,Description:String,DeviceID:String,HardwareID:String[],Manufacturer:String,Name:String," +
                    "PNPClass:String,PNPDeviceID:String,Present:Boolean,Service:String,Status:String,SystemCreationClassName:String,SystemName:String",
                    PnPEntities),
                new ClassDefinition("Win32_Service", ServiceProperties, () => Services(false)),
                new ClassDefinition("Win32_SystemDriver", ServiceProperties, () => Services(true)),
                new ClassDefinition("Win32_Process",
                    "Caption:String,CommandLine:String,CreationClassName:String,Description:String,ExecutablePath:String,Handle:String," +
                    "Name:String,ParentProcessId:UInt32,Priority:UInt32,ProcessId:UInt32,SessionId:UInt32,ThreadCount:UInt32,WorkingSetSize:UInt64",
                    Processes),
                new ClassDefinition("Win32_OperatingSystem",
                    "Caption:String,CSDVersion:String,CSName:String,MaxProcessMemorySize:UInt64,Name:String,OSArchitecture:String," +
                    "SystemDirectory:String,Version:String",
                    OperatingSystem),
                new ClassDefinition("Win32_Processor", "CurrentClockSpeed:UInt32,DeviceID:String,MaxClockSpeed:UInt32,Name:String", Processors),
                new ClassDefinition("Win32_NTLogEvent",
                    "Category:UInt16,CategoryString:String,ComputerName:String,Data:UInt8[],EventCode:UInt16,EventIdentifier:UInt32," +
                    "EventType:UInt8,InsertionStrings:String[],Logfile:String,Message:String,RecordNumber:UInt32,SourceName:String," +
                    "TimeGenerated:DateTime,TimeWritten:DateTime,Type:String,User:String",
                    NTLogEvents),
            };
            // The restore points that the srclient.dll stand-in made (stubs/win32/srclient.c).
            namespaces[@"root\default"] = new List<ClassDefinition>
            {
                new ClassDefinition("SystemRestore", "CreationTime:String,Description:String,EventType:UInt32,RestorePointType:UInt32,SequenceNumber:UInt32",
                    RestorePoints),
            };
        }

        public static string MachineName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>Checks a scope path ("\\server\namespace" or "namespace") and returns the namespace.</summary>
        public static string Connect(string path)
        {
            string ns = string.IsNullOrEmpty(path) ? DefaultNamespace : path.Replace('/', '\\');
            if (ns.StartsWith(@"\\", StringComparison.Ordinal))
            {
                int slash = ns.IndexOf('\\', 2);
                string server = slash < 0 ? ns.Substring(2) : ns.Substring(2, slash - 2);
                if (server != "." && !string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(server, MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
                }
                ns = slash < 0 ? DefaultNamespace : ns.Substring(slash + 1);
            }
            ns = ns.Trim('\\');
            foreach (string known in namespaces.Keys)
            {
                if (string.Equals(known, ns, StringComparison.OrdinalIgnoreCase))
                    return known;
            }
            throw new ManagementException("Invalid namespace ");
        }

        public static ClassDefinition FindClass(string ns, string className)
        {
            foreach (ClassDefinition c in namespaces[ns])
            {
                if (string.Equals(c.Name, className, StringComparison.OrdinalIgnoreCase))
                    return c;
            }
            if (string.Equals(className, "__NAMESPACE", StringComparison.OrdinalIgnoreCase))
                return new ClassDefinition("__NAMESPACE", "Name:String", () => ChildNamespaces(ns));
            throw new ManagementException("Invalid class ");
        }

        /// <summary>The classes of a namespace (meta_class).</summary>
        public static List<ManagementBaseObject> Classes(string ns)
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (ClassDefinition c in namespaces[ns])
                result.Add(new ManagementClass(ns, c));
            return result;
        }

        public static List<ManagementBaseObject> Instances(string ns, string className)
        {
            return FindClass(ns, className).Instances();
        }

        /// <summary>Gives a class object its system properties and its properties without values.</summary>
        public static void DescribeClass(ManagementBaseObject o, ClassDefinition c)
        {
            o.className = c.Name;
            o.properties.Clear();
            o.systemProperties.Clear();
            AddSystemProperties(o, c.Name, null, 1);
            for (int i = 0; i < c.Names.Length; i++)
                o.properties.Add(new PropertyData(c.Names[i], c.Types[i], c.Arrays[i], null));
        }

        private static void AddSystemProperties(ManagementBaseObject o, string className, string relPath, int genus)
        {
            string rel = relPath ?? className;
            o.systemProperties.Add(new PropertyData("__GENUS", CimType.SInt32, false, genus));
            o.systemProperties.Add(new PropertyData("__CLASS", CimType.String, false, className));
            o.systemProperties.Add(new PropertyData("__RELPATH", CimType.String, false, rel));
            o.systemProperties.Add(new PropertyData("__SERVER", CimType.String, false, MachineName));
            o.systemProperties.Add(new PropertyData("__NAMESPACE", CimType.String, false, o.namespacePath));
            o.systemProperties.Add(new PropertyData("__PATH", CimType.String, false, @"\\" + MachineName + @"\" + o.namespacePath + ":" + rel));
        }

        /// <summary>Makes an instance: values are given in the order of the class's properties.</summary>
        private static ManagementObject Instance(string ns, string className, string keyName, params object[] values)
        {
            ClassDefinition c = FindClass(ns, className);
            ManagementObject o = new ManagementObject();
            o.namespacePath = ns;
            o.className = c.Name;
            // keyName: the key property, or the keys separated by ',' (Win32_NTLogEvent: Logfile,RecordNumber).
            List<string> keys = new List<string>();
            string[] keyNames = keyName.Split(',');
            for (int i = 0; i < c.Names.Length; i++)
            {
                o.properties.Add(new PropertyData(c.Names[i], c.Types[i], c.Arrays[i], values[i]));
                if (Array.IndexOf(keyNames, c.Names[i]) >= 0)
                    keys.Add(c.Names[i] + (values[i] is string || values[i] == null ? "=\"" + Convert.ToString(values[i], CultureInfo.InvariantCulture).Replace("\\", "\\\\") + "\""
                                                                                   : "=" + Convert.ToString(values[i], CultureInfo.InvariantCulture)));
            }
            string rel = c.Name + "." + string.Join(",", keys.ToArray());
            AddSystemProperties(o, c.Name, rel, 2);
            return o;
        }

        private static List<ManagementBaseObject> ChildNamespaces(string ns)
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (string known in namespaces.Keys)
            {
                int cut = known.LastIndexOf('\\');
                if (cut > 0 && string.Equals(known.Substring(0, cut), ns, StringComparison.OrdinalIgnoreCase))
                {
                    ManagementObject o = new ManagementObject();
                    o.namespacePath = ns;
                    o.className = "__NAMESPACE";
                    o.properties.Add(new PropertyData("Name", CimType.String, false, known.Substring(cut + 1)));
                    AddSystemProperties(o, "__NAMESPACE", "__NAMESPACE.Name=\"" + known.Substring(cut + 1) + "\"", 2);
                    result.Add(o);
                }
            }
            return result;
        }

        // ---- Win32_PnPEntity ----

        private static List<ManagementBaseObject> PnPEntities()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            Guid none = Guid.Empty;
            IntPtr set = Native.SetupDiGetClassDevsExW(ref none, IntPtr.Zero, IntPtr.Zero, Native.DIGCF_PRESENT | Native.DIGCF_ALLCLASSES, IntPtr.Zero, null, IntPtr.Zero);
            if (set == IntPtr.Zero || set == new IntPtr(-1))
                return result;
            try
            {
                Native.SP_DEVINFO_DATA data = new Native.SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(Native.SP_DEVINFO_DATA));
                for (int i = 0; Native.SetupDiEnumDeviceInfo(set, i, ref data); i++)
                {
                    StringBuilder id = new StringBuilder(1024);
                    int required;
                    if (!Native.SetupDiGetDeviceInstanceIdW(set, ref data, id, id.Capacity, out required))
                        continue;
                    int status = 0, problem = 0;
                    Native.CM_Get_DevNode_Status_Ex(out status, out problem, data.DevInst, 0, IntPtr.Zero);
                    string description = (string)Property(set, ref data, Native.SPDRP_DEVICEDESC);
                    string friendly = (string)Property(set, ref data, Native.SPDRP_FRIENDLYNAME);
                    string name = friendly ?? description;
                    result.Add(Instance(@"root\CIMV2", "Win32_PnPEntity", "DeviceID",
                        name, "{" + data.ClassGuid.ToString() + "}", Property(set, ref data, Native.SPDRP_COMPATIBLEIDS), (uint)problem, false,
                        "Win32_PnPEntity", description, id.ToString(), Property(set, ref data, Native.SPDRP_HARDWAREID),
                        Property(set, ref data, Native.SPDRP_MFG), name, Property(set, ref data, Native.SPDRP_CLASS), id.ToString(), true,
                        Property(set, ref data, Native.SPDRP_SERVICE), problem == 0 ? "OK" : "Error", "Win32_ComputerSystem", MachineName));
                }
            }
            finally
            {
                Native.SetupDiDestroyDeviceInfoList(set);
            }
            return result;
        }

        /// <summary>A device property: a string, a string array, or null when the device has none.</summary>
        private static object Property(IntPtr set, ref Native.SP_DEVINFO_DATA data, int property)
        {
            int type, required;
            Native.SetupDiGetDeviceRegistryPropertyW(set, ref data, property, out type, null, 0, out required);
            if (required <= 0)
                return null;
            byte[] buffer = new byte[required];
            if (!Native.SetupDiGetDeviceRegistryPropertyW(set, ref data, property, out type, buffer, required, out required))
                return null;
            string text = Encoding.Unicode.GetString(buffer, 0, required);
            if (type == Native.REG_MULTI_SZ)
                return text.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            return text.TrimEnd('\0');
        }

        // ---- Win32_Service, Win32_SystemDriver ----

        private const string ServiceProperties =
            "AcceptPause:Boolean,AcceptStop:Boolean,Caption:String,CreationClassName:String,Description:String,DesktopInteract:Boolean," +
            "DisplayName:String,ErrorControl:String,ExitCode:UInt32,Name:String,PathName:String,ProcessId:UInt32,ServiceType:String," +
            "Started:Boolean,StartMode:String,StartName:String,State:String,Status:String,SystemCreationClassName:String,SystemName:String";

        private static readonly string[] StartModes = { "Boot", "System", "Auto", "Manual", "Disabled" };
        private static readonly string[] ErrorControls = { "Ignore", "Normal", "Severe", "Critical" };
        private static readonly string[] States = { "Unknown", "Stopped", "Start Pending", "Stop Pending", "Running", "Continue Pending", "Pause Pending", "Paused" };

        private static string ServiceTypeName(int type)
        {
            if ((type & 0x01) != 0) return "Kernel Driver";
            if ((type & 0x02) != 0) return "File System Driver";
            if ((type & 0x10) != 0) return "Own Process";
            if ((type & 0x20) != 0) return "Share Process";
            return "Unknown";
        }

        private static string Pick(string[] names, int index)
        {
            return index >= 0 && index < names.Length ? names[index] : "Unknown";
        }

        private static List<ManagementBaseObject> Services(bool drivers)
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            IntPtr manager = Native.OpenSCManagerW(null, null, 0x0005);
            if (manager == IntPtr.Zero)
                return result;
            try
            {
                int needed, count, resume = 0;
                int kinds = drivers ? Native.SERVICE_DRIVER : Native.SERVICE_WIN32;
                Native.EnumServicesStatusExW(manager, 0, kinds, 3, IntPtr.Zero, 0, out needed, out count, ref resume, null);
                IntPtr buffer = Marshal.AllocHGlobal(Math.Max(needed, 1));
                try
                {
                    resume = 0;
                    if (!Native.EnumServicesStatusExW(manager, 0, kinds, 3, buffer, needed, out needed, out count, ref resume, null))
                        return result;
                    int size = Marshal.SizeOf(typeof(Native.ENUM_SERVICE_STATUS_PROCESS));
                    for (int i = 0; i < count; i++)
                    {
                        Native.ENUM_SERVICE_STATUS_PROCESS e = (Native.ENUM_SERVICE_STATUS_PROCESS)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(Native.ENUM_SERVICE_STATUS_PROCESS));
                        string name = Marshal.PtrToStringUni(e.lpServiceName), display = Marshal.PtrToStringUni(e.lpDisplayName);
                        ServiceConfig config = new ServiceConfig();
                        string description = null;
                        IntPtr service = Native.OpenServiceW(manager, name, 0x0001);
                        if (service != IntPtr.Zero)
                        {
                            config = QueryConfig(service);
                            description = QueryDescription(service);
                            Native.CloseServiceHandle(service);
                        }
                        result.Add(Instance(@"root\CIMV2", drivers ? "Win32_SystemDriver" : "Win32_Service", "Name",
                            (e.dwControlsAccepted & 0x2) != 0, (e.dwControlsAccepted & 0x1) != 0, display, drivers ? "Win32_SystemDriver" : "Win32_Service",
                            description ?? display, (e.dwServiceType & 0x100) != 0, display, Pick(ErrorControls, config.ErrorControl), 0u, name,
                            config.PathName, 0u, ServiceTypeName(e.dwServiceType), e.dwCurrentState != 1,
                            Pick(StartModes, config.StartType), drivers ? null : config.StartName,
                            Pick(States, e.dwCurrentState), "OK", "Win32_ComputerSystem", MachineName));
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            finally
            {
                Native.CloseServiceHandle(manager);
            }
            return result;
        }

        /// <summary>The parts of a service configuration that the classes show.</summary>
        private sealed class ServiceConfig
        {
            public int ErrorControl = 1;
            public int StartType = 3;
            public string PathName;
            public string StartName;
        }

        private static ServiceConfig QueryConfig(IntPtr service)
        {
            int needed;
            ServiceConfig result = new ServiceConfig();
            Native.QueryServiceConfigW(service, IntPtr.Zero, 0, out needed);
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(needed, 1));
            try
            {
                if (Native.QueryServiceConfigW(service, buffer, needed, out needed))
                {
                    // The strings live in the buffer, so they are read before it is freed.
                    Native.QUERY_SERVICE_CONFIG config = (Native.QUERY_SERVICE_CONFIG)Marshal.PtrToStructure(buffer, typeof(Native.QUERY_SERVICE_CONFIG));
                    result.ErrorControl = config.dwErrorControl;
                    result.StartType = config.dwStartType;
                    result.PathName = Marshal.PtrToStringUni(config.lpBinaryPathName);
                    result.StartName = Marshal.PtrToStringUni(config.lpServiceStartName);
                }
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        private static string QueryDescription(IntPtr service)
        {
            int needed;
            Native.QueryServiceConfig2W(service, 1, IntPtr.Zero, 0, out needed);
            if (needed <= 0)
                return null;
            IntPtr buffer = Marshal.AllocHGlobal(needed);
            try
            {
                if (!Native.QueryServiceConfig2W(service, 1, buffer, needed, out needed))
                    return null;
                return Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        // ---- Win32_Process ----

        private static List<ManagementBaseObject> Processes()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                uint pid;
                if (!uint.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    string stat = File.ReadAllText(dir + "/stat");
                    int open = stat.IndexOf('('), close = stat.LastIndexOf(')');
                    string name = stat.Substring(open + 1, close - open - 1);
                    string[] fields = stat.Substring(close + 2).Split(' ');
                    uint ppid = uint.Parse(fields[1], CultureInfo.InvariantCulture);
                    uint threads = uint.Parse(fields[17], CultureInfo.InvariantCulture);
                    ulong rss = ulong.Parse(fields[21], CultureInfo.InvariantCulture) * 4096;
                    string exe = null, commandLine = null;
                    try
                    {
                        exe = ReadLink(dir + "/exe");
                        if (exe != null)
                            name = Path.GetFileName(exe);
                    }
                    catch
                    {
                    }
                    try
                    {
                        commandLine = File.ReadAllText(dir + "/cmdline").TrimEnd('\0').Replace('\0', ' ');
                    }
                    catch
                    {
                    }
                    result.Add(Instance(@"root\CIMV2", "Win32_Process", "Handle",
                        name, commandLine, "Win32_Process", name, exe, pid.ToString(CultureInfo.InvariantCulture), name, ppid, 8u, pid, 0u, threads, rss));
                }
                catch (IOException)
                {
                    // The process ended while it was being read.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            return result;
        }

        private static string ReadLink(string path)
        {
            byte[] buffer = new byte[4096];
            long n = Native.readlink(path, buffer, new IntPtr(buffer.Length)).ToInt64();
            return n > 0 ? Encoding.UTF8.GetString(buffer, 0, (int)n) : null;
        }

        // ---- Win32_OperatingSystem ----

        // The Windows that the stand-ins stand for, as the CurrentVersion key of the registry describes it
        // (stubs/Registry), with the system folder of the stand-in Windows folder (SystemRoot).
        private static List<ManagementBaseObject> OperatingSystem()
        {
            string caption = null, servicePack = null, version = null;
            using (RegistryKey currentVersion = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                if (currentVersion != null)
                {
                    caption = currentVersion.GetValue("ProductName") as string;
                    servicePack = currentVersion.GetValue("CSDVersion") as string;
                    version = currentVersion.GetValue("CurrentVersion") + "." + currentVersion.GetValue("CurrentBuildNumber");
                }
            }
            string systemDirectory = Path.Combine(Environment.GetEnvironmentVariable("SystemRoot") ?? string.Empty, "System32");
            ulong addressSpaceKB = IntPtr.Size == 8 ? (1UL << 47) / 1024 : (1UL << 31) / 1024;
            return new List<ManagementBaseObject>
            {
                Instance(@"root\CIMV2", "Win32_OperatingSystem", "Name",
                    caption, servicePack, MachineName, addressSpaceKB, caption, IntPtr.Size == 8 ? "64-bit" : "32-bit", systemDirectory, version)
            };
        }

        // ---- Win32_Processor ----

        // The processors of /proc/cpuinfo; the maximum clock speed from cpufreq where the kernel has it.
        private static List<ManagementBaseObject> Processors()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                string number, mhz, name, max;
                if (!fields.TryGetValue("processor", out number))
                    continue;
                uint current = fields.TryGetValue("cpu MHz", out mhz) ? (uint)double.Parse(mhz, CultureInfo.InvariantCulture) : 0u, maximum = current;
                string maxFile = "/sys/devices/system/cpu/cpu" + number + "/cpufreq/cpuinfo_max_freq";
                if (File.Exists(maxFile) && (max = File.ReadAllText(maxFile).Trim()).Length > 0)
                    maximum = uint.Parse(max, CultureInfo.InvariantCulture) / 1000;
                result.Add(Instance(@"root\CIMV2", "Win32_Processor", "DeviceID",
                    current, "CPU" + number, maximum, fields.TryGetValue("model name", out name) ? name : null));
            }
            return result;
        }

        // ---- Win32_NTLogEvent ----

        // The entries of the event logs that Mono keeps where MONO_EVENTLOG_TYPE names a store (stubs/env.sh:
        // "local:<folder>"): what the program or a user writes with EventLog.WriteEntry. Without one there are none.
        private static List<ManagementBaseObject> NTLogEvents()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            foreach (System.Diagnostics.EventLog log in System.Diagnostics.EventLog.GetEventLogs())
            {
                using (log)
                {
                    foreach (System.Diagnostics.EventLogEntry entry in log.Entries)
                    {
                        // EventType: 1 Error, 2 Warning, 3 Information, 4 Audit Success, 5 Audit Failure.
                        int type = Array.IndexOf(new[] { 1, 2, 4, 8, 16 }, (int)entry.EntryType) + 1;
                        result.Add(Instance(@"root\CIMV2", "Win32_NTLogEvent", "Logfile,RecordNumber",
                            (ushort)entry.CategoryNumber, entry.Category, entry.MachineName, entry.Data, (ushort)entry.InstanceId, (uint)entry.InstanceId,
                            (byte)type, entry.ReplacementStrings, log.Log, entry.Message, (uint)entry.Index, entry.Source,
                            DmtfDateTime(entry.TimeGenerated), DmtfDateTime(entry.TimeWritten),
                            type > 0 ? new[] { "Error", "Warning", "Information", "Audit Success", "Audit Failure" }[type - 1] : null, entry.UserName));
                    }
                }
            }
            return result;
        }

        /// <summary>A CIM DATETIME: yyyymmddHHMMSS.mmmmmm and the offset from UTC in minutes.</summary>
        private static string DmtfDateTime(DateTime time)
        {
            int offset = (int)TimeZoneInfo.Local.GetUtcOffset(time).TotalMinutes;
            return time.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + (offset < 0 ? "-" : "+") + Math.Abs(offset).ToString("000", CultureInfo.InvariantCulture);
        }

        // ---- SystemRestore ----

        // The lines of DR_RESTORE_POINTS_FILE: sequence number, restore point type, event type, creation time, description.
        private static List<ManagementBaseObject> RestorePoints()
        {
            List<ManagementBaseObject> result = new List<ManagementBaseObject>();
            string path = Environment.GetEnvironmentVariable("DR_RESTORE_POINTS_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return result;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(new[] { '\t' }, 5);
                if (f.Length == 5)
                    result.Add(Instance(@"root\default", "SystemRestore", "SequenceNumber", f[3], f[4], uint.Parse(f[2], CultureInfo.InvariantCulture),
                        uint.Parse(f[1], CultureInfo.InvariantCulture), uint.Parse(f[0], CultureInfo.InvariantCulture)));
            }
            return result;
        }
    }

    /// <summary>The Windows calls the repository reads through (the stand-ins in stubs/win32).</summary>
    internal static class Native
    {
        public const int DIGCF_PRESENT = 0x2;
        public const int DIGCF_ALLCLASSES = 0x4;
        public const int SPDRP_DEVICEDESC = 0x00;
        public const int SPDRP_HARDWAREID = 0x01;
        public const int SPDRP_COMPATIBLEIDS = 0x02;
        public const int SPDRP_SERVICE = 0x04;
        public const int SPDRP_CLASS = 0x07;
        public const int SPDRP_MFG = 0x0B;
        public const int SPDRP_FRIENDLYNAME = 0x0C;
        public const int REG_MULTI_SZ = 7;
        public const int SERVICE_DRIVER = 0x0B;
        public const int SERVICE_WIN32 = 0x30;

        [StructLayout(LayoutKind.Sequential)]
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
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

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr SetupDiGetClassDevsExW(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, int flags, IntPtr deviceInfoSet, string machineName, IntPtr reserved);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA data);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool SetupDiGetDeviceInstanceIdW(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA data, StringBuilder id, int size, out int required);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool SetupDiGetDeviceRegistryPropertyW(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA data, int property, out int type, byte[] buffer, int size, out int required);

        [DllImport("cfgmgr32.dll")]
        public static extern int CM_Get_DevNode_Status_Ex(out int status, out int problem, int devInst, int flags, IntPtr machine);

        [DllImport("libc", SetLastError = true)]
        public static extern IntPtr readlink(string path, byte[] buffer, IntPtr size);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenSCManagerW(string machineName, string databaseName, int access);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenServiceW(IntPtr manager, string serviceName, int access);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool EnumServicesStatusExW(IntPtr manager, int infoLevel, int serviceType, int serviceState, IntPtr services,
                                                        int bufSize, out int bytesNeeded, out int servicesReturned, ref int resumeHandle, string groupName);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool QueryServiceConfigW(IntPtr service, IntPtr config, int bufSize, out int bytesNeeded);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool QueryServiceConfig2W(IntPtr service, int infoLevel, IntPtr buffer, int bufSize, out int bytesNeeded);
    }
}
