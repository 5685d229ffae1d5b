/*
 * Wraps an enumerator in a MarshalByRefObject, so that callers in another application domain get a
 * proxy to it instead of a copy. Each member forwards its call unchanged to the wrapped
 * enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORLAFEN.API.Bases
{
	internal class MarshaledEnumerator<T> : MarshalByRefObject, IEnumerator<T>
	{
		private readonly IEnumerator<T> _underlying;

		public MarshaledEnumerator( IEnumerator<T> underlying )
		{
			_underlying = underlying;
		}

		#region IEnumerator<T> Members

		public T Current
		{
			get
			{
				return _underlying.Current;
			}
		}

		public void Dispose()
		{
			_underlying.Dispose();
		}

		#endregion

		#region IEnumerator Members

		object IEnumerator.Current
		{
			get
			{
				return _underlying.Current;
			}
		}

		public bool MoveNext()
		{
			return _underlying.MoveNext();
		}

		public void Reset()
		{
			_underlying.Reset();
		}

		#endregion
	}
}
