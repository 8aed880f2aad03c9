// Stand-in for the components updater.
using System;
using System.IO;

namespace ComponentsUpdater
{
    static class Program
    {
        static void Main() => File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "started.txt"), Environment.GetEnvironmentVariable("OLD_TLC"));
    }
}
