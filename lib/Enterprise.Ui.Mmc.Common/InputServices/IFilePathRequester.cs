namespace Enterprise.Ui.Mmc.InputServices
{
	using System;

	/// <summary>
	/// Asks the user for a file path.
	/// </summary>
	public interface IFilePathRequester
	{
		void RequestFilePath(string pathSuggestion, string filter, Action<string> filePathProvidedContinuation);
	}
}
