using System;
using System.Runtime.InteropServices;
using selroTo.Api;

/* Не нужен автоматически сгенерированный IDispatch-интерфейс. */
/* К сожалению он портит ComVisible в проксе. */
namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Exposed to COM through the obneDor interface. Each explicit member casts the COM-typed
    /// argument back to the Api type and forwards it to the base collection.
    /// </summary>
    [ComDefaultInterface(typeof(obneDor.UserThreadInfosArray))]
    [ComVisible(true)]
    public class UserThreadInfosArray : Collection<Api.UserThreadInfo>, Api.UserThreadInfosArray, obneDor.UserThreadInfosArray
    {
        bool obneDor.UserThreadInfosArray.Contains(obneDor.UserThreadInfo t)
        {
            // The cast throws InvalidCastException for an object that does not also implement
            // Api.UserThreadInfo.
            return base.Contains((Api.UserThreadInfo)t);
        }

        System.Collections.IEnumerator obneDor.UserThreadInfosArray.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        int obneDor.UserThreadInfosArray.IndexOf(obneDor.UserThreadInfo Item)
        {
            return base.IndexOf((Api.UserThreadInfo)Item);
        }

        obneDor.UserThreadInfo obneDor.UserThreadInfosArray.this[int Index]
        {
            // Goes through the Api indexer, so an out-of-range index fails the same way it does
            // for .NET callers.
            get { return (obneDor.UserThreadInfo)this[Index]; }
        }
    }
}
