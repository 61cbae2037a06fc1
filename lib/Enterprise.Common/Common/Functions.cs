namespace Enterprise.Common
{
	/// <summary>
	/// Functions with a constant result.
	/// </summary>
	public static class Functions
	{
		public static bool GetTrue()
		{
			return true;
		}

		public static bool GetTrue<T>(T argument)
		{
			return true;
		}
	}
}
