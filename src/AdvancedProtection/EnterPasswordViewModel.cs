/*
 * Backs a password prompt. The view pushes each edit through PasswordChanged, and Confirm checks
 * the stored text against the advanced-protection settings with PasswordServices.PasswordMatches.
 * A mismatch shows an error through the user notifier and changes nothing. A match runs the
 * caller's callback, then sets IsAuthenticated and raises its change notification.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.AdvancedProtection;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.AdvancedProtection
{
    public sealed class EnterPasswordViewModel : ViewModelBase
    {
        /// <summary>
        /// Last value received through PasswordChanged. It is null until the view sends one, and
        /// Confirm checks whatever is here at that moment.
        /// </summary>
        private string _password;
        private readonly Action _onAuthenticated;
        private readonly IUserNotifier _userNotifier;
        private readonly IResourceProvider _resourceProvider;


        public EnterPasswordViewModel(
            Action onAuthenticated,
            IAdvancedProtectionSubset settings,
            IUserNotifier userNotifier,
            IResourceProvider resourceProvider)
        {
            _onAuthenticated = onAuthenticated;
            _userNotifier = userNotifier;
            _resourceProvider = resourceProvider;

            Confirm = new CommandSkeleton(
                () =>
                {
                    // settings is captured by the lambda rather than kept in a field, so every
                    // Confirm checks against the subset object given to the constructor.
                    if (!PasswordServices.PasswordMatches(_password, settings))
                    {
                        _userNotifier.Notify(MessageBoxIcon.Error, _resourceProvider.GetString_AdvancedProtection_PasswordInvalid());
                        return;
                    }

                    // The callback runs before IsAuthenticated flips, so handlers of the property
                    // change see its work done; if the callback throws, IsAuthenticated stays
                    // false.
                    _onAuthenticated();
                    IsAuthenticated = true;
                    this.InvokePropertyChanged(() => IsAuthenticated);
                });
        }


        
        public bool IsAuthenticated { get; set; }

        
        public ICommand Confirm { get; set; }

        /// <summary>
        /// Each read builds a new command, and all of them write to the same _password field.
        /// </summary>
        public ICommand PasswordChanged
        {
            get
            {
                return new CommandSkeleton<string>(
                    newPassword =>
                    {
                        _password = newPassword;
                    });
            }
        }
    }
}
