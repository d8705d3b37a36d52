using System;
using System.IO;
using System.Xml;
using DeviceRemover.Globals;
using Xunit;
using static DeviceRemover.Globals.DRDataStructures;

namespace DeviceRemover.Tests
{
    /// <summary>The user options' configuration file, written and read through DRMainProgram as the program does.</summary>
    public class ApplicationConfigurationTests : IDisposable
    {
        private readonly ApplicationConfigurationSettings settingsBefore = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings;
        private readonly XmlDocument documentBefore = DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DeviceRemoverTestsConfiguration" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void SavedOptionsLoadBackAndABrokenFileLeavesTheOptionsInMemory()
        {
            ApplicationConfigurationSettings settings = new ApplicationConfigurationSettings
            {
                UseProxyServerForInternetConnection = true,
                ProxyServerIPOrDNSAddress = "proxy.example",
                ProxyServerConnectionPort = 3128,
                CheckForNewDeviceRemoverReleasesOnStartup = true,
                DontShowApplicationToolTipBallons = true,
                ActivatePrivilegedOperationCheckDialog = false,
                ApplicationPreferredOnlineSearchEngine = "https://search.example/?q="
            };
            settings.AvailableApplicationUpdateServers.Add("updates1.example", new UpdateServerEntry("updates1.example", 0));
            settings.AvailableApplicationUpdateServers.Add("updates2.example/dr", new UpdateServerEntry("updates2.example/dr", 8080));
            settings.DefaultUpdateServerEntry = settings.AvailableApplicationUpdateServers["updates2.example/dr"];
            DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings = settings;
            DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = null;

            Exception error = null;
            Assert.True(DRMainProgram.SaveApplicationConfiguration(folder, ref error), error?.ToString());
            string configurationFile = Path.Combine(folder, DeviceRemover.Properties.Resources.deviceremover_xml);
            DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings = new ApplicationConfigurationSettings();
            DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = null;
            Assert.True(DRMainProgram.LoadApplicationConfiguration(configurationFile, ref error), error?.ToString());

            ApplicationConfigurationSettings loaded = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings;
            Assert.NotSame(settings, loaded);
            Assert.True(loaded.UseProxyServerForInternetConnection);
            Assert.Equal("proxy.example", loaded.ProxyServerIPOrDNSAddress);
            Assert.Equal(3128, loaded.ProxyServerConnectionPort);
            Assert.True(loaded.CheckForNewDeviceRemoverReleasesOnStartup);
            Assert.True(loaded.DontShowApplicationToolTipBallons);
            Assert.False(loaded.ActivatePrivilegedOperationCheckDialog);
            Assert.Equal("https://search.example/?q=", loaded.ApplicationPreferredOnlineSearchEngine);
            Assert.Equal(new[] { "updates1.example", "updates2.example/dr" }, loaded.AvailableApplicationUpdateServers.Keys);
            Assert.Equal("http://updates2.example:8080/dr/deviceremoverupdate.xml", loaded.SelectedApplicationUpdateServerFullXMLUpdateFileAddress);

            File.WriteAllText(configurationFile, "<DeviceRemoverConfiguration><ApplicationConfigurationSettings>");
            Assert.False(DRMainProgram.LoadApplicationConfiguration(configurationFile, ref error));
            Assert.IsAssignableFrom<XmlException>(error);
            Assert.Same(loaded, DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings);
        }

        public void Dispose()
        {
            DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings = settingsBefore;
            DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = documentBefore;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
