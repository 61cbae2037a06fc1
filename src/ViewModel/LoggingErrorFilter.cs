/*
 * Writes every exception passed to CanHandle to the component logger and then declines it. This
 * handler therefore only logs and never builds an ErrorViewModel; GuardedHandle throws
 * NotSupportedException if called.
 */
using System;
using Enterprise.Common.Logging;
using Enterprise.Common.Patterns;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class LoggingErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        private readonly IComponentLogger _logger;

        public LoggingErrorFilter(IComponentLogger logger)
        {
            _logger = logger;
        }

        public override bool CanHandle(Exception item)
        {
            _logger.WriteException(item);
            return false;
        }

        protected override ErrorViewModel GuardedHandle(Exception item)
        {
            throw new NotSupportedException();
        }
    }
}
