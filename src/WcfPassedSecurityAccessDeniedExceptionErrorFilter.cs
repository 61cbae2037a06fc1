/*
 * Handles exceptions for which IsWcfPassedSecurityAccessDeniedError holds and builds an error view
 * model that carries the exception's own message.
 */
using Enterprise.Common;
using Enterprise.Common.Patterns;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

using System;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Формирует сообщение об отказе в доступе,
    /// если WCF пропустил сообщение из SecurityAccessDeniedException как базовое.
    /// </summary>
    /// <seealso cref="ExceptionHandling.IsWcfPassedSecurityAccessDeniedError"/>
    public class WcfPassedSecurityAccessDeniedExceptionErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        /// <inheritdoc />
        public override bool CanHandle(Exception exception)
        {
            // GuardedHandle repeats this check, so a direct call with any other exception is
            // rejected there too.
            return exception.IsWcfPassedSecurityAccessDeniedError();
        }

        /// <inheritdoc />
        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            // Throws ContractViolationException for any other exception instead of returning a
            // view model.
            Guard.CheckTrue<ContractViolationException>(
                exception.IsWcfPassedSecurityAccessDeniedError(),
                () => new ContractViolationException("Only WCF passed SecurityAccessDeniedException is supported."));

            // Only Message is set; the other view model properties keep their defaults.
            return new ErrorViewModel {Message = exception.Message};
        }
    }
}
