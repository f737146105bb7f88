/*
 * Shared subset names and a sentinel index equal to uint.MaxValue.
 */
namespace selroTo.Server
{
  public class Constants
  {
    public const string allSubsetName = "ALL";
    public const string uniqueSubsetName = "Subset";
    public const uint invalidIndex = 0xFFFFFFFF;
  }
}
