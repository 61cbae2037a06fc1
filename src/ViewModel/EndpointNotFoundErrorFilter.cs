/*
 * Turns a WCF EndpointNotFoundException into an ErrorViewModel built from two strings given at
 * construction. It is one of the Exception-to-ErrorViewModel handlers derived from HandlerBase.
 */
using System;
using System.ServiceModel;
using Enterprise.Common.Patterns;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class EndpointNotFoundErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        private readonly string _checkConnectionSettings;
        private readonly string _connectionFailedMessage;

        /// <summary>
        /// Both texts are stored as given, and the same two strings are reused for every matching
        /// exception.
        /// </summary>
        public EndpointNotFoundErrorFilter(string connectionFailedMessage, string checkConnectionSettings)
        {
            _connectionFailedMessage = connectionFailedMessage;
            _checkConnectionSettings = checkConnectionSettings;
        }

        #region Overrides of HandlerBase<Exception,ErrorViewModel>

        public override bool CanHandle(Exception exception)
        {
            return exception is EndpointNotFoundException;
        }

        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            // The exception itself is ignored and no details are exposed, so the user sees only
            // the connection message and the suggested action.
            var viewModel = new ErrorViewModel
                                {
                                    Message = _connectionFailedMessage,
                                    ShowExceptionDetails = false,
                                    ExceptionDetails = string.Empty,
                                    SuggestedUserActions = _checkConnectionSettings
                                };
            return viewModel;
        }

        #endregion
    }
}
