namespace Enterprise.Ui.Mmc
{
	using System;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// Registers a snap-in's handlers for console callbacks.
	/// </summary>
	public static class SnapInCallbackService
	{
		/// <summary>
		/// Registers the action the console calls with the selected node when the user asks for help.
		/// </summary>
		public static void RegisterSnapInHelpTopicCallback(SnapIn snapIn, Action<object> helpTopicCallback)
		{
			snapIn.HelpTopicCallback = helpTopicCallback;
		}
	}
}
