namespace Enterprise.Ui.Mmc.InputServices
{
	using System;

	/// <summary>
	/// Asks the user for a user name.
	/// </summary>
	public interface IUserNameRequester
	{
		void RequestUserName(Action<string> userNameProvidedContinuation);
	}
}
