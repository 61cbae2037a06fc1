namespace Enterprise.Common.Mailing
{
	using System;

	/// <summary>
	/// Converts stored message templates to the form in which they are edited.
	/// </summary>
	public static class MessageBodyFormatter
	{
		/// <summary>
		/// The template with its line breaks in the form of this platform; no template reads as empty text.
		/// </summary>
		public static string Denormalize(string template)
		{
			return (template ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}
	}
}
