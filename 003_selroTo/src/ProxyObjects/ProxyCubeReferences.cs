/*
 * Exposes GarroRen.Impl.CubeReferences to COM through obneDor.CubeReferences. Add and the indexer
 * setter pass every cube, null included, to MetaProxy.MustBeProxy before storing it. Contains,
 * IndexOf and Remove go straight to the base without that call. The explicit COM members cast to
 * Api.Cube and reach storage only through the overridden Add and indexer, so COM input gets the
 * same check.
 */
using System.Runtime.InteropServices;
using selroTo.Api;

namespace selroTo.ProxyObjects
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(obneDor.CubeReferences))]
    public class ProxyCubeReferences : GarroRen.Impl.CubeReferences, obneDor.CubeReferences
    {
        public override void Add(Api.Cube item)
        {
            MetaProxy.MustBeProxy(item);
            base.Add(item);
        }
        
        public override Api.Cube this[int index]
        {
            get { return base[index]; }
            set { MetaProxy.MustBeProxy(value); base[index] = value; }
        }

        #region Explicit implementations for Com interface

        void obneDor.CubeReferences.Add(obneDor._Cube Item)
        {
            // Unqualified Add resolves to the override above, so the cube passes through
            // MustBeProxy.
            Add((Api.Cube)Item);
        }

        bool obneDor.CubeReferences.Contains(obneDor._Cube t)
        {
            return base.Contains((Api.Cube)t);
        }

        int obneDor.CubeReferences.IndexOf(obneDor._Cube Id)
        {
            return base.IndexOf((Api.Cube)Id);
        }

        bool obneDor.CubeReferences.Remove(obneDor._Cube Item)
        {
            return base.Remove((Api.Cube)Item);
        }

        obneDor._Cube obneDor.CubeReferences.this[int index]
        {
            get
            {
                return (obneDor._Cube)this[index];
            }
            set
            {
                // Goes through the overridden indexer, so the setter check runs for COM callers
                // too.
                this[index] = (Api.Cube)value;
            }
        }

        System.Collections.IEnumerator obneDor.CubeReferences.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
}
