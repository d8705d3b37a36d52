using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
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

        [Fact]
        public void StartOfAFreshCopyWritesTheConfigurationFileFromItsTemplateAndLoadsIt()
        {
            // A fresh copy of the program, no Configuration folder beside it, started as the user starts it; its device
            // and service sets are its own (none), in its folder.
            Directory.CreateDirectory(folder);
            string program = Path.Combine(folder, "DeviceRemover.exe");
            File.Copy(typeof(DRMainProgram).Assembly.Location, program);
            File.Copy(typeof(DRMainProgram).Assembly.Location + ".config", program + ".config");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["DR_DEVICES_FILE"] = Path.Combine(folder, "devices.txt");
            start.EnvironmentVariables["DR_SERVICES_FILE"] = Path.Combine(folder, "services.txt");
            string logFolder = Path.Combine(folder, "Logfiles", "Application");
            string output;
            using (Process deviceRemover = Process.Start(start))
            {
                Task<string> outputRead = deviceRemover.StandardOutput.ReadToEndAsync();
                // The main form opens its log file after Main has loaded the configuration.
                for (int wait = 0; wait < 600 && !(Directory.Exists(logFolder) && Directory.GetFiles(logFolder, "*.drl").Length > 0); wait++)
                    Thread.Sleep(100);
                deviceRemover.Kill();
                deviceRemover.WaitForExit();
                output = outputRead.Result;
            }
            Assert.NotEmpty(Directory.GetFiles(logFolder, "*.drl"));

            string configurationFile = Path.Combine(folder, "Configuration", DeviceRemover.Properties.Resources.deviceremover_xml);
            Assert.True(File.Exists(configurationFile));
            Assert.Equal(DRStaticMethods.DeviceRemoverOperations.GetDeCompressedResourceBytes(DeviceRemover.Properties.Resources.DeviceRemoverConfigurationTemplate_xml_gz), File.ReadAllBytes(configurationFile));
            Assert.DoesNotContain("configuration", output, StringComparison.OrdinalIgnoreCase);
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
