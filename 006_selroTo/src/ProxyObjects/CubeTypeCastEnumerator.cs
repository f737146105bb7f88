/*
 * Adapts an enumerator over the derived type CT into one over its base type T, forwarding
 * MoveNext, Reset, Current and Dispose to the wrapped enumerator. Because CT derives from T,
 * Current needs no runtime cast.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using selroTo.Api;

namespace selroTo.ProxyObjects
{
	internal class CubeTypeCastEnumerator<CT,T> : IEnumerator<T>
        where CT : class, T
        where T : Meta
    {
		#region ctors
		public CubeTypeCastEnumerator(IEnumerator<CT> enumerator)
		{
			this.enumerator = enumerator;
		}
		#endregion

		#region IEnumerator<T> Members

		public T Current
		{
			get 
			{	
				return enumerator.Current;
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			enumerator.Dispose();
		}

		#endregion
		#region Privates
		/// <summary>
		/// Disposed through this adapter's Dispose.
		/// </summary>
		IEnumerator<CT> enumerator;
		#endregion
		#region IEnumerator Members

		object IEnumerator.Current
		{
			get { return enumerator.Current; }
		}

		public bool MoveNext()
		{
			return enumerator.MoveNext();
		}

		public void Reset()
		{
			enumerator.Reset();
		}

		#endregion
	}
}
