/*
 * Presents logging settings: a checkable list of logging categories, a derived overall LogLevel
 * and a ranged days-to-keep value, all driven by an ILoggerSettingsSubset2. Assigning
 * LoggerSettings, or finishing a batch load, runs OnModelChanged. That rebinds the days value,
 * rebuilds Categories from all component ids and recomputes LogLevel; while a batch load is in
 * progress the rebuild is skipped. Categories tied to a feature appear only if
 * DeploymentInformation lists the matching component, so DeploymentInformation should be set
 * before the model changes. The level is Minimal, Custom or Maximum depending on how many
 * components are in MaximumLoggingEnabledComponents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.BatchLoading;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Model;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel
{
    public sealed class LoggingViewModel<TDeploymentInformation>
        : ViewModelBase, IBatchLoadable, ILoggingViewModel
        where TDeploymentInformation : class, IDeploymentInformation
    {
        private bool _isBatchLoading;
        private ILoggerSettingsSubset2 _loggerSettings;
        private readonly IResourceProvider _resourceProvider;
        /// <summary>
        /// Supplies category captions keyed by component id; _resourceProvider is used only for the
        /// level title.
        /// </summary>
        private readonly IResourceProvider _categoryLocalizer;
        private readonly IEnumerable<string> _allComponentIds;
        /// <summary>
        /// Maps a category id to the component id that must be deployed for that category to be
        /// listed.
        /// </summary>
        private readonly IDictionary<string, string> _featureDependentCategories;
        private readonly SubsetRangedIntValueViewModel<ILoggerSettingsSubset2> _daysToKeepLog;

        /// <summary>
        /// Initialized with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action CustomizeLoggingLevelsRequested = () => { };

        public LoggingViewModel(
            IResourceProvider categoryLocalizer,
            IResourceProvider resourceProvider,
            IEnumerable<string> allComponentIds,
            IDictionary<string, string> featureDependentCategories)
        {
            _categoryLocalizer = categoryLocalizer;
            _resourceProvider = resourceProvider;
            _allComponentIds = allComponentIds;
            _featureDependentCategories = featureDependentCategories;

            // Handlers run synchronously before EvaluateLoggingLevel, so any change they make to
            // MaximumLoggingEnabledComponents shows in LogLevel when the command finishes.
            CustomizeLoggingLevels = new CommandSkeleton(() =>
                                           {
                                               CustomizeLoggingLevelsRequested();
                                               EvaluateLoggingLevel();
                                           });
            // The selector names which int property of the subset is edited; the subset itself is
            // attached later, in OnModelChanged.
            _daysToKeepLog = new SubsetRangedIntValueViewModel<ILoggerSettingsSubset2>(subset => subset.DaysToKeepLog);

            ResetToMinimalLoggingCommand = new CommandSkeleton(ResetToMinimalLogging);
        }

        public ILoggerSettingsSubset2 LoggerSettings
        {
            get
            {
                return _loggerSettings;
            }
            set
            {
                _loggerSettings = value;
                OnModelChanged();
            }
        }

        public TDeploymentInformation DeploymentInformation { get; set; }

        public string LogLevelTitle
        {
            get
            {
                // Computed on each read, which is why every place that changes LogLevel also
                // raises a change for LogLevelTitle.
                return AttributeBasedEnumValueLocalizer<LogLevel>.GetLocalizedValue(this.LogLevel, _resourceProvider);
            }
        }

        public LogLevel LogLevel { get; private set; }

        public ICheckableItemsListViewModel Categories { get; private set; }

        public ICommand CustomizeLoggingLevels { get; }

        public ICommand ResetToMinimalLoggingCommand { get; }
        

        public RangedValueViewModel DaysToKeepLog {
            get
            {
                return _daysToKeepLog;
            }
        }

        public void OnStartBatchLoading()
        {
            _isBatchLoading = true;
        }

        public void OnBatchLoaded()
        {
            _isBatchLoading = false;
            OnModelChanged();
        }

        public void OnModelChanged()
        {
            // While a batch load is running, changes are ignored here and the full rebuild happens
            // once in OnBatchLoaded.
            if (_isBatchLoading)
            {
                return;
            }

            // The days value, Categories and LogLevel are all rebuilt from _loggerSettings before
            // OnPropertiesChanged runs, so listeners see the new objects.
            _daysToKeepLog.UpdatePropertySource(_loggerSettings);
            InitializeCategories();
            EvaluateLoggingLevel();
            OnPropertiesChanged();
        }

        private void ResetToMinimalLogging()
        {
            // Clears both the visible check marks and the settings collection. Categories is not
            // rebuilt, and the level is set to Minimal directly rather than through
            // EvaluateLoggingLevel.
            foreach (var category in Categories.Items.Where(category => category.IsChecked))
            {
                category.IsChecked = false;
            }

            LoggerSettings.MaximumLoggingEnabledComponents.Clear();

            this.LogLevel = LogLevel.Minimal;
            this.InvokePropertyChanged(() => LogLevelTitle);
            this.InvokePropertyChanged(() => LogLevel);
        }

        private void InitializeCategories()
        {
            // Unavailable categories are filtered out, and the rest are captioned and sorted by
            // caption. The live MaximumLoggingEnabledComponents collection is passed alongside the
            // items.
            Categories = new CheckableItemsListViewModel<string>(
                _allComponentIds
                    .Where(IsCategoryAvailable)
                    .Select(categoryId => new CaptionIdPair<string>(GetLoggingCategoryCaption(categoryId), categoryId))
                    .OrderBy(category => category.Caption)
                    .ToArray(),
                _loggerSettings.MaximumLoggingEnabledComponents);
        }

        private string GetLoggingCategoryCaption(string categoryId)
        {
            // Falls back to the raw id when the localizer returns null for it.
            return _categoryLocalizer.GetString(categoryId) ?? categoryId;
        }

        private bool IsCategoryAvailable(string categoryId)
        {
            // Categories with no feature dependency are always available, and
            // DeploymentInformation is not read for them.
            if (!_featureDependentCategories.ContainsKey(categoryId))
            {
                return true;
            }

            var deploymentInformation = AdvancedGuard.GetNotNullProperty(() => DeploymentInformation);

            if (_featureDependentCategories.ContainsKey(categoryId))
            {
                // For example, with a map entry from "CatA" to "FeatB", CatA is listed only if
                // some deployed component has ComponentId "FeatB". The comparison is ordinal
                // string equality.
                return deploymentInformation.Components.Select(component => component.ComponentId)
                    .Any(componentId => componentId == _featureDependentCategories[categoryId]);
            }

            return false;
        }

        private void EvaluateLoggingLevel()
        {
            // Counts decide the level: with 5 component ids, 0 enabled gives Minimal, 5 gives
            // Maximum and 2 gives Custom. Only the counts are compared, not which ids are enabled.
            if (!_loggerSettings.MaximumLoggingEnabledComponents.Any())
            {
                this.LogLevel = LogLevel.Minimal;
            }
            else if (_allComponentIds.Count() == _loggerSettings.MaximumLoggingEnabledComponents.Count)
            {
                this.LogLevel = LogLevel.Maximum;
            }
            else
            {
                this.LogLevel = LogLevel.Custom;
            }

            this.InvokePropertyChanged(() => LogLevelTitle);
            this.InvokePropertyChanged(() => LogLevel);
        }
    }
}
