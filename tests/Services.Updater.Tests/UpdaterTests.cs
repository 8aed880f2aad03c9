using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Services.Updater.Tests
{
    public class UpdaterTests : Updater
    {
        [Fact]
        public void StartInstallsTheServedComponentsUpdater()
        {
            if (Directory.Exists("ComponentsUpdater"))
                Directory.Delete("ComponentsUpdater", true);
            var updateSystem = new Uri(Path.GetFullPath("../../../../../stubs/update-system/")).AbsoluteUri;
            File.WriteAllText("config.json", File.ReadAllText("config.json").Replace("http://localhost:8080/", updateSystem));

            OnStart(null);
            OnStop();

            Assert.True(File.Exists("ComponentsUpdater/packages.txt"));
            Assert.Equal("1.0.0.0", FileVersionInfo.GetVersionInfo("ComponentsUpdater/ComponentsUpdater.exe").FileVersion);
            Assert.Equal("1", Environment.GetEnvironmentVariable("OLD_TLC"));
        }
    }
}
