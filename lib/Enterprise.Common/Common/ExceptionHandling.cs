namespace Enterprise.Common
{
	using System;
	using System.ServiceModel;
	using System.ServiceModel.Security;
	using System.Threading;

	/// <summary>
	/// Handling of exceptions that lets critical ones through.
	/// </summary>
	public static class ExceptionHandling
	{
		/// <summary>
		/// True for exceptions after which the process cannot go on safely.
		/// </summary>
		public static bool IsCritical(this Exception exception)
		{
			return exception is OutOfMemoryException
				|| exception is StackOverflowException
				|| exception is AccessViolationException
				|| exception is ThreadAbortException;
		}

		/// <summary>
		/// Runs <paramref name="action" />; a non-critical exception goes to <paramref name="handleException" />.
		/// </summary>
		public static void CriticalExceptionSafeHandle(Action action, Action<Exception> handleException)
		{
			CriticalExceptionSafeHandle(action, handleException, Actions.DoNothing);
		}

		/// <summary>
		/// Runs <paramref name="action" />; a non-critical exception goes to <paramref name="handleException" />;
		/// <paramref name="finallyAction" /> runs in any case.
		/// </summary>
		public static void CriticalExceptionSafeHandle(Action action, Action<Exception> handleException, Action finallyAction)
		{
			try
			{
				action();
			}
			catch (Exception exception) when (!exception.IsCritical())
			{
				handleException(exception);
			}
			finally
			{
				finallyAction();
			}
		}

		/// <summary>
		/// Returns the result of <paramref name="function" />, or, on a non-critical exception, that of <paramref name="handleException" />.
		/// </summary>
		public static T CriticalExceptionSafeHandle<T>(Func<T> function, Func<Exception, T> handleException)
		{
			try
			{
				return function();
			}
			catch (Exception exception) when (!exception.IsCritical())
			{
				return handleException(exception);
			}
		}

		/// <summary>
		/// True when WCF passed a <see cref="HumanReadableException" /> of the service as exception detail.
		/// </summary>
		public static bool IsWcfPassedHumanReadableException(this Exception exception)
		{
			return IsWcfPassed(exception, typeof(HumanReadableException));
		}

		/// <summary>
		/// True when WCF passed a <see cref="SecurityAccessDeniedException" /> of the service as exception detail.
		/// </summary>
		public static bool IsWcfPassedSecurityAccessDeniedError(this Exception exception)
		{
			return IsWcfPassed(exception, typeof(SecurityAccessDeniedException));
		}

		private static bool IsWcfPassed(Exception exception, Type serviceExceptionType)
		{
			var faultException = exception as FaultException<ExceptionDetail>;
			return faultException != null
				&& faultException.Detail != null
				&& faultException.Detail.Type == serviceExceptionType.FullName;
		}
	}
}
