namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Extensions that return a value only when it is not null.
	/// </summary>
	public static class GuardExtensions
	{
		public static T GetNotNull<T>([NullIsOk] this T value, string name)
			where T : class
		{
			Guard.CheckNotNull(value, name);
			return value;
		}

		public static T GetNotNull<T>([NullIsOk] this T value, Func<Exception> createException)
			where T : class
		{
			if (value == null)
			{
				throw createException();
			}

			return value;
		}

		/// <summary>
		/// Throws <see cref="ArgumentOutOfRangeException" /> when <paramref name="value" /> lies outside [<paramref name="minimum" />, <paramref name="maximum" />].
		/// </summary>
		public static void ArgumentInRange<T>(this T value, string name, T minimum, T maximum)
			where T : IComparable<T>
		{
			if (value.CompareTo(minimum) < 0 || value.CompareTo(maximum) > 0)
			{
				throw new ArgumentOutOfRangeException(name, value, string.Format("Value must lie between {0} and {1}.", minimum, maximum));
			}
		}

		/// <summary>
		/// Wraps a function so that a null result throws <see cref="ContractViolationException" />.
		/// </summary>
		public static Func<T> ToNotNullResultGuarded<T>(this Func<T> function)
			where T : class
		{
			return () => function().GetNotNull(() => new ContractViolationException("Function returned null."));
		}

		/// <summary>
		/// Wraps a function so that a null result throws <see cref="ContractViolationException" />.
		/// </summary>
		public static Func<TArgument, T> ToNotNullResultGuarded<TArgument, T>(this Func<TArgument, T> function)
			where T : class
		{
			return argument => function(argument).GetNotNull(() => new ContractViolationException("Function returned null."));
		}
	}
}
