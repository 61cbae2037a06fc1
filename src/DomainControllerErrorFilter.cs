using System;
using System.DirectoryServices.ActiveDirectory;
using System.Runtime.InteropServices;
using Enterprise.Common.Localizing;
using Enterprise.Common.Patterns;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Tells the user that no domain controller could be contacted, when that is what an exception (or one of
    /// its inner exceptions) reports.
    /// </summary>
    public sealed class DomainControllerErrorFilter : HandlerBase<Exception, ErrorViewModel>
    {
        /// <summary>
        /// HRESULT of ERROR_NO_SUCH_DOMAIN: the domain does not exist or could not be contacted.
        /// </summary>
        private const int NoSuchDomainHResult = unchecked((int)0x8007054B);

        public DomainControllerErrorFilter(IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
        }

        /// <inheritdoc />
        public override bool CanHandle(Exception exception)
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current is ActiveDirectoryServerDownException
                    || (current is COMException && current.HResult == NoSuchDomainHResult))
                {
                    return true;
                }
            }

            return false;
        }

        private readonly IResourceProvider _resourceProvider;

        /// <inheritdoc />
        protected override ErrorViewModel GuardedHandle(Exception exception)
        {
            return new ErrorViewModel
            {
                Message = _resourceProvider.GetString_Error_DomainControllerUnavailable(),
                ExceptionDetails = exception.ToString(),
                ShowExceptionDetails = true,
                SuggestedUserActions = _resourceProvider.GetString_Error_CheckDomainControllerConnection()
            };
        }
    }
}
