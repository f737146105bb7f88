using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.ServiceProcess;
using InstMgrCore.Exceptions;
using Microsoft.Win32;
using ServiceManager;

namespace InstMgrCore.ServerManagement
{
    /// <summary>
    /// An instance of the OLAP server: a service of the service manager plus a registry key under
    /// HKLM\SOFTWARE\selroTo\Instances, both named after the service. Settings changed through the
    /// properties are written by Register or CommitChanges; a reload gives a new Server.
    /// </summary>
    public class Server
    {
        private const string ServicePrefix = "selroToServer";
        private const string InstancesKey = @"SOFTWARE\selroTo\Instances";
        private const string LocalSystem = "LocalSystem";
        private const int ErrorFileNotFound = 2;

        private string serverName;
        private ServerStartupType startupType = ServerStartupType.Automatic;
        private string pathToBinary = string.Empty;
        private string account;
        private string password;
        private string description = string.Empty;
        private ServiceState state = ServiceState.Unknown;
        private bool isExist;
        private uint modifications;

        /// <summary>
        /// Loads the settings of the server's service when it is registered.
        /// </summary>
        public Server(string serverName)
        {
            this.serverName = serverName;
            Service service = FindService(ServiceNameOf(serverName));
            if (service != null)
            {
                startupType = (ServerStartupType)service.StartType;
                pathToBinary = service.BinaryPath ?? string.Empty;
                account = service.Account == LocalSystem ? null : service.Account;
                description = service.Description ?? string.Empty;
                state = (ServiceState)service.State;
                isExist = true;
            }
        }

        /// <summary>
        /// A new server with the settings of another; the password is not copied.
        /// </summary>
        public static Server Create(string newName, Server copyFrom)
        {
            Server server = new Server(newName);
            server.startupType = copyFrom.startupType;
            server.pathToBinary = copyFrom.pathToBinary;
            server.account = copyFrom.account;
            server.description = copyFrom.description;
            return server;
        }

        #region Properties

        /// <summary>
        /// Empty for the default server.
        /// </summary>
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public bool DefaultServer { get { return serverName.Length == 0; } }

        /// <summary>
        /// Registered as a service.
        /// </summary>
        public bool IsExist { get { return isExist; } }

        public ServiceState State { get { return state; } }

        /// <summary>
        /// Settings changed since the server was loaded: 1 Account, 2 PathToBinary, 4 Description,
        /// 8 StartupType.
        /// </summary>
        public uint Modifications { get { return modifications; } }

        public ServerStartupType StartupType
        {
            get { return startupType; }
            set { if (value != startupType) { startupType = value; modifications |= 8u; } }
        }

        public string PathToBinary
        {
            get { return pathToBinary; }
            set { if (value != pathToBinary) { pathToBinary = value; modifications |= 2u; } }
        }

        /// <summary>
        /// Null for the LocalSystem account.
        /// </summary>
        public string Account
        {
            get { return account; }
            set { if (value != account) { account = value; modifications |= 1u; } }
        }

        public string Password
        {
            get { return password; }
            set { if (value != password) { password = value; modifications |= 1u; } }
        }

        public string Description
        {
            get { return description; }
            set { if (value != description) { description = value; modifications |= 4u; } }
        }

        #endregion Properties

        #region Register, unregister, commit

        /// <exception cref="ServerException">The service manager refused.</exception>
        public void Register()
        {
            string service = ServiceNameOf(serverName);
            Call(() => ServiceControlManager.CreateService(service, DisplayNameOf(serverName),
                (ServiceStartMode)startupType, pathToBinary, account, password));
            Call(() => ServiceControlManager.ChangeServiceDescription(service, description));
            WriteRegistry();
            isExist = true;
            state = ServiceState.Stoped;
        }

        /// <exception cref="ServerException">The service manager refused.</exception>
        public void UnRegister()
        {
            Call(() => ServiceControlManager.DeleteService(ServiceNameOf(serverName)));
            Call(() => Registry.LocalMachine.DeleteSubKeyTree(KeyOf(serverName), false));
            isExist = false;
            state = ServiceState.Unknown;
        }

        /// <summary>
        /// Writes the settings named by Modifications.
        /// </summary>
        /// <exception cref="ServerException">The service manager refused.</exception>
        public void CommitChanges()
        {
            string service = ServiceNameOf(serverName);
            bool logOn = (modifications & 1u) != 0;
            Call(() => ServiceControlManager.ChangeServiceConfig(service,
                (modifications & 8u) != 0 ? (ServiceStartMode?)startupType : null,
                (modifications & 2u) != 0 ? pathToBinary : null,
                logOn ? account ?? string.Empty : null, logOn ? password : null, null));
            if ((modifications & 4u) != 0)
                Call(() => ServiceControlManager.ChangeServiceDescription(service, description));
            if ((modifications & 2u) != 0)
                WriteRegistry();
        }

