/*
 * Wraps Microsoft.Win32.Registry to open, create, probe, read and write keys under the
 * current-user and local-machine hives, plus classes-root for opening only. The string overloads
 * turn a hive name into a RegistryHive case-insensitively and forward to the enum overloads, which
 * check arguments and pick the root key. Keys returned by OpenSubKey and CreateSubKey belong to
 * the caller, who must dispose them; the existence checks open and dispose their own keys.
 */
#pragma warning disable 1591

namespace UniversalInstaller
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// A class to help perform registry operations
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "By design")]
    internal static class RegistryHelper
    {
        /// <summary>
        /// The name is upper-cased invariantly, so localmachine, LocalMachine and LOCALMACHINE all
        /// select the same hive; any other name throws ArgumentOutOfRangeException.
        /// </summary>
        internal static RegistryKey OpenSubKey(string registryHive, string name, bool writable)
        {
            switch (registryHive.ToUpperInvariant())
            {
                case "LOCALMACHINE":
                    return OpenSubKey(RegistryHive.LocalMachine, name, writable);
                case "CURRENTUSER":
                    return OpenSubKey(RegistryHive.CurrentUser, name, writable);
                case "CLASSESROOT":
                    return OpenSubKey(RegistryHive.ClassesRoot, name, writable);
                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }
        }

        /// <summary>
        /// A null or empty name throws rather than being passed on. A missing subkey comes back as
        /// null from the registry call, so callers must check the result before use.
        /// </summary>
        internal static RegistryKey OpenSubKey(RegistryHive registryHive, string name, bool writable)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentOutOfRangeException("name");
            }

            switch (registryHive)
            {
                case  RegistryHive.CurrentUser:
                    return Registry.CurrentUser.OpenSubKey(name, writable);

                case RegistryHive.LocalMachine:
                    return Registry.LocalMachine.OpenSubKey(name, writable);

                case RegistryHive.ClassesRoot:
                    return Registry.ClassesRoot.OpenSubKey(name, writable);

                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }

        }
        /// <summary>
        /// Opens the key read-only just to test for it and disposes it at once. Unlike the open and
        /// create helpers, a null or empty name throws ArgumentNullException, and ClassesRoot is
        /// not accepted.
        /// </summary>
        internal static bool RegistryKeyExists(RegistryHive registryHive, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            switch (registryHive)
            {
                case RegistryHive.CurrentUser:
                    using (RegistryKey localKey = Registry.CurrentUser.OpenSubKey(name))
                    {
                        return localKey != null;
                    }

                case RegistryHive.LocalMachine:
                    using (RegistryKey machineKey = Registry.LocalMachine.OpenSubKey(name))
                    {
                        return machineKey != null;
                    }

                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }

        }

        /// <summary>
        /// Exact negation of RegistryKeyExists for the same hive and name, with the same argument
        /// checks.
        /// </summary>
        internal static bool RegistryKeyDoesNotExist(RegistryHive registryHive, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            switch (registryHive)
            {
                case RegistryHive.CurrentUser:
                    using (RegistryKey localKey = Registry.CurrentUser.OpenSubKey(name))
                    {
                        return localKey == null;
                    }

                case RegistryHive.LocalMachine:
                    using (RegistryKey machineKey = Registry.LocalMachine.OpenSubKey(name))
                    {
                        return machineKey == null;
                    }

                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }
        }

        /// <summary>
        /// Accepts the same case-insensitive hive names as OpenSubKey except classesroot, which
        /// throws here.
        /// </summary>
        internal static RegistryKey CreateSubKey(string registryHive, string subkey, RegistryKeyPermissionCheck permissionCheck)
        {
            switch (registryHive.ToUpperInvariant())
            {
                case "LOCALMACHINE":
                    return CreateSubKey(RegistryHive.LocalMachine, subkey, permissionCheck);
                case "CURRENTUSER":
                    return CreateSubKey(RegistryHive.CurrentUser, subkey, permissionCheck);
                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }
        }

        /// <summary>
        /// The registry CreateSubKey opens the key when it already exists, so repeated calls with
        /// the same path return it rather than failing.
        /// </summary>
        internal static RegistryKey CreateSubKey(RegistryHive registryHive, string subkey, RegistryKeyPermissionCheck permissionCheck)
        {
            if (string.IsNullOrEmpty(subkey))
            {
                throw new ArgumentOutOfRangeException("subkey");
            }

            switch (registryHive)
            {
                case RegistryHive.CurrentUser:
                    return Registry.CurrentUser.CreateSubKey(subkey, permissionCheck);

                case RegistryHive.LocalMachine:
                    return Registry.LocalMachine.CreateSubKey(subkey, permissionCheck);

                default:
                    throw new ArgumentOutOfRangeException("registryHive");
            }

        }

        internal static object GetValue(RegistryKey registryKey, string name)
        {
            if (registryKey == null)
            {
                throw new ArgumentNullException("registryKey");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentOutOfRangeException("name");
            }

            // The (Default) label, which Registry Editor shows for a key's unnamed value, is
            // matched case-sensitively and mapped to the empty name RegistryKey.GetValue uses for
            // that value; a missing value comes back as null.
            if (name.Equals("(Default)")) 
            {
                name = string.Empty;
            }

            return registryKey.GetValue(name);
        }

        /// <summary>
        /// Only the key and value are checked; name and valueKind go straight to
        /// RegistryKey.SetValue, with no (Default) mapping as in GetValue.
        /// </summary>
        internal static void SetValue(RegistryKey registryKey, string name, object value, RegistryValueKind valueKind)
        {
            if (registryKey == null)
            {
                throw new ArgumentNullException("registryKey");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            registryKey.SetValue(name, value, valueKind);
        }
    }
}
#pragma warning restore 1591
