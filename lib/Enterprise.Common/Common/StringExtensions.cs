namespace Enterprise.Common
{
	/// <summary>
	/// Extensions of <see cref="string" />.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// True when the string is null, empty or made of white space only.
		/// </summary>
		public static bool IsNullOrWhiteSpace([NullIsOk] this string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}

		/// <summary>
		/// True when the string holds a character other than white space.
		/// </summary>
		public static bool IsNotBlank([NullIsOk] this string value)
		{
			return !string.IsNullOrWhiteSpace(value);
		}
	}
}
