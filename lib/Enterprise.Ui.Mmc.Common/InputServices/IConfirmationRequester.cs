namespace Enterprise.Ui.Mmc.InputServices
{
	using System;

	/// <summary>
	/// Asks the user to confirm an action.
	/// </summary>
	public interface IConfirmationRequester
	{
		void RequestConfirmation(string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton = ConfirmationDefaultMessageBoxButton.Ok);
	}
}
