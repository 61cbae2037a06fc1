/*
 * Runs the confirmed action straight away, with no prompt, while silent mode is on. Otherwise it
 * hands the question, action and default button to the base confirmation prompt unchanged.
 */
using System;
using Enterprise.Common.Aop;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;

namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
    public class SilentableConfirmationRequester : ConfirmationRequester
    {
        public SilentableConfirmationRequester(IDialogPresenter dialogPresenter,
                                               IResourceProvider resourceProvider)
            : base(dialogPresenter, resourceProvider)
        {
        }

        /// <summary>
        /// This can only be set from outside and is false by default, so prompts appear until a
        /// caller enables silence.
        /// </summary>
        public bool SilentModeEnabled { private get; set; }

        public override void RequestConfirmation(
            [NotEmpty] string question,
            Action confirmationGrantedContinuation,
            ConfirmationDefaultMessageBoxButton defaultButton)
        {
            if (SilentModeEnabled)
            {
                confirmationGrantedContinuation();
                return;
            }

            base.RequestConfirmation(question, confirmationGrantedContinuation, defaultButton);
        }
    }
}
