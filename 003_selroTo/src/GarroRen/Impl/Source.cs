/*
 * Stores the list of server host strings in the current user's registry, one value per server
 * under a fixed key. Reading, adding and removing look only at values whose names contain "server"
 * in any letter case.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Summary description for Source.
	/// </summary>
  internal class Source : Api.FactoryHelper.ISource
  {
    #region private data members
    private const string serverRegKey = @"Software\Norvatro\selroTo\Servers";
    private static Microsoft.Win32.RegistryKey RegServersKey
    {
      get
      {
        // CreateSubKey opens the key and creates it if it is missing; each caller disposes the key
        // it receives.
        return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(serverRegKey);
      }
    }

    #endregion

    #region Source Members
    public System.Collections.Generic.ICollection<string> GetServers()
    {
      // Duplicate host strings are kept once, as decided by Comparer.Instance.
      Dictionary<string, object> servers = new Dictionary<string, object>(Comparer.Instance);
      using (Microsoft.Win32.RegistryKey okey = RegServersKey)
      {
        string[] vnames = okey.GetValueNames();
        foreach (string vname in vnames)
        {
          if (vname.ToLower().Contains("server"))
          {
            string v = okey.GetValue(vname).ToString();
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
        using (Microsoft.Win32.RegistryKey okeySystem = RegServersKey)
        {
          // Starts at the value count and counts up to the first unused name. With Server0 and
          // Server1 present, it writes Server2.
          int id = okeySystem.ValueCount;
          string vname;

          do
          {
            vname = "Server" + id++;
          }
          while (okeySystem.GetValue(vname, null) != null);

          okeySystem.SetValue(vname, fullHost);
        }
      }
      catch
      {
        // Any registry error is reported as false.
        return false;
      }

      return true;
    }


    public bool RemoveServer(string fullHost)
    {
      try
      {
        using (Microsoft.Win32.RegistryKey okeySystem = RegServersKey)
        {
          string[] vnames = okeySystem.GetValueNames();
          foreach (string vname in vnames)
          {
            // Host strings are compared ignoring case, and only the first match is deleted.
            if (vname.ToLower().Contains("server") && string.Compare((string)okeySystem.GetValue(vname), fullHost, true) == 0)
            {
              okeySystem.DeleteValue(vname);
              break;
            }
          }
        }
      }
      catch
      {
        return false;
      }

      // Also returns true when no value matched.
      return true;
    }
    #endregion

  }
}
