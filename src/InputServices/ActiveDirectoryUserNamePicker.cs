/*
 * Requests a user name by letting the user pick an Active Directory user through the supplied
 * object picker, then passing that user's UserPrincipalName to the caller's continuation.
 */
using System;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.InputServices;

namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
	/// <summary>
	/// Represents an object that is able to request user name in AD domain.
	/// </summary>
	public sealed class ActiveDirectoryUserNamePicker : IUserNameRequester
	{
		private readonly IAdObjectPicker _adObjectPicker;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveDirectoryUserNamePicker"/> class.
		/// </summary>
		/// <param name="adObjectPicker">Active Directory object picker.</param>
		public ActiveDirectoryUserNamePicker( IAdObjectPicker adObjectPicker )
		{
			_adObjectPicker = adObjectPicker;
		}

		/// <summary>
		/// Requests the user name.
		/// </summary>
		/// <param name="userNameProvidedContinuation">Action called after the user name has been provided.</param>
		public void RequestUserName(Action<string> userNameProvidedContinuation)
		{
			// The continuation gets the principal name rather than any other name of the user, and
			// it is called only from the callback SelectAdUser makes with the chosen user.
			SelectActiveDirectoryObjectHelper.SelectAdUser(
				_adObjectPicker,
				user => userNameProvidedContinuation(user.UserPrincipalName));
		}
	}
}
