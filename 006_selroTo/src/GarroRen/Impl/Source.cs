/*
 * Keeps a list of server host names in a fixed key under HKEY_CURRENT_USER. GetServers reads every
 * value whose name contains "server", RegisterServer writes the host under the next free "Server"
 * name, and RemoveServer deletes the first value holding that host. Each call opens the key
 * through CreateSubKey, which creates it if absent, and disposes it afterwards.
 */
using System;
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class Source : selroTo.Api.FactoryHelper.ISource
    {
        private const string serverRegKey = @"Software\Norvatro\selroTo\MSServers";

        private static Microsoft.Win32.RegistryKey RegServersKey
        {
            get
            {
                // CreateSubKey opens the key for writing or creates it, and returns a new handle
                // each time, so callers must dispose it.
                return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(serverRegKey);
            }
        }

        public ICollection<string> GetServers()
        {
            // Keying a dictionary by host drops duplicate hosts; the comparer decides which host
            // strings count as the same.
            Dictionary<string, object> servers = new Dictionary<string, object>(selroTo.Api.Comparer.Instance);

            using (Microsoft.Win32.RegistryKey k = RegServersKey)
            {
                string[] values = k.GetValueNames();
                foreach (string item in values)
                {
                    // Value names are matched case-insensitively, so "Server1" and "myserver" both
                    // count.
                    if (item.ToLower().Contains("server"))
                    {
                        string v = k.GetValue(item).ToString();
                        if (!servers.ContainsKey(v))
                        {
                            servers.Add(v, null);
                        }
                    }
                }
            }

            return servers.Keys;
        }

        public bool RegisterServer(string fullHost)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = RegServersKey)
                {
                    // Numbering starts at the value count and rises past taken names: with Server0
                    // and Server2 present, the count is 2, Server2 is taken, so Server3 is used.
                    int i = key.ValueCount;
                    string id;

                    do
                    {
                        id = "Server" + i++;
                    } while (key.GetValue(id, null) != null);

                    // No check for an existing entry is made, so a host can be stored twice;
                    // GetServers collapses such duplicates.
                    key.SetValue(id, fullHost);
                }

                return true;
            }
            catch (Exception)
            {
                // Any registry error is reported as false instead of being thrown.
                return false;
            }
        }

        public bool RemoveServer(string fullHost)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = RegServersKey)
                {
                    string[] values = key.GetValueNames();
                    foreach (string value in values)
                    {
                        // Hosts are compared ignoring case; a value that is not a string reads as
                        // null and matches no non-null host.
                        if (value.ToLower().Contains("server") && (string.Compare(key.GetValue(value) as string, fullHost, true) == 0))
                        {
                            key.DeleteValue(value);
                            // Only the first matching value is deleted; true is returned even when
                            // nothing matched.
                            break;
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
