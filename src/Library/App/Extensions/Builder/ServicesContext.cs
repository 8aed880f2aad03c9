/*
 * Registers the updater's services with Autofac: a Serilog logger writing to logs/updater.log
 * under the base directory, and every type from this assembly and the client assembly as a
 * singleton under its interfaces.
 */
using System;
using System.IO;
using App.Interfaces;
using Autofac;
using Clients.UpdateSystem;
using Serilog;

namespace App.Extensions.Builder
{
    public static class ServicesContext
    {
        public static ContainerBuilder AddServices(this ContainerBuilder builder)
        {
            builder.RegisterInstance<ILogger>(new LoggerConfiguration().WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "updater.log")).CreateLogger());
            builder.RegisterAssemblyTypes(typeof(ServicesContext).Assembly, typeof(ComponentClient).Assembly)
                .AsImplementedInterfaces()
                .SingleInstance();
            // This registration comes after the assembly scan, so Autofac uses it for
            // IComponentClient, reading the URL from configuration on each resolve.
            builder.Register(c => new ComponentClient(c.Resolve<IConfigurationService>().Get().UpdateSystemUrl))
                .AsImplementedInterfaces();
            return builder;
        }
    }
}
