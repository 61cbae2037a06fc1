/*
 * Maps each LogLevel value Minimal, Custom and Maximum to its display text, taken from the
 * supplied resource provider.
 */
using System.Collections.Generic;
using Enterprise.Common.Localizing;
using Enterprise.Resources.Strings;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel
{
    public sealed class LogLevelLocalizer : EnumLocalizer<LogLevel>
    {
        public override IDictionary<LogLevel, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider)
        {
            // A new dictionary is built on every call, so the strings always come from whichever
            // resource provider is passed in.
            return new Dictionary<LogLevel, string>
                {
                    {LogLevel.Minimal, EnterpriseResourcesStringsResourceProviderHelper.GetString_Server_LogMinimum(resourceProvider)},                    
                    {LogLevel.Custom, EnterpriseResourcesStringsResourceProviderHelper.GetString_Server_LogCustom(resourceProvider)},
                    {LogLevel.Maximum, EnterpriseResourcesStringsResourceProviderHelper.GetString_Server_LogMaximum(resourceProvider)},
                };
        }
    }
}
