// Stand-in for the .NET Framework assembly System.Management (Mono's copy throws
// NotImplementedException on Linux). Same identity (name, version 4.0.0.0, public key), only the
// members that DeviceRemover calls.
//
// WMI here is a small repository (Repository.cs) of the local machine: root\CIMV2 with
// Win32_PnPEntity (the device set of the setupapi/cfgmgr32 stand-ins), Win32_Service and
// Win32_SystemDriver (the service set of the advapi32 stand-in), Win32_Process (/proc),
// Win32_OperatingSystem and Win32_NTLogEvent (no event log here); root\default with SystemRestore
// (the restore points of the srclient.dll stand-in). Queries are WQL "SELECT ... FROM <class> [WHERE ...]" (Wql.cs); event
// watchers poll the class instances (Events.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("System.Management")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.Management
{
    /// <summary>The CIM type of a property.</summary>
    public enum CimType
    {
        None = 0,
        SInt16 = 2,
        SInt32 = 3,
        Real32 = 4,
        Real64 = 5,
        String = 8,
        Boolean = 11,
        Object = 13,
        SInt8 = 16,
        UInt8 = 17,
        UInt16 = 18,
        UInt32 = 19,
        SInt64 = 20,
        UInt64 = 21,
        DateTime = 101,
        Reference = 102,
        Char16 = 103
    }

    /// <summary>A failed WMI operation (an unknown class or namespace, a query that cannot be parsed).</summary>
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    /// <summary>A WMI path: \\server\namespace:class.key=value.</summary>
    public class ManagementPath
    {
        private string path;

        public ManagementPath(string path)
        {
            this.path = path ?? string.Empty;
        }

        public string Path
        {
            get { return this.path; }
            set { this.path = value ?? string.Empty; }
        }

        public override string ToString()
        {
            return this.path;
        }
    }

    /// <summary>The base of the option classes.</summary>
    public abstract class ManagementOptions
    {
        internal ManagementOptions()
        {
        }
    }

    /// <summary>Named values passed to a provider.</summary>
    public class ManagementNamedValueCollection : NameObjectCollectionBase
    {
        public ManagementNamedValueCollection()
        {
        }
    }

    /// <summary>Connection options (only the local machine is reached, which needs no credentials).</summary>
    public class ConnectionOptions : ManagementOptions
    {
        public ConnectionOptions()
        {
        }

        public string Username { get; set; }

        /// <summary>Write-only, as in .NET; the local machine needs no password, so it is not kept.</summary>
        public string Password
        {
            set { }
        }

        public bool EnablePrivileges { get; set; }

        /// <summary>Kept for the caller; the local machine ignores it.</summary>
        public ImpersonationLevel Impersonation { get; set; }

        /// <summary>Kept for the caller; the local machine ignores it.</summary>
        public AuthenticationLevel Authentication { get; set; }
    }

    public enum ImpersonationLevel
    {
        Default = 0,
        Anonymous = 1,
        Identify = 2,
        Impersonate = 3,
        Delegate = 4
    }

    public enum AuthenticationLevel
    {
        Unchanged = -1,
        Default = 0,
        None = 1,
        Connect = 2,
        Call = 3,
        Packet = 4,
        PacketIntegrity = 5,
        PacketPrivacy = 6
    }

    /// <summary>Options for reading an object.</summary>
    public class ObjectGetOptions : ManagementOptions
    {
        public ObjectGetOptions(ManagementNamedValueCollection context, TimeSpan timeout, bool useAmendedQualifiers)
        {
            this.UseAmendedQualifiers = useAmendedQualifiers;
        }

        public bool UseAmendedQualifiers { get; set; }
    }

    /// <summary>A WMI namespace on a machine, e.g. \\.\root\CIMV2.</summary>
    public class ManagementScope
    {
        private ManagementPath path;
        private ConnectionOptions options;

        public ManagementScope(string path) : this(path, null)
        {
        }

        public ManagementScope(string path, ConnectionOptions options)
        {
            this.path = new ManagementPath(path ?? Repository.DefaultNamespace);
            this.options = options;
        }

        public ConnectionOptions Options
        {
            get { return this.options ?? (this.options = new ConnectionOptions()); }
            set { this.options = value; }
        }

        internal ManagementPath Path
        {
            get { return this.path; }
        }

        /// <summary>Connects to the namespace: throws as WMI does for an unknown namespace or another machine.</summary>
        public void Connect()
        {
            Repository.Connect(this.path.Path);
        }
    }

    /// <summary>The base of the query classes.</summary>
    public abstract class ManagementQuery
    {
        private string queryString;

        internal ManagementQuery(string query)
        {
            this.queryString = query;
        }

        public virtual string QueryString
        {
            get { return this.queryString; }
            set { this.queryString = value; }
        }
    }

    public class ObjectQuery : ManagementQuery
    {
        public ObjectQuery(string query) : base(query)
        {
        }
    }

    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery(string query) : base(query)
        {
        }
    }

    public class EventQuery : ManagementQuery
    {
        internal EventQuery(string query) : base(query)
        {
        }
    }

    /// <summary>An event query: SELECT * FROM eventClass [WITHIN n] [WHERE condition].</summary>
    public class WqlEventQuery : EventQuery
    {
        public WqlEventQuery(string eventClassName, string condition) : this(eventClassName, TimeSpan.Zero, condition)
        {
        }

        public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition) : base(null)
        {
            this.EventClassName = eventClassName;
            this.WithinInterval = withinInterval;
            this.Condition = condition;
        }

        internal string EventClassName { get; private set; }

        internal TimeSpan WithinInterval { get; private set; }

        internal string Condition { get; private set; }

        public override string QueryString
        {
            get
            {
                string q = "select * from " + this.EventClassName;
                if (this.WithinInterval != TimeSpan.Zero)
                    q += " within " + this.WithinInterval.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(this.Condition))
                    q += " where " + this.Condition;
                return q;
            }
            set { base.QueryString = value; }
        }
    }

    /// <summary>A property of a WMI object.</summary>
    public class PropertyData
    {
        internal PropertyData(string name, CimType type, bool isArray, object value)
        {
            this.Name = name;
            this.Type = type;
            this.IsArray = isArray;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }

        public CimType Type { get; private set; }

        public bool IsArray { get; private set; }
    }

    /// <summary>The properties of a WMI object.</summary>
    public class PropertyDataCollection : ICollection, IEnumerable
    {
        private readonly List<PropertyData> items;

        internal PropertyDataCollection(List<PropertyData> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public virtual PropertyData this[string propertyName]
        {
            get
            {
                foreach (PropertyData p in this.items)
                {
                    if (string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase))
                        return p;
                }
                throw new ManagementException("Not found");
            }
        }

        public void CopyTo(Array array, int index)
        {
            foreach (PropertyData p in this.items)
                array.SetValue(p, index++);
        }

        public PropertyDataEnumerator GetEnumerator()
        {
            return new PropertyDataEnumerator(this.items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public class PropertyDataEnumerator : IEnumerator
        {
            private readonly List<PropertyData> items;
            private int index = -1;

            internal PropertyDataEnumerator(List<PropertyData> items)
            {
                this.items = items;
            }

            public PropertyData Current
            {
                get { return this.items[this.index]; }
            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            public bool MoveNext()
            {
                return ++this.index < this.items.Count;
            }

            public void Reset()
            {
                this.index = -1;
            }
        }
    }

    /// <summary>A WMI object: its class, namespace and properties.</summary>
    public class ManagementBaseObject : Component
    {
        internal string className;
        internal string namespacePath;
        internal readonly List<PropertyData> properties = new List<PropertyData>();
        internal readonly List<PropertyData> systemProperties = new List<PropertyData>();

        internal ManagementBaseObject()
        {
        }

        public virtual PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this.properties); }
        }

        public virtual ManagementPath ClassPath
        {
            get { return new ManagementPath(@"\\" + Repository.MachineName + @"\" + this.namespacePath + ":" + this.className); }
        }

        /// <summary>The value of a property or system property (__CLASS, __PATH, ...).</summary>
        public object this[string propertyName]
        {
            get { return this.Find(propertyName).Value; }
            set { this.Find(propertyName).Value = value; }
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        internal PropertyData Find(string name)
        {
            foreach (PropertyData p in this.properties)
            {
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            foreach (PropertyData p in this.systemProperties)
            {
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            throw new ManagementException("Not found");
        }

        internal void Add(string name, CimType type, object value)
        {
            this.properties.Add(new PropertyData(name, type, value is Array, value));
        }

        internal void AddArray(string name, CimType type, Array value)
        {
            this.properties.Add(new PropertyData(name, type, true, value));
        }
    }

    /// <summary>A WMI object (an instance or a class).</summary>
    public class ManagementObject : ManagementBaseObject
    {
        private ObjectGetOptions options;

        internal ManagementObject()
        {
        }

        public ObjectGetOptions Options
        {
            get { return this.options ?? (this.options = new ObjectGetOptions(null, TimeSpan.MaxValue, false)); }
            set { this.options = value; }
        }

        public override ManagementPath ClassPath
        {
            get { return base.ClassPath; }
        }

        public new void Dispose()
        {
            base.Dispose();
        }
    }

    /// <summary>A WMI class: its properties (without values) and its instances.</summary>
    public class ManagementClass : ManagementObject
    {
        private ManagementScope scope;
        private bool bound;

        public ManagementClass(string scope, string path, ObjectGetOptions options) : this(new ManagementScope(scope), new ManagementPath(path), options)
        {
        }

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.scope = scope;
            this.Options = options;
            if (path != null && path.Path.Length > 0)
            {
                // "\\server\namespace:Class" or just "Class".
                string p = path.Path;
                int colon = p.LastIndexOf(':');
                if (colon >= 0)
                {
                    this.scope = new ManagementScope(p.Substring(0, colon));
                    p = p.Substring(colon + 1);
                }
                this.className = p;
            }
        }

        internal ManagementClass(string namespacePath, Repository.ClassDefinition definition)
        {
            this.namespacePath = namespacePath;
            this.className = definition.Name;
            Repository.DescribeClass(this, definition);
            this.bound = true;
        }

        public override PropertyDataCollection Properties
        {
            get
            {
                this.Bind();
                return base.Properties;
            }
        }

        public ManagementObjectCollection GetInstances()
        {
            this.Bind();
            return new ManagementObjectCollection(Repository.Instances(this.namespacePath, this.className));
        }

        private void Bind()
        {
            if (this.bound)
                return;
            this.namespacePath = Repository.Connect(this.scope != null ? this.scope.Path.Path : null);
            Repository.ClassDefinition definition = Repository.FindClass(this.namespacePath, this.className);
            Repository.DescribeClass(this, definition);
            this.bound = true;
        }
    }

    /// <summary>The result of a query.</summary>
    public class ManagementObjectCollection : ICollection, IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public void CopyTo(Array array, int index)
        {
            foreach (ManagementBaseObject o in this.items)
                array.SetValue(o, index++);
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(this.items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementBaseObject> items;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> items)
            {
                this.items = items;
            }

            public ManagementBaseObject Current
            {
                get { return this.items[this.index]; }
            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            public bool MoveNext()
            {
                return ++this.index < this.items.Count;
            }

            public void Reset()
            {
                this.index = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    /// <summary>Runs a WQL data query in a scope.</summary>
    public class ManagementObjectSearcher : Component
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query) : this((ManagementScope)null, query)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString) : this(new ManagementScope(scope), new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, string queryString) : this(scope, new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope ?? new ManagementScope(Repository.DefaultNamespace);
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            string ns = Repository.Connect(this.scope.Path.Path);
            return new ManagementObjectCollection(Wql.Select(ns, this.query.QueryString));
        }
    }
}
