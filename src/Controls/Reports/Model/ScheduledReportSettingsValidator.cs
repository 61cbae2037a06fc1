/*
 * Runs a wrapped base validator, then adds one more check to its results. If the value is report
 * task settings that ask for delivery to additional addresses but give a null or empty address
 * string, a localized error is appended. Values of any other type get only the base validator's
 * results. The results object from the base validator is the one changed and returned, so earlier
 * errors are kept.
 */
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Configuration.Subsets.Statistics;
using Enterprise.Configuration.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.Model
{
    /// <summary>
    /// Validator for scheduled report settings.
    /// </summary>
    public sealed class ScheduledReportSettingsValidator : ISubsetValidator
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly ISubsetValidator _baseValidator;

        /// <summary>
        /// Creates a new instance of <see cref="ScheduledReportSettingsValidator"/>.
        /// </summary>
        /// <param name="resourceProvider">Provider of textual resources.</param>
        /// <param name="baseValidator">Validator of base subset.</param>
        public ScheduledReportSettingsValidator(IResourceProvider resourceProvider, ISubsetValidator baseValidator)
        {
            _resourceProvider = resourceProvider;
            _baseValidator = baseValidator;
        }

        #region ISubsetValidator members
        /// <summary>
        /// Performs validation of scheduled report settings.
        /// </summary>
        /// <param name="value">Value to validate.</param>
        public ValidationResults Validate(object value)
        {
            ValidationResults validationResults = _baseValidator.Validate(value);
            // The as cast yields null for values of other types, and the null check then skips the
            // extra rule for them.
            var scheduledReportSettings = value as IReportGenerationTaskSettingsBase;
            // Only null or empty fails here, so a string of spaces passes this check.
            if (scheduledReportSettings != null && scheduledReportSettings.EmailSendingSettings.SendToAdditionalEmailAddresses &&
                string.IsNullOrEmpty(scheduledReportSettings.EmailSendingSettings.AdditionalEmailAddresses))
            {
                // The result names this validator as its target, leaves key and tag empty, and
                // takes its message from the resource provider.
                validationResults.AddResult(new ValidationResult(EnterpriseResourcesStringsResourceProviderHelper.GetString_Reports_EmptyAdditionalEmailAddresses(_resourceProvider),
                                                                 this,
                                                                 string.Empty,
                                                                 string.Empty,
                                                                 new ObjectValidator(GetType())));
            }
            return validationResults;
        }
        #endregion
    }
}
