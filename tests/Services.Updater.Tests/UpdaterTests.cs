/*
 * Tests that starting Updater installs and launches the components updater served from the stub
 * update-system folder. It removes any earlier install and rewrites config.json's URL to that
 * folder's file URI. It then starts the service, waits for started.txt from the launched exe,
 * stops the service, and checks the files, version and OLD_TLC.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
            File.WriteAllText("config.json", File.ReadAllText("config.json").Replace("http://localhost:8080/", new Uri(Path.GetFullPath("../../../../../stubs/update-system/")).AbsoluteUri));

            OnStart(null);
            // SpinUntil returns false after 9000 ms instead of throwing, so a slow launch shows up
            // only as failed asserts.
            SpinWait.SpinUntil(() => File.Exists("ComponentsUpdater/started.txt"), 9000);
            OnStop();

            Assert.True(File.Exists("ComponentsUpdater/packages.txt"));
            Assert.Equal("1.0.0.0", FileVersionInfo.GetVersionInfo("ComponentsUpdater/ComponentsUpdater.exe").FileVersion);
            Assert.Equal("1", Environment.GetEnvironmentVariable("OLD_TLC"));
        }
    }
}
