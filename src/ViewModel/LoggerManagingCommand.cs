/*
 * Exposes one MMC action that switches diagnostic logging on or off. The enabled flag lives in the
 * IMmcLoggerSubset loaded through IConfigurationManager. Each click loads the subset, flips the
 * flag, saves it and relabels the action.
 */
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class LoggerManagingCommand
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IConfigurationManager _configurationManager;

        public LoggerManagingCommand(IResourceProvider resourceProvider, IConfigurationManager configurationManager)
        {
            _resourceProvider = resourceProvider;
            _configurationManager = configurationManager;
            Action = new MmcAction
                         {
                             Command = new CommandSkeleton(SwitchLoggerState)
                         };
            // Called here so the label matches the stored setting before the first click; Action
            // must already exist because OnModelChanged writes to it.
            OnModelChanged();
        }

        public MmcAction Action { get; private set; }

        private void OnModelChanged()
        {
            var useDiagnostics = _configurationManager.Load<Configuration.Subsets.Ui.Mmc.Presentation.IMmcLoggerSubset>().Enabled;
            // The label names the opposite of the current state: with logging enabled it offers to
            // disable diagnostics, and the reverse.
            string actionDescription = useDiagnostics ? _resourceProvider.GetString_RootPane_DisableDiagnostics() : _resourceProvider.GetString_RootPane_EnableDiagnostics();
            Action.Description = actionDescription;
            Action.DisplayName = actionDescription;
        }

        private void SwitchLoggerState()
        {
            // The subset is loaded again on each click rather than cached, so the flag that gets
            // flipped is the most recently saved one.
            var subset = _configurationManager.Load<Configuration.Subsets.Ui.Mmc.Presentation.IMmcLoggerSubset>();
            subset.Enabled = !subset.Enabled;
            _configurationManager.Save(subset);
            OnModelChanged();
        }
    }
}
