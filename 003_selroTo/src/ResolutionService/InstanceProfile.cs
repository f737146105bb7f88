namespace selroTo.ResolutionService
{
  /// <summary>
  /// A named server instance as the resolution service describes it. A struct, so that the
  /// response parser can fill the nested version fields in place.
  /// </summary>
  public struct InstanceProfile
  {
    public struct InstanceVersion
    {
      public int majorVersion;
      public int minorVersion;
      public int microVersion;
    }

    public string instanceName;
    public InstanceVersion version;
    public int portNumber;
  }
}
