/*
 * Turns any exception into an error view model. The view model reports the product as corrupted,
 * suggests reinstalling it and shows the full exception text.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Patterns;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    public sealed class StartupErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        public StartupErrorFilter(IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
        }

        /// <inheritdoc />
        public override bool CanHandle(Exception exception)
        {
            // Accepts every exception, so this works as a catch-all handler.
            return true;
        }

        private readonly IResourceProvider _resourceProvider;

        /// <inheritdoc />
        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            // Message and suggested actions come from localized resources. The details use
            // exception.ToString(), which includes type, message and stack trace, and are shown by
            // default.
            return new ErrorViewModel
            {
                Message = _resourceProvider.GetString_Error_ProductIsCorrupted(),
                ExceptionDetails = exception.ToString(),
                ShowExceptionDetails = true,
                SuggestedUserActions = _resourceProvider.GetString_Error_ProductShouldBeReinstalled()
            };
        }
    }
}
