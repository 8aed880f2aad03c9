/*
 * Declares the service contracts and the model that config.json is deserialized into. The
 * IUpdaterService steps cover reading the installed components updater's version, stopping and
 * removing it, creating folders, downloading its package zip and exe through an IComponentClient,
 * and starting it. IUpdaterPathService exposes the paths those steps use.
 */
using System;
using Clients.UpdateSystem.Interfaces;

namespace App.Interfaces
{
    public interface IConfigurationService
    {
        Configuration Get();
    }

    public interface IZipArchiveService
    {
        void Unzip(string zipPath, string directoryPath);
    }

    public interface IUpdaterPathService
    {
        string TempComponentsUpdaterPackagesZipPath { get; }
        string ComponentsUpdaterPath { get; }
    }

    public interface IUpdaterService
    {
        string GetInstallVersionComponentUpdater();
        void KillAndDeleteComponentUpdaterProcess();
        void CreateAllNeedFolders();
        void LoadComponentUpdaterPackagesZip(IComponentClient componentClient);
        void LoadComponentUpdaterExe(IComponentClient componentClient);
        void InstallAndRunComponentUpdater();
    }

    public class Configuration
    {
        public string UpdateSystemUrl { get; set; }
        public WorkersConfig WorkersConfig { get; set; }
    }

    public class WorkersConfig
    {
        public UpdateServiceWorkers UpdateServiceWorkers { get; set; }
    }

    public class UpdateServiceWorkers
    {
        /// <summary>
        /// Newtonsoft.Json reads a TimeSpan from a string such as "00:05:00".
        /// </summary>
        public TimeSpan ComponentServiceUpdateInterval { get; set; }
    }
}
