namespace InstMgrCore.ServerManagement
{
    /// <summary>
    /// A server whose registry entry or service is missing. An error is the system error code of
    /// the missing part, 0 when that part is in order.
    /// </summary>
    public class ServerRepairConfig
    {
        private readonly string serverName;
        private readonly int registryError;
        private readonly int serviceError;

        internal ServerRepairConfig(string serverName, int registryError, int serviceError)
        {
            this.serverName = serverName;
            this.registryError = registryError;
            this.serviceError = serviceError;
        }

        public string ServerName { get { return this.serverName; } }
        public int RegistryError { get { return this.registryError; } }
        public int ServiceError { get { return this.serviceError; } }
    }
}
