namespace Enterprise.Common.OnlineHelp
{
	using System;

	/// <summary>
	/// Builds the address of a help topic in the online help.
	/// </summary>
	public sealed class OnlineHelpReferenceBuilder
	{
		private readonly string _helpBaseUrl;

		public OnlineHelpReferenceBuilder(string helpBaseUrl)
		{
			_helpBaseUrl = helpBaseUrl;
		}

		public string GetHelpUrl(string helpTopicId)
		{
			return _helpBaseUrl.TrimEnd('/') + "/" + Uri.EscapeDataString(helpTopicId ?? string.Empty);
		}
	}
}
