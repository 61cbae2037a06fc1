/*
 * Decorates a base error handler. The base handler builds the error view model. When a second
 * handler also recognizes the exception, its string replaces SuggestedUserActions in a new view
 * model built from the base one. Whether an exception is handled at all depends only on the base
 * handler.
 */
using Enterprise.Common.Patterns;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

using System;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Умеет специфицировать сообщения об ошибках, предлагая пользователю действия по устранению причины ошибки.
    /// </summary>
    public sealed class SuggestedActionSpecifyingErrorProvider: HandlerBase<Exception, ErrorViewModel>
    {
        /// <inheritdoc />
        public SuggestedActionSpecifyingErrorProvider(IHandler<Exception, ErrorViewModel> baseErrorProvider,
            IHandler<Exception, string> suggestedActionSpecifier)
        {
            _errorFilter = baseErrorProvider;
            _suggestedActionSpecifier = suggestedActionSpecifier;
        }

        /// <inheritdoc />
        public override bool CanHandle(Exception exception)
        {
            // The specifier is not consulted here, so exceptions it cannot handle still get the
            // base error.
            return _errorFilter.CanHandle(exception);
        }

        /// <inheritdoc />
        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            var error = _errorFilter.Handle(exception);
            // When the specifier declines, the base view model is returned unchanged; otherwise
            // only SuggestedUserActions differs.
            return !_suggestedActionSpecifier.CanHandle(exception)
                ? error
                : new ErrorViewModel(error)
                {
                    SuggestedUserActions = _suggestedActionSpecifier.Handle(exception)
                };
        }

        private readonly IHandler<Exception, ErrorViewModel> _errorFilter;

        private readonly IHandler<Exception, string> _suggestedActionSpecifier;
    }
}
