// Stand-in for System.Management: event watchers. A watcher of __InstanceCreationEvent,
// __InstanceDeletionEvent or __InstanceModificationEvent for "TargetInstance ISA 'Class'" reads
// the class's instances every WITHIN interval (1 second if none is given) and raises an event for
// each instance that appeared, went away or changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class ManagementEventArgs : EventArgs
    {
        internal ManagementEventArgs()
        {
        }
    }

    public class EventArrivedEventArgs : ManagementEventArgs
    {
        private readonly ManagementBaseObject newEvent;

        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            this.newEvent = newEvent;
        }

        public ManagementBaseObject NewEvent
        {
            get { return this.newEvent; }
        }
    }

    public class StoppedEventArgs : ManagementEventArgs
    {
        internal StoppedEventArgs()
        {
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public delegate void StoppedEventHandler(object sender, StoppedEventArgs e);

    /// <summary>Watches for WMI events of a query.</summary>
    public class ManagementEventWatcher : Component
    {
        private readonly EventQuery query;
        private volatile Thread thread;
        private volatile bool stopping;

        public ManagementEventWatcher(EventQuery query)
        {
            this.query = query;
        }

        public event EventArrivedEventHandler EventArrived;

        public event StoppedEventHandler Stopped;

        public void Start()
        {
            if (this.thread != null)
                return;
            Wql.Query q = Wql.Parse(this.query.QueryString);
            string eventClass = q.ClassName;
            if (!string.Equals(eventClass, "__InstanceCreationEvent", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(eventClass, "__InstanceDeletionEvent", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(eventClass, "__InstanceModificationEvent", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(eventClass, "__InstanceOperationEvent", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid class ");
            Match target = Regex.Match(this.query.QueryString, @"TargetInstance\s+ISA\s+['""]([^'""]+)['""]", RegexOptions.IgnoreCase);
            if (!target.Success)
                throw new ManagementException("Unparsable query ");
            string ns = Repository.Connect(null);
            string className = Repository.FindClass(ns, target.Groups[1].Value).Name;
            TimeSpan interval = q.Within > TimeSpan.Zero ? q.Within : TimeSpan.FromSeconds(1);
            Dictionary<string, ManagementBaseObject> before = Snapshot(ns, className);
            this.stopping = false;
            this.thread = new Thread(() => this.Watch(ns, className, eventClass, q.Where, interval, before));
            this.thread.IsBackground = true;
            this.thread.Name = "ManagementEventWatcher " + className;
            this.thread.Start();
        }

        public void Stop()
        {
            Thread t = this.thread;
            if (t == null)
                return;
            // The subscription ends here; an event being delivered finishes on its own thread (its
            // handler may be waiting for the thread that stops the watcher, e.g. through Invoke),
            // and no event is delivered after this.
            this.stopping = true;
            this.thread = null;
            StoppedEventHandler handler = this.Stopped;
            if (handler != null)
                handler(this, new StoppedEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            this.Stop();
            base.Dispose(disposing);
        }

        /// <summary>True on the watcher's thread while the watcher is not stopped (a restarted watcher has a new thread).</summary>
        private bool Running
        {
            get { return !this.stopping && this.thread == Thread.CurrentThread; }
        }

        private void Watch(string ns, string className, string eventClass, Wql.Condition where, TimeSpan interval, Dictionary<string, ManagementBaseObject> before)
        {
            while (this.Running)
            {
                DateTime next = DateTime.UtcNow + interval;
                while (this.Running && DateTime.UtcNow < next)
                    Thread.Sleep(50);
                if (!this.Running)
                    break;
                Dictionary<string, ManagementBaseObject> now;
                try
                {
                    now = Snapshot(ns, className);
                }
                catch (Exception)
                {
                    continue;
                }
                bool any = string.Equals(eventClass, "__InstanceOperationEvent", StringComparison.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, ManagementBaseObject> item in now)
                {
                    ManagementBaseObject old;
                    if (!before.TryGetValue(item.Key, out old))
                    {
                        if (any || string.Equals(eventClass, "__InstanceCreationEvent", StringComparison.OrdinalIgnoreCase))
                            this.Raise("__InstanceCreationEvent", item.Value, null, where);
                    }
                    else if (!SameValues(old, item.Value) && (any || string.Equals(eventClass, "__InstanceModificationEvent", StringComparison.OrdinalIgnoreCase)))
                    {
                        this.Raise("__InstanceModificationEvent", item.Value, old, where);
                    }
                }
                if (any || string.Equals(eventClass, "__InstanceDeletionEvent", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (KeyValuePair<string, ManagementBaseObject> item in before)
                    {
                        if (!now.ContainsKey(item.Key))
                            this.Raise("__InstanceDeletionEvent", item.Value, null, where);
                    }
                }
                before = now;
            }
        }

        private void Raise(string eventClass, ManagementBaseObject target, ManagementBaseObject previous, Wql.Condition where)
        {
            ManagementBaseObject e = new ManagementBaseObject();
            e.namespacePath = target.namespacePath;
            e.className = eventClass;
            e.systemProperties.Add(new PropertyData("__CLASS", CimType.String, false, eventClass));
            e.Add("TargetInstance", CimType.Object, target);
            if (previous != null)
                e.Add("PreviousInstance", CimType.Object, previous);
            e.Add("TIME_CREATED", CimType.UInt64, (ulong)DateTime.UtcNow.ToFileTimeUtc());
            if (where != null && !where.Eval(e))
                return;
            EventArrivedEventHandler handler = this.EventArrived;
            if (handler != null && this.Running)
                handler(this, new EventArrivedEventArgs(e));
        }

        private static Dictionary<string, ManagementBaseObject> Snapshot(string ns, string className)
        {
            Dictionary<string, ManagementBaseObject> result = new Dictionary<string, ManagementBaseObject>(StringComparer.OrdinalIgnoreCase);
            foreach (ManagementBaseObject o in Repository.Instances(ns, className))
                result[(string)o["__RELPATH"]] = o;
            return result;
        }

        private static bool SameValues(ManagementBaseObject a, ManagementBaseObject b)
        {
            if (a.properties.Count != b.properties.Count)
                return false;
            for (int i = 0; i < a.properties.Count; i++)
            {
                object x = a.properties[i].Value, y = b.properties[i].Value;
                IEnumerable xs = x as IEnumerable, ys = y as IEnumerable;
                if (xs != null && ys != null && !(x is string))
                {
                    List<object> lx = new List<object>(), ly = new List<object>();
                    foreach (object v in xs) lx.Add(v);
                    foreach (object v in ys) ly.Add(v);
                    if (lx.Count != ly.Count)
                        return false;
                    for (int k = 0; k < lx.Count; k++)
                    {
                        if (!Equals(lx[k], ly[k]))
                            return false;
                    }
                }
                else if (!Equals(x, y))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
