namespace Enterprise.Common
{
	/// <summary>
	/// Actions that do nothing, to initialize events and delegates without null checks.
	/// </summary>
	public static class Actions
	{
		public static void DoNothing()
		{
		}

		public static void DoNothing<T>(T argument)
		{
		}

		public static void DoNothing<T1, T2>(T1 argument1, T2 argument2)
		{
		}
	}
}