        #endregion Register, unregister, commit

        #region Valid and wrong servers

        /// <summary>
        /// Servers with both a registry key and a service.
        /// </summary>
        public static Server[] ValidServers
        {
            get
            {
                List<Server> servers = new List<Server>();
                foreach (KeyValuePair<string, string> instance in Instances)
                    if (FindService(instance.Key) != null)
                        servers.Add(new Server(instance.Value));
                return servers.ToArray();
            }
        }

        /// <summary>
        /// Servers with a registry key and no service, or a service and no registry key.
        /// </summary>
        public static ServerRepairConfig[] WrongServers
        {
            get
            {
                List<ServerRepairConfig> wrong = new List<ServerRepairConfig>();
                Dictionary<string, string> instances = Instances;
                Service[] services = Call(() => ServiceControlManager.EnumServices());
                foreach (KeyValuePair<string, string> instance in instances)
                    if (!Array.Exists(services, s => string.Equals(s.Name, instance.Key, StringComparison.OrdinalIgnoreCase)))
                        wrong.Add(new ServerRepairConfig(instance.Value, 0, ServiceControlManager.ErrorServiceDoesNotExist));
                foreach (Service service in services)
                    if (NameOfService(service.Name) != null && !instances.ContainsKey(service.Name))
                        wrong.Add(new ServerRepairConfig(NameOfService(service.Name), ErrorFileNotFound, 0));
                return wrong.ToArray();
            }
        }

        /// <summary>
        /// Makes the missing part again: the service from the registry key, or the registry key
        /// from the service.
        /// </summary>
        public static void Repair(ServerRepairConfig config)
        {
            Server server = new Server(config.ServerName);
            if (config.ServiceError != 0)
            {
                server.pathToBinary = Call(() =>
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyOf(config.ServerName)))
                        return (string)key.GetValue("PathToBinary", string.Empty);
                });
                server.Register();
            }
            else
                server.WriteRegistry();
        }

        /// <summary>
        /// Removes whatever is left of a server: its service and its registry key.
        /// </summary>
        public static void RemoveWrongServer(string name)
        {
            string service = ServiceNameOf(name);
            if (FindService(service) != null)
                Call(() => ServiceControlManager.DeleteService(service));
            Call(() => Registry.LocalMachine.DeleteSubKeyTree(KeyOf(name), false));
        }

        #endregion Valid and wrong servers

        #region Helpers

        private static string ServiceNameOf(string name)
        {
            return name.Length == 0 ? ServicePrefix : ServicePrefix + "$" + name;
        }

        private static string NameOfService(string service)
        {
            if (string.Equals(service, ServicePrefix, StringComparison.OrdinalIgnoreCase))
                return string.Empty;
            return service.StartsWith(ServicePrefix + "$", StringComparison.OrdinalIgnoreCase) ? service.Substring(ServicePrefix.Length + 1) : null;
        }

        private static string DisplayNameOf(string name)
        {
            return name.Length == 0 ? "selroTo Server" : "selroTo Server (" + name + ")";
        }

        private static string KeyOf(string name)
        {
            return InstancesKey + "\\" + ServiceNameOf(name);
        }

        /// <summary>
        /// Service name to server name of every registry key.
        /// </summary>
        private static Dictionary<string, string> Instances
        {
            get
            {
                return Call(() =>
                {
                    Dictionary<string, string> instances = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    using (RegistryKey root = Registry.LocalMachine.OpenSubKey(InstancesKey))
                        if (root != null)
                            foreach (string subKey in root.GetSubKeyNames())
                                using (RegistryKey key = root.OpenSubKey(subKey))
                                {
                                    string name = (string)key.GetValue("Name", string.Empty);
                                    instances[ServiceNameOf(name)] = name;
                                }
                    return instances;
                });
            }
        }

        private static Service FindService(string service)
        {
            return Array.Find(Call(() => ServiceControlManager.EnumServices()),
                s => string.Equals(s.Name, service, StringComparison.OrdinalIgnoreCase));
        }

        private void WriteRegistry()
        {
            Call(() =>
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyOf(serverName)))
                {
                    key.SetValue("Name", serverName);
                    key.SetValue("PathToBinary", pathToBinary);
                }
            });
        }

        /// <summary>
        /// A refused call becomes a ServerException; a service manager or registry that cannot be
        /// reached at all is a CoreException that no repair can fix.
        /// </summary>
        private static T Call<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (Win32Exception e)
            {
                throw new ServerException("Service manager error " + e.NativeErrorCode + ".", new ServerApiException(e.Message));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SecurityException)
            {
                throw new CoreException(e.Message, false, e);
            }
        }

        private static void Call(Action call)
        {
            Call<object>(() => { call(); return null; });
        }

        #endregion Helpers
    }
}
