using selroTo.Api;


namespace selroTo.Server
{
  /// <summary>
  /// A transactionObject is composed of two fields
  /// - a metaType value
  /// - and an objectId
  /// </summary>
  internal class TransactionObject
  {
    private readonly MetaType metaType;
    private readonly uint objectId;

    /// <summary>
    /// Creates a new TransactionObject
    /// </summary>
    public TransactionObject(MetaType metaType, uint objectId) {
      this.metaType = metaType;
      this.objectId = objectId;
    }

    public MetaType MetaType {
      get {
        return metaType;
      }
    }

    public uint ObjectId {
      get {
        return objectId;
      }
    }

    /// <summary>
    /// Equality uses both MetaType and ObjectId; hashing uses only ObjectId.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || GetType() != obj.GetType()) {
        return false;
      }
      TransactionObject t = (TransactionObject)obj;
      return (t.ObjectId == ObjectId) && object.Equals(t.MetaType, MetaType);
    }

    public override int GetHashCode() {
      return (int)ObjectId;
    }

  }
}
