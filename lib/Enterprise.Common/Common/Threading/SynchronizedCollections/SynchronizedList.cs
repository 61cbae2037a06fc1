namespace Enterprise.Common.Threading.SynchronizedCollections
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// List that may be used from several threads at once; it is enumerated over a snapshot.
	/// </summary>
	public sealed class SynchronizedList<T> : IEnumerable<T>
	{
		private readonly List<T> _items = new List<T>();
		private readonly object _sync = new object();

		public void Add(T item)
		{
			lock (_sync)
			{
				_items.Add(item);
			}
		}

		public bool Remove(T item)
		{
			lock (_sync)
			{
				return _items.Remove(item);
			}
		}

		public void Clear()
		{
			lock (_sync)
			{
				_items.Clear();
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			lock (_sync)
			{
				return ((IEnumerable<T>)_items.ToArray()).GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
