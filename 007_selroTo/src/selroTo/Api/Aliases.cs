/*
 * Editable alias collection that translates member identifiers to aliases and back, and creates
 * aliases for members.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface Aliases : IEditableMetaCollection<Alias>, INotifyCollection<AliasesArray>
  {    
    Alias MemberToAlias(string strMemberId);
    Member AliasToMember(string strAlias);
    Alias NewItem(Member member, string aliasName);
  }
}
