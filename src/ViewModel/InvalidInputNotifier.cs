/*
 * Reports a validation error to the user: the message is wrapped in the localized common
 * validation-error text from IResourceProvider and shown through IUserNotifier.ShowError.
 */
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class InvalidInputNotifier : IInvalidInputNotifier
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IUserNotifier _userNotifier;

        public InvalidInputNotifier(IResourceProvider resourceProvider, IUserNotifier userNotifier)
        {
            _resourceProvider = resourceProvider;
            _userNotifier = userNotifier;
        }

        #region Implementation of IInvalidInputNotifier

        public void NotifyInvalidInput(string validationError)
        {
            // validationError is passed unchanged to the resource formatter, and the formatted
            // result is shown as an error.
            _userNotifier.ShowError(_resourceProvider.GetString_Common_ValidationError(validationError));
        }

        #endregion
    }
}
