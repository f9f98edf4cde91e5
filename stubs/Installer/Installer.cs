/*
 * Stand-in for an optional's installer, served as its download: started by UniversalInstaller,
 * it says that it ran, and adds the same line to the file that INSTALLER_LOG names, if any.
 */
namespace UniversalInstaller.Stubs
{
    using System;
    using System.IO;
    using System.Reflection;

    internal static class Installer
    {
        private static void Main()
        {
            string line = "installer ran: " + Assembly.GetEntryAssembly().Location;
            Console.WriteLine(line);
            string log = Environment.GetEnvironmentVariable("INSTALLER_LOG");
            if (!string.IsNullOrEmpty(log))
            {
                File.AppendAllText(log, line + Environment.NewLine);
            }
        }
    }
}
