/*
 * Abstract base for proxy collections; its internal abstract members can only be implemented
 * within this assembly.
 */
namespace selroTo.ProxyObjects
{
    public abstract class CollectionProxy
    {
        internal abstract void Synchronize();

        internal abstract void ChangeIdentity(string oldId, string newId);
    }
}
