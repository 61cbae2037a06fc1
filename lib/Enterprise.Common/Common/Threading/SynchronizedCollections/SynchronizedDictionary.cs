/*
 * Wraps a Dictionary so that every member takes the same lock. Values copies the values into a new
 * list while holding the lock, so callers can enumerate them without holding it.
 */
namespace Enterprise.Common.Threading.SynchronizedCollections
{
	using System.Collections.Generic;

	/// <summary>
	/// Dictionary that may be used from several threads at once; its values are read as a snapshot.
	/// </summary>
	public sealed class SynchronizedDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();
		private readonly object _sync = new object();

		public TValue this[TKey key]
		{
			get
			{
				lock (_sync)
				{
					// Throws KeyNotFoundException when the key is absent.
					return _items[key];
				}
			}
		}

		public IEnumerable<TValue> Values
		{
			get
			{
				lock (_sync)
				{
					return new List<TValue>(_items.Values);
				}
			}
		}

		public bool ContainsKey(TKey key)
		{
			lock (_sync)
			{
				return _items.ContainsKey(key);
			}
		}

		public void Add(TKey key, TValue value)
		{
			lock (_sync)
			{
				// Throws ArgumentException when the key is already present.
				_items.Add(key, value);
			}
		}

		public bool Remove(TKey key)
		{
			lock (_sync)
			{
				return _items.Remove(key);
			}
		}

		public void Clear()
		{
			lock (_sync)
			{
				_items.Clear();
			}
		}
	}
}
