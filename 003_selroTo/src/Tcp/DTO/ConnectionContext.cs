/*
 * Holds the parameters for one connection to a database, local file or server. Only seven of its
 * fields travel on the wire, in the order Write and Read share: database name, file name, user
 * name, password, user id and the two object references. Host, the flag fields and network id stay
 * on the local side. Clone copies every field, and since all of them are strings or value types,
 * the copy shares no mutable state with the original.
 */
using System;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
  public class ConnectionContext : ICloneable, IWrite, IRead
  {

    public ConnectionContext() {
    }

    /// <summary>
    /// FileName keeps its empty default here, so a context made with this constructor reports
    /// IsLocalDatabase as false.
    /// </summary>
    public ConnectionContext(string fullHost, string databaseName, string userName, string password) {
      FullHost = fullHost;
      DatabaseName = databaseName;
      UserName = userName;
      Password = password;
    }

    #region ICloneable Members

    public object Clone() {
      return this.MemberwiseClone();
    }

    #endregion

    /// <summary>
    /// String fields start empty rather than null, so Write and IsLocalDatabase have a value to
    /// work with before any setter runs.
    /// </summary>
    private string fullHost = string.Empty;
    private string databaseName = string.Empty;
    private string fileName = string.Empty;
    private string userName = string.Empty;
    private string password = string.Empty;
    private uint userId;
    private bool openConnection;
    private bool secureConnection;
    private bool databaseHasSecurity;
    private uint networkId;

    //
    // External Client Reference Nodename
    //
    private uint objectReference;
    private uint parentObjectReference;

    public string FullHost {
      get {
        return fullHost;
      }
      set {
        fullHost = value;
      }
    }

    public string DatabaseName {
      get {
        return databaseName;
      }
      set {
        databaseName = value;
      }
    }

    public string FileName {
      get {
        return fileName;
      }
      set {
        fileName = value;
      }
    }

    public string UserName {
      get {
        return userName;
      }
      set {
        userName = value;
      }
    }

    public string Password {
      get {
        return password;
      }
      set {
        password = value;
      }
    }

    public uint UserId {
      get {
        return userId;
      }
      set {
        userId = value;
      }
    }

    public bool OpenConnection {
      get {
        return openConnection;
      }
      set {
        openConnection = value;
      }
    }

    public bool SecureConnection {
      get {
        return secureConnection;
      }
      set {
        secureConnection = value;
      }
    }

    public bool DatabaseHasSecurity {
      get {
        return databaseHasSecurity;
      }
      set {
        databaseHasSecurity = value;
      }
    }

    public uint NetworkId {
      get {
        return networkId;
      }
      set {
        networkId = value;
      }
    }

    public uint ObjectReference {
      get {
        return objectReference;
      }
      set {
        objectReference = value;
      }
    }

    public uint ParentObjectReference {
      get {
        return parentObjectReference;
      }
      set {
        parentObjectReference = value;
      }
    }

    public bool IsLocalDatabase {
      get {
        // A non-empty file name marks a local database; the default empty name gives false, and a
        // FileName set to null makes this getter throw.
        return fileName.Length != 0;
      }
    }

    #region IWrite Members

    public void Write(Writer writer) {
      writer.Write(DatabaseName);
      writer.Write(FileName);
      writer.Write(UserName);
      writer.Write(Password);
      writer.Write(UserId);
      writer.Write(ObjectReference);
      writer.Write(ParentObjectReference);

    }

    #endregion

    #region IRead Members

    /// <summary>
    /// Reads fields in exactly the order Write emits them, so any change to one method must be
    /// mirrored in the other.
    /// </summary>
    public void Read(Reader reader) {
      DatabaseName = reader.ReadString();
      FileName = reader.ReadString();
      UserName = reader.ReadString();
      Password = reader.ReadString();
      UserId = reader.ReadUInt32();
      ObjectReference = reader.ReadUInt32();
      ParentObjectReference = reader.ReadUInt32();
    }

    #endregion

  }
}
