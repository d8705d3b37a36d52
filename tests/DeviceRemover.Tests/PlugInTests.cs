using System.CodeDom.Compiler;
using System.IO;
using DeviceRemover.Globals;
using Microsoft.CSharp;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// /LOADPLUGINSONSTART: the main form's Load loads the plug-ins of the PlugIns folder; "@Name text" then runs one.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class PlugInTests
    {
        private readonly MainFormFixture mainForm;

        public PlugInTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void PlugInsOfTheFolderAreLoadedAndRunTheirCommand()
        {
            string folder = DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder;
            Directory.CreateDirectory(folder);
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { "System.dll" }, Path.Combine(folder, "DeviceRemover.PlugIn.Greeter.dll")),
                "[assembly: System.Reflection.AssemblyTitle(\"Greeter\")] public class Greeter { " +
                "public void ExecuteCommand(string text, System.Action<string> console, System.Action<string> log) { log(\"Greeter got: \" + text); } }");
            Assert.Empty(compiled.Errors);
            try
            {
                UiThread.Run(() => DRStaticMethods.DeviceRemoverOperations.LoadAndInitializeDeviceRemoverPlugIns());
                Assert.True(DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.ContainsKey("GREETER"));

                UiThread.Run(() => DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.ExecuteCommandString("@Greeter hello there"));
                Assert.Contains("Greeter got: hello there", mainForm.Log());
            }
            finally
            {
                UiThread.Run(() => DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.ExecuteCommandString("unload plugin Greeter"));
                Directory.Delete(folder, true);
            }
        }
    }
}
