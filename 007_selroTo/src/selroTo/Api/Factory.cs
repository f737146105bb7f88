using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;

namespace selroTo.Api
{
    /// <summary>
    /// Abstract factory implementation
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public static class Factory
    {
        #region Public properties

        /// <summary>
        /// Database collection
        /// </summary>
        public static Databases Databases 
        { 
            // Loaded lazily on first access and then cached; the null check is not locked, so
            // concurrent first calls may each load an instance.
            get 
            { 
                if (dbs == null)
                    dbs = LoadCollection<Databases>(dbsType);
                return dbs;
            } 
        }

        /// <summary>
        /// Server collection
        /// </summary>
        public static Servers Servers
        {
            get
            {
                if (svs == null)
                    svs = LoadCollection<Servers>(svsType);
                return svs;
            } 
        }

        #endregion

        /// <summary>
        /// Create an unique id for a MDDatabase object.
        /// </summary>
        /// <param name="provider">Provider used for the database</param>
        /// <param name="fullHost">A string representing the server, including it's host name and the port in the format "HostName:Port"</param>
        /// <param name="databaseName">Name of the database</param>
        /// <param name="userName">The username used to access the database</param>
        /// <returns>An unique id representing the database</returns>
        public static string CreateDatabaseId(Provider provider, string fullHost, string databaseName, string userName)
        {
            if (fullHost == null || databaseName == null)
                throw new NullReferenceException();

            StringBuilder id = new StringBuilder();
            // A full host "host:port" is not an id: only an id is returned as it is.
            if (!regex.IsMatch(fullHost))
            {
                id.Append(provider.ToString()).Append(':');
                id.Append(fullHost.ToLower().Trim()).Append(':');
                id.Append(databaseName.ToLower().Trim()).Append(':');
                id.Append(userName ?? String.Empty);
            }
            else
                id.Append(fullHost.ToLower().Trim());

            return id.ToString();
        }

        /// <summary>
        /// Retrive information from unique id of a MDDatabase object.
        /// </summary>
        /// <param name="id">The id being parse, if the id is incorrect an empty string is returned</param>
        /// <param name="provider">Provider used for the database</param>
        /// <param name="fullHost">A string representing the server, including it's host name and the port in the format "HostName:Port"</param>
        /// <param name="databaseName">Name of the database</param>
        /// <param name="userName">The username used to access the database</param>
        /// <returns>True is id is parsed successfully</returns>
        public static bool TryToParseDatabaseId(string id, 
          out Provider provider, 
          out string fullHost, 
          out string databaseName, 
          out string userName)
        {
            // The id must carry one of the two provider names. An empty provider group cannot
            // match, so the fallback to selroTo covers only an unexpected match. The user segment
            // is optional and takes word characters only. The server takes a ":port" after the host
            // only when the segments that follow need it (CreateDatabaseId ends every id in ":user").
            Match m = regex.Match(id);
            provider = Provider.Unknown;

            if (m.Success)
            {
                if (!String.IsNullOrEmpty(m.Groups["provider"].Value))
                {
                    foreach (Provider p in Enum.GetValues(typeof(Provider)))
                    {
                        if (String.Compare(p.ToString(), m.Groups["provider"].Value, true) == 0)
                        {
                            provider = p;
                            break;
                        }
                    }
                }
                else
                    provider = Provider.selroTo;
                fullHost = m.Groups["server"].Value;
                databaseName = m.Groups["db"].Value;
                userName = m.Groups["user"].Value;
            }
            else
                fullHost = userName = databaseName = String.Empty;

            return m.Success;
        }

        /// <summary>
        /// Create an unique id for a server object.
        /// </summary>
        /// <param name="provider">Provider used to represent the server</param>
        /// <param name="fullHostName">Name of the server, this should be in the format of [host]:[port]</param>
        /// <returns></returns>
        public static string CreateServerId(Provider provider, string fullHostName)
        {
            return String.Format(idFormat, provider, fullHostName);
        }

        /// <summary>
        /// Retrieve information from unique id of a MDServer object.
        /// </summary>
        /// <param name="svrId">The id to parse, if the id is incorrect an empty string is returned</param>
        /// <param name="provider">Provider used for the server</param>
        /// <param name="fullHostName">End point of the server</param>
        /// <returns></returns>
        public static bool TryToParseServerId(string svrId, out Provider provider, out string fullHostName)
        {
            Match m = svrRegex.Match(svrId);
            provider = Provider.Unknown;
            fullHostName = String.Empty;

            if (!m.Success)
                return false;
            if (!String.IsNullOrEmpty(m.Groups["provider"].Value))
            {
                foreach (Provider p in Enum.GetValues(typeof(Provider)))
                {
                    if (String.Compare(p.ToString(), m.Groups["provider"].Value, true) == 0)
                    {
                        provider = p;
                        break;
                    }
                }
            }
            else
                provider = Provider.selroTo;
            fullHostName = m.Groups["server"].Value;

            return true;
        }

        #region Private facilities

        private const string formatStr = "{0}, Version=7.1.3.49, Culture=neutral, PublicKeyToken=9816a6fb814b0b7d";
        private const string idFormat = "{0}:{1}";

        private static Regex regex = new Regex(@"^(?<provider>selroTo|selroToAdo):(?<server>[^:]+(:\d+)??):(?<db>[^:]+)($|:(?<user>[\w_]*$))",
          RegexOptions.IgnoreCase | 
          RegexOptions.Compiled | 
          RegexOptions.Singleline);

        /// <summary>
        /// This conditional group takes the provider branch only when the id starts with a provider
        /// name; otherwise it matches nothing.
        /// </summary>
        private static Regex svrRegex = new Regex(@"^(?(?=selroTo|selroToAdo)(?<provider>selroTo|selroToAdo):|)(?<server>[^:]+(:\d+)?)$",
          RegexOptions.IgnoreCase | 
          RegexOptions.Compiled | 
          RegexOptions.Singleline);

        private static string dbsType = "selroTo.ProxyObjects.Databases";
        private static string svsType = "selroTo.ProxyObjects.Servers";

        private static Databases dbs;
        private static Servers svs;

        /// <summary>
        /// Tries every known provider assembly in enum order and keeps the first one whose type
        /// instantiates as C. Load failures are swallowed, and TypeLoadException is thrown only
        /// when no provider yields an instance.
        /// </summary>
        private static C LoadCollection<C>(string typeName) where C : class
        {
          C col = default(C);          

          foreach (Provider provider in Enum.GetValues(typeof(Provider)))
          {
            if (provider == Provider.Unknown) continue;
            
            try
            {
              string assembly = String.Format(formatStr, provider.ToString());

              Assembly asm = Assembly.Load(assembly);
              if (asm == null) continue;

              Type type = asm.GetType(typeName);
              if (type == null) continue;

              col = Activator.CreateInstance(type) as C;
              if (col != null) break;
            }
            catch
            {
              // unable to load selroto assembly
            }
          }
          if (col == null)
            throw new TypeLoadException();
          return col;
        }
        #endregion
    }
}


