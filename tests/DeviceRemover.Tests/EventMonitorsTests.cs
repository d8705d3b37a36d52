using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The event monitors of the command line (/MONITORSERVICESANDDRIVERS): the watcher that the main form
    /// joins reports a service that the program starts while it runs.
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
    }
}
