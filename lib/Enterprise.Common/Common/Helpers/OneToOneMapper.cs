namespace Enterprise.Common.Helpers
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Maps each source value to one target value, with no target given to two sources.
	/// </summary>
	public sealed class OneToOneMapper<TSource, TTarget>
	{
		private readonly Dictionary<TSource, TTarget> _targets = new Dictionary<TSource, TTarget>();
		private readonly HashSet<TTarget> _mappedTargets = new HashSet<TTarget>();

		/// <summary>
		/// Throws <see cref="ArgumentException" /> when the source or the target is mapped already.
		/// </summary>
		public void Add(TSource source, TTarget target)
		{
			if (_targets.ContainsKey(source))
			{
				throw new ArgumentException(string.Format("'{0}' is mapped already.", source), "source");
			}

			if (!_mappedTargets.Add(target))
			{
				throw new ArgumentException(string.Format("'{0}' is mapped already.", target), "target");
			}

			_targets.Add(source, target);
		}

		/// <summary>
		/// Throws <see cref="KeyNotFoundException" /> for a source that is not mapped.
		/// </summary>
		public TTarget Map(TSource source)
		{
			TTarget target;
			if (!_targets.TryGetValue(source, out target))
			{
				throw new KeyNotFoundException(string.Format("'{0}' is not mapped.", source));
			}

			return target;
		}
	}
}
