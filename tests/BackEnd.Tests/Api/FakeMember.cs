namespace BackEnd.Tests.Api
{
  using System;
  using selroTo.Api;

  /// <summary>
  /// Test double: a member that knows only its id, for the client-side collections.
  /// </summary>
  class FakeMember : Member
  {
    public FakeMember(string id) { Id = id; }
    public string Id { get; }
    public string Name => Id;
    public MetaType MetaType => default(MetaType);
    public DateTime LastUpdated => DateTime.MinValue;
    public event NotifyObjectHandler OnDeleted { add { } remove { } }
    public event NotifyObjectHandler OnUpdated { add { } remove { } }
    public Dimension Dimension => null;
    public MemberType Type { get; set; }
    public void Rename(string newName) => throw new NotSupportedException();
    public double Weight { get; set; }
    public int Level => 0;
    public int MaxLevel => 0;
    public ReferencedMembers Children => null;
    public Member Parent => null;
    public MembersArray Parents => null;
    public bool IsModified => false;
    public void ApplyChanges() { }
    public int CompareTo(object obj) => string.CompareOrdinal(Id, ((Member)obj).Id);
  }
}
