/*
 * Common metadata for records exchanged over TCP. Write and Read move the fields in one fixed
 * order, from name through meta type. Subclasses put their own fields ahead by writing or reading
 * them before calling the base method. After the fixed fields, a nonzero property mask lets Read
 * pull optional sections: MetaScanner calls InputReader once per set bit, and subclasses override
 * InputReader.
 */
using System;
using selroTo.ProxyObjects;
using selroTo.Api;
using selroTo.Tcp.RW;
using selroTo.Server;


namespace selroTo.Tcp.DTO
{
  /// <summary>
  /// Base class for meta data items
  /// </summary>
  public class BaseMetaData :  NotifyObject, IWrite, IRead
  {
    private uint modificationTime;
    private uint uniqueKey;
    private uint modifiedBy;
    private uint owner;
    private MetaType metaType;
    private uint userDefined;
    /// <summary>
    /// Fixed at construction and never serialized; it only decides which optional sections Read
    /// expects after the fixed fields.
    /// </summary>
    private uint propertyMask;

    /// <summary>
    /// Creates an unitialized MetaData item of type MetaTypeDataNone
    /// </summary>
    public BaseMetaData() : this(0, MetaType.UnDefined) {
    }

    protected BaseMetaData(MetaType metaType) : this(0,metaType) {
    }

    protected BaseMetaData(uint propertyMask, MetaType metaType) {
      this.propertyMask = propertyMask;
      this.metaType = metaType;
    }

    private string name = string.Empty;

    public string Name {
      get {
        return name; 
      }
      set {
        name = value;
      }
    }

    public uint ModificationTime {
      get {
        return modificationTime;
      }
      set {
        modificationTime = value;
      }
    }

    /// <summary>
    /// Returns the modification time of this object
    /// as a System.DateTime
    /// </summary>
    public DateTime LastUpdated {
      // Treats the stored modificationTime as Unix time and converts it on every read.
      get {
        return Converter.FromUnixTimeToDateTime(modificationTime);
      }
    }

    public uint UniqueKey {
      get {
        return uniqueKey;
      }
      set {
        uniqueKey = value;
      }
    }

    public uint ModifiedBy {
      get {
        return modifiedBy;
      }
      set {
        modifiedBy = value;
      }
    }

    public uint Owner {
      get {
        return owner;
      }
      set {
        owner = value;
      }
    }

    public MetaType MetaType {
      get {
        return metaType;
      }
      set {
        metaType = value;
      }
    }

    public uint UserDefined {
      get {
        return userDefined;
      }
      set {
        userDefined = value;
      }
    }

    public virtual void Write(Writer writer) {

      writer.Write(Name);
      writer.Write(ModificationTime); 
      writer.Write(UniqueKey);
      writer.Write(ModifiedBy);
      writer.Write(Owner);
      writer.Write(UserDefined);
      writer.Write(MetaType);

    }

    public virtual void Read(Reader reader) {

      Name = reader.ReadString();
      ModificationTime = reader.ReadUInt32();
      UniqueKey = reader.ReadUInt32();
      ModifiedBy = reader.ReadUInt32();
      Owner = reader.ReadUInt32();
      UserDefined = reader.ReadUInt32();

      MetaType = reader.ReadMetaType();

      if (propertyMask != 0) {
        MetaScanner(reader, propertyMask);
      }

    }

    /// <summary>
    /// Walks bits from lowest to highest and stops after the highest set bit. With mask 5, bit 1 is
    /// set, so InputReader(1) runs; bit 2 is clear; bit 4 is set, so InputReader(4) runs; the
    /// shifted copy is then 0 and the loop ends.
    /// </summary>
    protected void MetaScanner(Reader reader, uint propertyMask) {

      uint temp = propertyMask;
      uint bitToTest = 1;

      while (temp!=0) {

        if ((propertyMask & bitToTest)!=0) {
          InputReader(reader, bitToTest);
        }

        // Shifting the copy rather than the mask bounds the loop to at most 32 passes.
        temp = temp >> 1;
        bitToTest = bitToTest << 1;
      }

    }

    /// <summary>
    /// This is where derived classes read input data
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="metaFlag"></param>
    protected virtual void InputReader(Reader reader, uint metaFlag) {
    }

  }
}
