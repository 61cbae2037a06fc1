/*
 * Argument and condition checks that throw as soon as they fail. Plain conditions raise
 * ContractViolationException, null or empty arguments raise the standard argument exceptions, and
 * the generic forms throw whatever their factory builds, which is called only on failure.
 */
namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Checks of arguments and conditions that throw when they fail.
	/// </summary>
	public static class Guard
	{
		public static void CheckTrue(bool condition, string message)
		{
			if (!condition)
			{
				throw new ContractViolationException(message);
			}
		}

		public static void CheckTrue<TException>(bool condition, Func<TException> createException)
			where TException : Exception
		{
			if (!condition)
			{
				throw createException();
			}
		}

		public static void CheckNotNull([NullIsOk] object value, string name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		public static void CheckNotEmpty([NullIsOk] string value, string name)
		{
			// Null is checked first, so null gives ArgumentNullException and "" gives
			// ArgumentException.
			CheckNotNull(value, name);
			if (value.Length == 0)
			{
				throw new ArgumentException("Value must not be empty.", name);
			}
		}

		public static T GetNotNull<T, TException>([NullIsOk] T value, Func<TException> createException)
			where T : class
			where TException : Exception
		{
			if (value == null)
			{
				throw createException();
			}

			return value;
		}
	}
}
