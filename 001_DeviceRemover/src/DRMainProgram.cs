#region Using directives

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover
{
    /// <summary>
    /// The start of Device Remover: prepares what the program needs before its main window (visual styles, the
    /// global exception handlers, the configuration) and runs the main window.
    /// </summary>
    internal static class DRMainProgram
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The start-up statistics count from the first touch of the diagnostics.
            DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.Start();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            InstallGlobalExceptionHandlers();

            // A missing configuration file is written from the template in the resources. A broken one, or one that
            // can't be written, is not fatal: the defaults in memory are used.
            Exception configurationException = null;
            try
            {
                if (!File.Exists(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile))
                    DRStaticMethods.DeviceRemoverOperations.ExtractCompressedApplicationByteResource_ThrowsException(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile,
                        Properties.Resources.DeviceRemoverConfigurationTemplate_xml_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Application configuration file not written from its template: " + ex.Message);
            }
            if (!LoadApplicationConfiguration(DRStaticData.DeviceRemoverConfiguration.DeviceRemoverConfigurationFile, ref configurationException))
                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Application configuration not loaded, defaults are used: " + configurationException.Message);

            // Mono's DoEvents dispatches and drops the quit message that the closing main window posts (Windows' puts it
            // back), so a close taken inside one of the program's DoEvents loops (the SHUTDOWN command) left the loop
            // running with no window. Once the main window is disposed, the context lets go of it, and ExitThread posts
            // its quit message to Mono's own window instead of the destroyed one.
            ApplicationContext applicationContext = new ApplicationContext(new DeviceRemover.Forms.DRMainForm());
            Application.Idle += (sender, e) =>
            {
                if (applicationContext.MainForm != null && applicationContext.MainForm.IsDisposed)
                {
                    applicationContext.MainForm = null;
                    Application.ExitThread();
                }
            };
            Application.Run(applicationContext);
        }

        /// <summary>
        /// Loads the configuration XML file into DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings;
        /// on failure the settings in memory stay as they were and the reason is handed back.
        /// </summary>
        internal static bool LoadApplicationConfiguration(string configurationFile, ref Exception exception)
        {
            return ApplicationConfigurationSettings.LoadApplicationConfiguration(configurationFile, ref exception);
        }

        /// <summary>
        /// Saves the settings in memory as the configuration XML file, into the given folder or file.
        /// </summary>
        internal static bool SaveApplicationConfiguration(string configurationFolderOrFile, ref Exception exception)
        {
            return ApplicationConfigurationSettings.SaveApplicationConfiguration(configurationFolderOrFile, ref exception);
        }

        /// <summary>
        /// Every exception that no code catches, on the UI thread or on any other thread, is shown in the error report
        /// window.
        /// </summary>
        private static void InstallGlobalExceptionHandlers()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// Called on shutdown, so that nothing thrown while the program tears itself down opens a report window.
        /// </summary>
        internal static void RemoveGlobalExceptionHandlers()
        {
            Application.ThreadException -= Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowUnhandledException(e.Exception, false);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowUnhandledException(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)), e.IsTerminating);
        }

        private static void ShowUnhandledException(Exception exception, bool isTerminating)
        {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exception.ToString() + "\n");
            using (DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, exception, new StackTrace(exception, true), isTerminating))
            {
                exceptionForm.ShowDialog();
            }
        }
    }
}