namespace selroTo.Api.FactoryHelper
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public static class InstanceProvider
    {
        private const string svrTypeNameL1 = "selroTo.GarroRen.Impl.Server";
        private const string svrTypeNameL2 = "selroTo.ProxyObjects.Server";
        private const string srcTypeName = "selroTo.GarroRen.Impl.Source";

        private const string dbTypeNameL1 = "selroTo.GarroRen.Impl.DB";
        private const string dbTypeNameL2 = "selroTo.ProxyObjects.Database";

        private const string formatStr = "{0}, Version=7.1.3.49, Culture=neutral, PublicKeyToken=9816a6fb814b0b7d";

        #region Server related

        public static Server CreateServerL1(Provider provider, string fullHost)
        {
            Type type = GetType(provider, svrTypeNameL1);
            return type != null ? Activator.CreateInstance(type, provider, fullHost) as Server : null;
        }
        public static Server CreateServerL2(Provider provider, Servers svrs, Server svrL1)
        {
            Type type = GetType(provider, svrTypeNameL2);
            return type != null ? Activator.CreateInstance(type, svrs, svrL1) as Server : null;
        }

        /// <summary>
        /// Asks the provider's Source to record the host and builds a Server only when it does.
        /// Assembly.Load throws rather than returning null when the assembly is missing.
        /// </summary>
        public static Server RegisterServerL1(Provider provider, string fullHost)
        {
            if (provider == Provider.Unknown) throw new ArgumentException();

            string assembly = String.Format(formatStr, provider);
            Assembly asm = Assembly.Load(assembly);
            if (asm == null) return null;

            Type srcType = asm.GetType(srcTypeName);
            if (srcType == null) return null;

            ISource src = Activator.CreateInstance(srcType) as ISource;
            if (src == null) return null;
            if (src.RegisterServer(fullHost))
                return CreateServerL1(provider, fullHost);
            else
                return null;
        }

        public static bool RemoveServer(Server server)
        {
            string assembly = String.Format(formatStr, server.Provider);
            Assembly asm = Assembly.Load(assembly);
            if (asm == null) return false;

            Type srcType = asm.GetType(srcTypeName);
            if (srcType == null) return false;

            ISource src = Activator.CreateInstance(srcType) as ISource;
            if (src == null) return false;
            return src.RemoveServer(server.FullHost);
        }

        /// <summary>
        /// Builds a new list on every read by asking each provider's Source for its server names; a
        /// provider whose assembly is missing is skipped.
        /// </summary>
        public static IList<Server> ServersL1
        {
            get
            {
                List<Server> svrs = new List<Server>();
                foreach (Provider provider in Enum.GetValues(typeof(Provider)))
                {
                    if (provider == Provider.Unknown) continue;
                    string assembly = String.Format(formatStr, provider);
                    
                    Assembly asm;
                    try
                    {
                        asm = Assembly.Load(assembly);
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        // the provider is not installed
                        continue;
                    }
                    if (asm == null) continue;
                    
                    Type srcType = asm.GetType(srcTypeName);
                    if (srcType == null) continue;
                    
                    ISource src = Activator.CreateInstance(srcType) as ISource;
                    if (src == null) continue;
                    
                    System.Collections.Generic.ICollection<string> names = src.GetServers();
                    if (names == null) continue;

                    foreach (string name in names)
                    {
                        Server instance = CreateServerL1(provider, name);
                        if (instance != null) svrs.Add(instance);
                    }
                }
                return svrs;
            }
        }

        #endregion

        #region Database related

        public static Database CreateDatabaseL1(Provider provider,
          bool isNewDb, string strServer, string strDB, string fileName, string strUserName, string strPassword)
        {
          Type type = GetType(provider, dbTypeNameL1);
          return type != null ? 
            Activator.CreateInstance(type, isNewDb, strServer, strDB, fileName, strUserName, strPassword) as Database : 
            null;
        }
        public static Database CreateDatabaseL2(Provider provider, Databases dbsL2, Database dbL1)
        {
            Type type = GetType(provider, dbTypeNameL2);
            return type != null ? Activator.CreateInstance(type, dbsL2, dbL1) as Database : null;
        }

        #endregion

        /// <summary>
        /// Rejects Unknown and undefined enum values before loading, so a bad provider fails with
        /// ArgumentException instead of a failed assembly load.
        /// </summary>
        private static Type GetType(Provider provider, string typeName)
        {
          if (!Enum.IsDefined(typeof(Provider), provider) ||
            provider == Provider.Unknown) throw new ArgumentException();

          string assembly = String.Format(formatStr, provider);
          Assembly asm = Assembly.Load(assembly);
          return asm == null ? null : asm.GetType(typeName);
        }

    }
}
