namespace Enterprise.Common.ExtensionAlgorithms
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Algorithms over strings and sequences.
	/// </summary>
	public static class CommonAlgorithms
	{
		public static bool EqualsIgnoreCase([NullIsOk] string first, [NullIsOk] string second)
		{
			return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Pairs the items of two sequences by position, up to the end of the shorter one.
		/// </summary>
		public static IEnumerable<TResult> Zip<TFirst, TSecond, TResult>(IEnumerable<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> combine)
		{
			using (var firstEnumerator = first.GetEnumerator())
			using (var secondEnumerator = second.GetEnumerator())
			{
				while (firstEnumerator.MoveNext() && secondEnumerator.MoveNext())
				{
					yield return combine(firstEnumerator.Current, secondEnumerator.Current);
				}
			}
		}
	}
}
