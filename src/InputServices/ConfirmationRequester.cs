/*
 * Asks the user a yes/no question in a YesNoDialog titled with the product name from the resources
 * and shown through the dialog presenter. It runs the continuation only when the answer is Yes,
 * and the dialog is disposed when the method returns.
 */
using System;
using System.Windows.Forms;
using Enterprise.Common;
using Enterprise.Common.Aop;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
	/// <summary>
	/// Represents object that is able to request user confirmation.
	/// </summary>
	public class ConfirmationRequester : IConfirmationRequester
	{
		readonly IDialogPresenter _dialogPresenter;
		readonly IResourceProvider _resourceProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfirmationRequester"/> class.
		/// </summary>
		/// <param name="dialogPresenter">Dialog presenter.</param>
		/// <param name="resourceProvider">Resource provider.</param>
		public ConfirmationRequester(IDialogPresenter dialogPresenter, IResourceProvider resourceProvider)
		{
			_dialogPresenter = dialogPresenter;
			_resourceProvider = resourceProvider;
		}

		/// <summary>
		/// Requests confirmation from the user.
		/// </summary>
		/// <param name="question">Confirmation question being asked.</param>
		/// <param name="confirmationGrantedContinuation">Action that will be started if the user confirms.</param>
		/// <param name="defaultButton">Default message box button that will be surfaced.</param>
		public virtual void RequestConfirmation([NotEmpty] string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton)
		{
			// The caller's default button is handed to the dialog, and the dialog lives only for
			// this call.
			using (var yesNoDialog = new YesNoDialog(_resourceProvider.GetString_Common_ProductName(), question, defaultButton, 400))
			{
				DialogResult dialogResult = _dialogPresenter.ShowDialog(yesNoDialog);

				switch (dialogResult)
				{
					case DialogResult.Yes:
						// The continuation runs inside the using block, so it executes before the
						// dialog is disposed.
						confirmationGrantedContinuation.Invoke();
						break;
					case DialogResult.No:
						return;
					// No and Cancel both return without calling the continuation.
					case DialogResult.Cancel:
						return;
					// Any other result throws InvalidEnumValueException rather than being taken as
					// a refusal.
					default:
						throw new InvalidEnumValueException(dialogResult);
				}
			}
		}
	}
}
