/*
 * Finds a meta object from an id expression string. Resolve returns it; one TryResolve returns it,
 * and the other reports success as a bool with the object in an out parameter.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IObjectResolve.
    /// </summary>
    [ComVisible(false)]
    public interface IObjectResolve<T> where T:Meta
    {
        T Resolve(String idExpression);

        T TryResolve(String idExpression);

        bool TryResolve(String idExpression, out T t);
    }
}
