/*
 * Hosts the updater as a Windows service by passing one Updater instance to ServiceBase.Run.
 */
using System;
using System.ServiceProcess;

namespace Services.Updater
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ServiceBase[] servicesToRun = new ServiceBase[]
            {
                new Updater()
            };
            ServiceBase.Run(servicesToRun);
        }
    }
}
