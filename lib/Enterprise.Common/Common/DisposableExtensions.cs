namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Extensions for objects that may be disposable.
	/// </summary>
	public static class DisposableExtensions
	{
		/// <summary>
		/// Disposes <paramref name="value" /> when it implements <see cref="IDisposable" />.
		/// </summary>
		public static void DisposeIfDisposable([NullIsOk] this object value)
		{
			var disposable = value as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
}
