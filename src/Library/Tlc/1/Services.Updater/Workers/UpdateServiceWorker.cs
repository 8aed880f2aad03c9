/*
 * Checks the updater version published by the component client against the installed one and
 * reinstalls the updater when they differ. The interval from configuration goes to BaseWorker, and
 * Elapsed holds the check and install steps.
 */
using System;
using System.Threading.Tasks;
using App.Interfaces;
using App.Services.Updater;
using Awesome.Worker.Base;
using Clients.UpdateSystem.Interfaces;
using Serilog;

namespace Services.Updater.Workers
{
    public sealed class UpdateServiceWorker : BaseWorker
    {
        private readonly IComponentClient _componentClient;
        private readonly IUpdaterService _updaterService;
        private readonly IUpdaterPathService _updaterPathService;
        private readonly IZipArchiveService _zipArchiveService;

        public UpdateServiceWorker(
            IComponentClient componentClient,
            IConfigurationService configurationService,
            IUpdaterPathService updaterPathService,
            IZipArchiveService zipArchiveService,
            IUpdaterService updaterService,
            ILogger logger) : base(nameof(UpdateServiceWorker),
                                    configurationService.Get().WorkersConfig.UpdateServiceWorkers.ComponentServiceUpdateInterval,
                                    false,
                                    logger)
        {
            _componentClient = componentClient;
            _updaterPathService = updaterPathService;
            _zipArchiveService = zipArchiveService;
            _updaterService = updaterService;
            try
            {
                // A blank installed version means nothing is installed, so one check runs now on
                // the thread pool rather than after the first interval; errors here are logged and
                // Start still runs.
                if (string.IsNullOrWhiteSpace(_updaterService.GetInstallVersionComponentUpdater()))
                {
                    Task.Run(Elapsed);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }
            Start();
        }
        public override void Elapsed()
        {
            try
            {
                var lastVersion = _componentClient.GetUpdaterVersion("friends_orchestra");
                // An empty or whitespace reply leaves the installed updater untouched.
                if (string.IsNullOrWhiteSpace(lastVersion))
                    return;
                // This is plain string inequality, so any difference, including an older published
                // version, triggers a reinstall.
                if (lastVersion != _updaterService.GetInstallVersionComponentUpdater())
                {
                    // Order matters: the running process is stopped before its files are replaced,
                    // folders exist before the zip is loaded to the temp path, and the archive is
                    // unpacked before the executable is loaded, installed and run.
                    _updaterService.KillAndDeleteComponentUpdaterProcess();
                    _updaterService.CreateAllNeedFolders();
                    _updaterService.LoadComponentUpdaterPackagesZip(_componentClient);
                    _zipArchiveService.Unzip(_updaterPathService.TempComponentsUpdaterPackagesZipPath, _updaterPathService.ComponentsUpdaterPath);
                    _updaterService.LoadComponentUpdaterExe(_componentClient);
                    _updaterService.InstallAndRunComponentUpdater();
                    Logger.Information("{ComponentServiceName} version {LastVersion} installed", UpdaterService.ComponentsServiceName, lastVersion);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here and not rethrown to the caller.
                Logger.Error(ex, ex.Message);
            }
        }
    }
}
