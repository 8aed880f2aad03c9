/*
 * Runs the updater as a Windows service. The constructor only registers types, and OnStart builds
 * an Autofac container, creates the update worker from it and opens a terminal connection in the
 * background. OnStop disposes the worker group before the container, so the worker is released
 * while its dependencies still exist.
 */
using System;
using System.Reactive.Disposables;
using System.ServiceProcess;
using System.Threading.Tasks;
using App.Extensions.Builder;
using App.Helpers;
using App.Services.Updater;
using Autofac;
using Serilog;
using Services.Updater.Workers;
using Terminal.Sdk.Interfaces;

namespace Services.Updater
{
    public class Updater : ServiceBase
    {
        private CompositeDisposable _disposables;
        private readonly ContainerBuilder _builder;
        private IContainer _container;
        private ILogger _logger;
        private System.ComponentModel.IContainer components;

        public Updater()
        {
            InitializeComponent();
            _builder = ServicesContext.AddServices(new ContainerBuilder());
            // The worker is registered as itself so OnStart can resolve it with its constructor
            // dependencies filled from the container.
            _builder.RegisterType<UpdateServiceWorker>().AsSelf();
        }

        protected override void OnStart(string[] args)
        {
            _container = _builder.Build();
            _logger = _container.Resolve<ILogger>();
            try
            {
                OldTlcHelper.SetOldTlc(_logger);
                _logger.Information("Starting...");
                // Resolving the worker runs its constructor, which calls Start, and holding it
                // here lets OnStop dispose it.
                _disposables = new CompositeDisposable
                {
                    _container.Resolve<UpdateServiceWorker>()
                };
                _logger.Information("{ServiceName} started.", "Updater");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
            // This runs off the service thread so OnStart returns without waiting for the
            // connection, and failures are only logged.
            Task.Run(async () =>
            {
                try
                {
                    await _container.Resolve<ITerminalService>().ConnectAsync();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, ex.Message);
                }
            });
        }

        protected override void OnStop()
        {
            _logger.Information("Stoping...");
            // The null-conditional is needed because _disposables stays null if OnStart threw
            // before assigning it.
            _disposables?.Dispose();
            _container.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = UpdaterService.UpdaterServiceName;
        }
    }
}
