/*
 * Edits the logs folder path held by an ILoggerFolderSettingsSubset, validates it as a rooted
 * path, and offers a command that restores the default path. The view model keeps no copy of the
 * path: LogsFolderPath reads and writes straight through to the subset. LoggerSettingsSubset must
 * therefore be assigned before the path is read, validated or reset. The constructor registers
 * validation once, and it reruns through the IsPathValid delegate.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel
{
    public sealed class LogFolderViewModel
        : ViewModelBase
    {
        private readonly IObjectCreator _objectCreator;
        private ILoggerFolderSettingsSubset _loggerSettingsSubset;
        private readonly string _installPath;

        public LogFolderViewModel(IObjectCreator objectCreator, IResourceProvider resourceProvider, string installPath)
        {
            _objectCreator = objectCreator;
            _installPath = installPath;
            ResetToDefaultsCommand = new CommandSkeleton(ResetPathToDefaultValue);
            
            this.AddValidatedProperty(
                () => LogsFolderPath,
                () => IsPathValid(LogsFolderPath),
                EnterpriseResourcesStringsResourceProviderHelper.GetString_Logging_FolderSettingInvalidPath(resourceProvider));
        }

        public ICommand ResetToDefaultsCommand { get; private set; }

        public ILoggerFolderSettingsSubset LoggerSettingsSubset
        {
            get
            {
                return _loggerSettingsSubset;
            }

            set
            {
                _loggerSettingsSubset = value;
                // The path comes from the new subset, so listeners are told that LogsFolderPath
                // changed even though that property itself was not set.
                this.InvokePropertyChanged(() => LogsFolderPath);
            }
        }
        

        public string LogsFolderPath
        {
            get
            {
                return _loggerSettingsSubset.LogsFolderPath;
            }

            set
            {
                _loggerSettingsSubset.LogsFolderPath = value;
            }
        }

        /// <summary>
        /// The path and _installPath are first passed through
        /// LoggingUtils.InjectInstallationPathPlaceholder. The result is rejected if it is blank,
        /// contains invalid path characters, is not rooted or has no backslash. For example, "C:"
        /// is rooted but has no backslash, so it fails, while "C:\Logs" passes these checks.
        /// </summary>
        private bool IsPathValid(string path)
        {
            try
            {                
                var injectedPath = LoggingUtils.InjectInstallationPathPlaceholder(path, _installPath);
                if (injectedPath.IsNullOrWhiteSpace() ||
                    Path.GetInvalidPathChars().Intersect(injectedPath.ToCharArray()).Any() ||
                    !Path.IsPathRooted(injectedPath) ||
                    !injectedPath.Contains('\\'))
                {
                    return false;
                }

                // The result is discarded. The call is made only so that malformed paths raise one
                // of the two exception types caught below and yield false.
                Path.GetFullPath(injectedPath);
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        private void ResetPathToDefaultValue()
        {
            // A fresh default-valued subset is created only to read its LogsFolderPath. Writing to
            // the subset directly skips this view model's setter, so the change is raised by hand
            // on the next line.
            _loggerSettingsSubset.LogsFolderPath = _objectCreator.CreateObjectWithDefaultValues<ILoggerFolderSettingsSubset>().LogsFolderPath;
            this.InvokePropertyChanged(() => LogsFolderPath);
        }
    }
}
