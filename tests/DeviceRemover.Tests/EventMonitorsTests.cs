using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The event monitors of the command line (/MONITORSERVICESANDDRIVERS, /MONITORSYSTEMEVENTLOGS): the watchers that
    /// the main form joins report a service that the program starts while it runs and an entry that it logs, with its type.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class EventMonitorsTests
    {
        [Fact]
        public void ServiceStartedWhileWatchingIsReportedAsChangedAndRunning()
        {
            ConcurrentQueue<string> events = new ConcurrentQueue<string>();
            DRServicesAndDriversWatcherClass watcher = new DRServicesAndDriversWatcherClass();
            watcher.ServiceEvent += (sender, service, action) => events.Enqueue(action + " " + service.Name + " " + service.State);
            Assert.True(watcher.StartWatching());
            using (ServiceController service = new ServiceController("wuauserv"))
            {
                try
                {
                    Assert.Equal(ServiceControllerStatus.Stopped, service.Status);
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                    Assert.True(SpinWait.SpinUntil(() => events.Contains(ServiceOrDriverActionType.Changed + " wuauserv Running"), 10000));
                }
                finally
                {
                    watcher.StopWatching();
                    watcher.Dispose();
                    service.Stop();
                }
            }
        }

        [Fact]
        public void EventLogEntryWrittenWhileWatchingIsReportedWithItsType()
        {
            ConcurrentQueue<string> entries = new ConcurrentQueue<string>();
            DREventLogWatcherClass watcher = new DREventLogWatcherClass("Application", null, null);
            watcher.EntryWritten += (sender, entry) => entries.Enqueue(entry.EventType + " " + entry.Message);
            Assert.True(watcher.StartWatching());
            try
            {
                DRStaticMethods.OperatingSystemOperations.LogEventToSystemApplicationLogs("Event monitor test entry", EventLogEntryType.Warning);
                Assert.True(SpinWait.SpinUntil(() => entries.Contains("Warning Event monitor test entry"), 10000));
            }
            finally
            {
                watcher.StopWatching();
                watcher.Dispose();
            }
        }
    }
}
