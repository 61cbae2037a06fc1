namespace Enterprise.Common
{
	using System;
	using System.Reflection;

	/// <summary>
	/// Delegates that do not keep their target alive, so that subscribing to a long-lived event does not leak the subscriber.
	/// </summary>
	public static class Weak
	{
		/// <summary>
		/// Returns an action that calls <paramref name="action" /> while its target lives and does nothing after the target is collected.
		/// </summary>
		public static Action Action(Action action)
		{
			object target = action.Target;
			if (target == null)
			{
				return action;
			}

			var weakTarget = new WeakReference(target);
			MethodInfo method = action.Method;
			return () =>
			{
				object liveTarget = weakTarget.Target;
				if (liveTarget != null)
				{
					((Action)Delegate.CreateDelegate(typeof(Action), liveTarget, method))();
				}
			};
		}
	}
}
