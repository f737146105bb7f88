/*
 * Read-only wrapper that gives another FactDataArray the obneDor.FactDataArray interface. Every
 * member forwards to the wrapped array, so results always match it, including later changes the
 * wrapped array reports. Interface calls cast obneDor.FactData arguments to the Api type before
 * forwarding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using selroTo.Api;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	[ComDefaultInterface(typeof(obneDor.FactDataArray))]
	public class ProxyFactDataArray : selroTo.Api.FactDataArray, obneDor.FactDataArray
	{
		/// <summary>
		/// The wrapped array is not checked for null; every member dereferences it.
		/// </summary>
		private selroTo.Api.FactDataArray array;

		public ProxyFactDataArray(selroTo.Api.FactDataArray array)
		{
			this.array = array;
		}

		public bool Contains(selroTo.Api.FactData item)
		{
			return array.Contains(item);
		}

		public int Count
		{
			get { return array.Count; }
		}

		public IEnumerator<selroTo.Api.FactData> GetEnumerator()
		{
			return array.GetEnumerator();
		}

		public int IndexOf(selroTo.Api.FactData item)
		{
			return array.IndexOf(item);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Calls the generic GetEnumerator, so both enumeration paths yield the wrapped array's
			// own enumerator.
			return this.GetEnumerator();
		}

		public selroTo.Api.FactData[] ToArray()
		{
			return array.ToArray();
		}

		public selroTo.Api.FactData this[int index]
		{
			get { return array[index]; }
		}

		#region FactDataArray Members

		bool obneDor.FactDataArray.Contains(obneDor.FactData t)
		{
			return this.Contains((selroTo.Api.FactData) t);
		}

		int obneDor.FactDataArray.IndexOf(obneDor.FactData Item)
		{
			return this.IndexOf((selroTo.Api.FactData) Item);
		}

		obneDor.FactData obneDor.FactDataArray.this[int identity]
		{
			get { return this[identity]; }
		}

		System.Collections.IEnumerator obneDor.FactDataArray.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
