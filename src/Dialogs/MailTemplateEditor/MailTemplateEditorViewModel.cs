/*
 * Extends the shared template editor with an editable subject line for e-mail messages. The
 * constructor loads the stored subject through MessageBodyFormatter.Denormalize and registers a
 * blank-text check. The overrides make the base class's reset, change detection and saving take
 * the subject into account as well as the body.
 */
#region Usings

using System;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Mailing;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

#endregion

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
	public sealed class MailTemplateEditorViewModel: TemplateEditorViewModelBase<IEmailMessageSettings>
	{
		/// <summary>
		/// defaultSubject is what the reset command restores; the base constructor receives only
		/// the body default.
		/// </summary>
		public MailTemplateEditorViewModel(
			IEmailMessageSettings emailMessageSettings,
			IDialogCloser dialogCloser,
			IResourceProvider resourceProvider,
			IHelpExecuter helpExecuter,
			string defaultSubject,
			string defaultBody)
			: base(emailMessageSettings, dialogCloser, resourceProvider, helpExecuter, defaultBody)
		{
			_defaultSubject = defaultSubject;

			Subject = MessageBodyFormatter.Denormalize(emailMessageSettings.SubjectTemplate);
			AddValidatedProperty(
				() => Subject,
				() => Subject.IsNotBlank(),
				resourceProvider.GetString_Notifications_MailTemplate_SubjectCannotBeEmpty());
		}

		#region Properties

		public string Subject
		{
			get
			{
				return _subject;
			}
			
			set
			{
				// The ordinal comparison skips the change notification when the text is unchanged;
				// the first assignment always passes because _subject starts as null.
				if (value.Equals(_subject, StringComparison.Ordinal))
				{
					return;
				}

				_subject = value;
				OnPropertiesChanged();
			}
		}

		#endregion

		protected override void SetDefaultValues()
		{
			Subject = _defaultSubject;
		}

		protected override bool DoPropertiesHaveDefaultValues()
		{
			return Subject.Equals(_defaultSubject);
		}

		/// <summary>
		/// The stored subject is denormalized before the ordinal comparison, the same way the
		/// constructor loaded it, so an untouched subject reports no change.
		/// </summary>
		protected override bool ShouldChangesBeApplied(IEmailMessageSettings notificationSettings)
		{
			var oldSubject = MessageBodyFormatter.Denormalize(notificationSettings.SubjectTemplate);
			
			return !oldSubject.Equals(Subject, StringComparison.Ordinal);
		}

		protected override void ApplySettings(IEmailMessageSettings notificationSettings)
		{
			notificationSettings.SubjectTemplate = Subject;
		}

		#region Fields

		private string _subject;
		private readonly string _defaultSubject;

		#endregion
	}
}
