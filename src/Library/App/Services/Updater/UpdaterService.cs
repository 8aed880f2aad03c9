/*
 * Manages the components updater installed in a folder beside this program: its version, download,
 * stopping, deletion and launch. Every path is recomputed from the base directory on each access.
 * Downloads go through IComponentClient under one fixed component name, and each target path's
 * file name is used as the remote file name. Because of this, the folders must be created with
 * CreateAllNeedFolders before either download.
 */
using System;
using System.Diagnostics;
using System.IO;
using App.Interfaces;
using Clients.UpdateSystem.Interfaces;

namespace App.Services.Updater
{
    public class UpdaterService : IUpdaterService, IUpdaterPathService
    {
        public const string UpdaterServiceName = "Updater";
        public const string ComponentsServiceName = "ComponentsUpdater";

        public string TempComponentsUpdaterPackagesZipPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", "ComponentsUpdaterPackages.zip");

        public string ComponentsUpdaterPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ComponentsServiceName);

        private string ExePath => Path.Combine(ComponentsUpdaterPath, ComponentsServiceName + ".exe");

        /// <summary>
        /// Returns null when the exe is absent, as before a first install or after
        /// KillAndDeleteComponentUpdaterProcess.
        /// </summary>
        public string GetInstallVersionComponentUpdater() => File.Exists(ExePath) ? FileVersionInfo.GetVersionInfo(ExePath).FileVersion : null;

        public void KillAndDeleteComponentUpdaterProcess()
        {
            // Each process is killed and awaited before the folder is deleted, because Windows
            // blocks deleting a running exe.
            foreach (var process in Process.GetProcessesByName(ComponentsServiceName))
            {
                process.Kill();
                process.WaitForExit();
            }
            if (Directory.Exists(ComponentsUpdaterPath))
                Directory.Delete(ComponentsUpdaterPath, true);
        }

        public void CreateAllNeedFolders()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(TempComponentsUpdaterPackagesZipPath));
            Directory.CreateDirectory(ComponentsUpdaterPath);
        }

        public void LoadComponentUpdaterPackagesZip(IComponentClient componentClient) => Load(componentClient, TempComponentsUpdaterPackagesZipPath);

        public void LoadComponentUpdaterExe(IComponentClient componentClient) => Load(componentClient, ExePath);

        public void InstallAndRunComponentUpdater() => Process.Start(ExePath);

        private static void Load(IComponentClient componentClient, string filePath) => componentClient.DownloadUpdaterFile("friends_orchestra", Path.GetFileName(filePath), filePath);
    }
}
