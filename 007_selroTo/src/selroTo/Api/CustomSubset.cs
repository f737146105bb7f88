namespace selroTo.Api
{
  /// <summary>
  /// Represents a custom subset
  /// </summary>
  public class CustomSubset<M> where M : class, Member
  {
    /// <summary>
    /// List of members in the Subset
    /// </summary>
    private MetaCollection<M> m_Members;

    /// <summary>
    /// Initializes a new instance of the CustomSubset class.
    /// </summary>
    public CustomSubset()
    {
      // The member list is created up front, so Members is never null.
      m_Members = new MetaCollection<M>();
    }

    /// <summary>
    /// Returns the live list, so changes made through it also change this subset.
    /// </summary>
    public MetaCollection<M> Members
    {
      get
      {
        return m_Members;
      }
    }

    /// <summary>
    /// Adds the specified member to the Subset
    /// </summary>
    /// <param name="m">The member to add to the Subset</param>
    public void AddMember(M m)
    {
      // No duplicate or null check is made here; the MetaCollection decides what it accepts.
      m_Members.Add(m);
    }
  }

  /// <summary>
  /// Represents a custom member subset
  /// </summary>
  public class CustomSubset : CustomSubset<Member>
  {
    /// <summary>
    /// Initializes a new instance of the CustomSubset class.
    /// </summary>
    public CustomSubset()
    {
    }
  }

  /// <summary>
  /// Represents a cube member custom subset
  /// </summary>
  public class CubeCustomSubset : CustomSubset<CubeMember>
  {
    /// <summary>
    /// Initializes a new instance of the CubeCustomSubset class.
    /// </summary>
    public CubeCustomSubset()
    {
    }
  }
}
