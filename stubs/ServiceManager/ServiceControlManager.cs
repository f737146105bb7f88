// Stand-in for Windows' service control manager: a plain store of services kept in services.xml.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Xml.Serialization;

namespace ServiceManager
{
    /// <summary>
    /// One installed service, as the service manager keeps it.
    /// </summary>
    public class Service
    {
        public string Name;
        public string DisplayName;
        public string BinaryPath;
        public ServiceStartMode StartType;
        public string Account;
        public ServiceControllerStatus State;
        public string Description;
    }

    /// <summary>
    /// The calls of the service manager: create, query, change, enumerate and delete services.
    /// The store lives in the folder named by SERVICEMANAGER_DIR (default: the user's local
    /// application data folder).
    /// </summary>
    public static class ServiceControlManager
    {
        public const int ErrorServiceDoesNotExist = 1060;
        public const int ErrorServiceExists = 1073;
        private const string LocalSystem = "LocalSystem";

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Service>));

        public static string StorePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SERVICEMANAGER_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ServiceManager");
                return Path.Combine(dir, "services.xml");
            }
        }

        public static Service[] EnumServices()
        {
            return Load().ToArray();
        }

        /// <exception cref="Win32Exception">The service does not exist.</exception>
        public static Service QueryServiceConfig(string name)
        {
            return Find(Load(), name);
        }

        /// <summary>
        /// A new service is stopped; no account means LocalSystem. The password is checked by
        /// Windows only when the service starts, which this stand-in never does, so it is not kept.
        /// </summary>
        public static void CreateService(string name, string displayName, ServiceStartMode startType,
            string binaryPath, string account, string password)
        {
            List<Service> services = Load();
            if (services.Exists(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new Win32Exception(ErrorServiceExists, "The specified service already exists.");
            services.Add(new Service
            {
                Name = name, DisplayName = displayName, StartType = startType, BinaryPath = binaryPath,
                Account = string.IsNullOrEmpty(account) ? LocalSystem : account, State = ServiceControllerStatus.Stopped
            });
            Save(services);
        }

        /// <summary>
        /// A null argument leaves its setting unchanged.
        /// </summary>
        public static void ChangeServiceConfig(string name, ServiceStartMode? startType, string binaryPath,
            string account, string password, string displayName)
        {
            List<Service> services = Load();
            Service service = Find(services, name);
            if (startType != null) service.StartType = startType.Value;
            if (binaryPath != null) service.BinaryPath = binaryPath;
            if (account != null) service.Account = account.Length == 0 ? LocalSystem : account;
            if (displayName != null) service.DisplayName = displayName;
            Save(services);
        }

        public static void ChangeServiceDescription(string name, string description)
        {
            List<Service> services = Load();
            Find(services, name).Description = description;
            Save(services);
        }

        public static void DeleteService(string name)
        {
            List<Service> services = Load();
            services.Remove(Find(services, name));
            Save(services);
        }

        private static Service Find(List<Service> services, string name)
        {
            Service service = services.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            if (service == null)
                throw new Win32Exception(ErrorServiceDoesNotExist, "The specified service does not exist as an installed service.");
            return service;
        }

        private static List<Service> Load()
        {
            if (!File.Exists(StorePath))
                return new List<Service>();
            using (Stream stream = File.OpenRead(StorePath))
                return (List<Service>)serializer.Deserialize(stream);
        }

        private static void Save(List<Service> services)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
            using (Stream stream = File.Create(StorePath))
                serializer.Serialize(stream, services);
        }
    }
}
