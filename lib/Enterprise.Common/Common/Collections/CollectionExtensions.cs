namespace Enterprise.Common.Collections
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Linq;

	/// <summary>
	/// Extensions of sequences, collections and dictionaries.
	/// </summary>
	public static class CollectionExtensions
	{
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				collection.Add(item);
			}
		}

		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (var item in items)
			{
				action(item);
			}
		}

		/// <summary>
		/// Returns a sequence of the one item.
		/// </summary>
		public static IEnumerable<T> Yield<T>(this T item)
		{
			yield return item;
		}

		public static string JoinToString<T>(this IEnumerable<T> items, string separator)
		{
			return string.Join(separator, items);
		}

		/// <summary>
		/// Returns the value under <paramref name="key" />, or <paramref name="defaultValue" /> when there is none.
		/// </summary>
		public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
		{
			TValue value;
			return dictionary.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Calls <paramref name="itemAdded" /> for each item that is in the collection now or comes in later,
		/// <paramref name="itemRemoved" /> for each item that leaves it, and <paramref name="collectionChanged" />
		/// after each change.
		/// </summary>
		public static void SubscribeToCollectionChanged<T>(this ObservableCollection<T> collection, Action<T> itemAdded, Action<T> itemRemoved, Action collectionChanged)
		{
			var knownItems = collection.ToList();
			knownItems.ForEach(itemAdded);

			collection.CollectionChanged += (sender, args) =>
			{
				if (args.Action == NotifyCollectionChangedAction.Reset)
				{
					knownItems.ForEach(itemRemoved);
					knownItems = collection.ToList();
					knownItems.ForEach(itemAdded);
				}
				else if (args.Action != NotifyCollectionChangedAction.Move)
				{
					foreach (T item in args.OldItems ?? new T[0])
					{
						knownItems.Remove(item);
						itemRemoved(item);
					}

					foreach (T item in args.NewItems ?? new T[0])
					{
						knownItems.Add(item);
						itemAdded(item);
					}
				}

				collectionChanged();
			};
		}
	}
}
