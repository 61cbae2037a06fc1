/*
 * Turns exceptions that carry user-facing text into an ErrorViewModel. CanHandle and GuardedHandle
 * both call TryGetViewModel, so recognition and mapping live in one place, and the model is built
 * again on each call. A HumanReadableException, or one carried as the Detail of a WCF
 * FaultException, keeps its suggestion and details. Other exceptions accepted by
 * ExceptionHandling.IsWcfPassedHumanReadableException keep only their message.
 */
using System;
using System.ServiceModel;
using Enterprise.Common;
using Enterprise.Common.Patterns;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class HumanReadableErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        public override bool CanHandle(Exception exception)
        {
            ErrorViewModel viewModel;
            return TryGetViewModel(exception, out viewModel);
        }

        /// <summary>
        /// For an exception TryGetViewModel does not recognize, viewModel stays null and null is
        /// returned.
        /// </summary>
        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            ErrorViewModel viewModel;
            TryGetViewModel(exception, out viewModel);
            return viewModel;
        }

        private bool TryGetViewModel(Exception exception, out ErrorViewModel viewModel)
        {
            viewModel = null;

            var humanReadableException = exception as HumanReadableException;
            if (humanReadableException != null)
            {
                viewModel = FillModel(humanReadableException);
                return true;
            }

            var faultException = exception as FaultException<HumanReadableException>;
            if (faultException != null)
            {
                viewModel = FillModel(faultException.Detail);
                return true;
            }

            // Only the Message is carried over here, so suggestion and details keep the empty
            // defaults of ErrorViewModel.
            if (ExceptionHandling.IsWcfPassedHumanReadableException(exception))
            {
                viewModel = new ErrorViewModel
                                {
                                    Message = exception.Message
                                };
                return true;
            }

            return false;
        }

        private ErrorViewModel FillModel(HumanReadableException exception)
        {
            // Null Suggestion or Details become empty strings; details are shown only when Details
            // is non-empty.
            var viewModel = new ErrorViewModel
                                {
                                    Message = exception.Message,
                                    SuggestedUserActions = exception.Suggestion ?? string.Empty,
                                    ExceptionDetails = exception.Details ?? string.Empty,
                                    ShowExceptionDetails = !string.IsNullOrEmpty(exception.Details)
                                };
            return viewModel;
        }
    }
}
