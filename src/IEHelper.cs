namespace UniversalInstaller
{
    using System;
    using System.Globalization;
    using Microsoft.Win32;

    /// <summary>
    /// Reads the installed Internet Explorer version from the registry.
    /// </summary>
    internal static class IEHelper
    {
        private const string InternetExplorerKey = @"Software\Microsoft\Internet Explorer";

        /// <summary>
        /// The major version, for example IE8 for "8.0.6001.18702"; Unknown when the key or value is
        /// missing or not a number.
        /// </summary>
        internal static IEVersion CurrentVersion
        {
            get
            {
                using (RegistryKey key = RegistryHelper.OpenSubKey(RegistryHive.LocalMachine, InternetExplorerKey, false))
                {
                    if (key == null)
                    {
                        return IEVersion.Unknown;
                    }

                    string version = RegistryHelper.GetValue(key, "Version") as string;
                    int major;
                    if (version == null
                        || !int.TryParse(version.Split('.')[0], NumberStyles.None, CultureInfo.InvariantCulture, out major))
                    {
                        return IEVersion.Unknown;
                    }

                    return (IEVersion)major;
                }
            }
        }
    }
}
