/*
 * Drives a modal dialog that edits a notification's body template and closes through the supplied
 * dialog closer. The constructor loads the stored body, builds the reset, Cancel and OK commands
 * and registers the non-blank rule. Derived classes add their own fields through the four abstract
 * hooks. OK writes back only when something differs, then reports OK or Cancel.
 */
#region Usings

using System;
using System.Windows.Forms;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Mailing;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

#endregion

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
	public abstract class TemplateEditorViewModelBase<TNotificationSettings>: ViewModelBase, ICancelableViewModel
		where TNotificationSettings: INotificationSettings
	{
		protected abstract bool DoPropertiesHaveDefaultValues();

		protected abstract bool ShouldChangesBeApplied(TNotificationSettings notificationSettings);

		protected abstract void ApplySettings(TNotificationSettings notificationSettings);

		protected abstract void SetDefaultValues();

		protected TemplateEditorViewModelBase(
			TNotificationSettings notificationSettings,
			IDialogCloser dialogCloser,
			IResourceProvider resourceProvider,
			IHelpExecuter helpExecuter,
			string defaultBody)
		{
			_defaultBody = defaultBody;

			HelpExecuter = helpExecuter;

			Body = MessageBodyFormatter.Denormalize(notificationSettings.BodyTemplate);

			// Reset first restores the body and then lets the derived class restore its fields; it
			// is enabled while the body or any derived field differs from its default.
			ApplyDefaultSettingsCommand = new RelayCommand(_ =>
				{
					Body = _defaultBody;

					SetDefaultValues();
				},
				_ => !Body.Equals(_defaultBody, StringComparison.Ordinal) 
					|| !DoPropertiesHaveDefaultValues());

			CancelCommand = new RelayCommand(_ => dialogCloser.CloseWithResult(DialogResult.Cancel));
			// OK stays disabled while any registered validation rule fails, such as a blank body
			// or a blank subject.
			OkCommand = new RelayCommand(_ => OnOkCommand(notificationSettings, dialogCloser), _ => IsValidationSucceeded);

			AddValidatedProperty(
				() => Body,
				() => Body.IsNotBlank(),
				resourceProvider.GetString_Notifications_MailTemplate_BodyCannotBeEmpty());
		}

		#region Properties

		public string Body
		{
			get
			{
				return _body;
			}

			set
			{
				if (value.Equals(_body, StringComparison.Ordinal))
				{
					return;
				}

				_body = value;
				OnPropertiesChanged();
			}
		}

		#endregion

		#region Methods

		private void OnOkCommand(TNotificationSettings notificationSettings, IDialogCloser dialogCloser)
		{
			var oldBody = MessageBodyFormatter.Denormalize(notificationSettings.BodyTemplate);

			// A changed body or a derived-class change triggers saving; when neither has changed,
			// nothing is written and the dialog closes with Cancel even though OK was pressed.
			var changesApplied = !oldBody.Equals(Body, StringComparison.Ordinal)
				|| ShouldChangesBeApplied(notificationSettings);

			if (changesApplied)
			{
				// The body is stored first, then the derived class copies its own fields onto the
				// same settings object.
				notificationSettings.BodyTemplate = Body;

				ApplySettings(notificationSettings);
			}

			dialogCloser.CloseWithResult(changesApplied ? DialogResult.OK : DialogResult.Cancel);
		}

		#endregion

		#region Properties

		public IHelpExecuter HelpExecuter
		{
			get;
		}

		public ICommand ApplyDefaultSettingsCommand
		{
			get;
		}

		public ICommand CancelCommand
		{
			get;
		}

		public ICommand OkCommand
		{
			get;
		}

		/// <summary>
		/// HasError and ErrorMessage expose the base class's validation state so the view can show
		/// it.
		/// </summary>
		public bool HasError
		{
			get
			{
				return !ValidationInformation.IsValid;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return ValidationInformation.ErrorText;
			}
		}

		#endregion

		#region Fields

		private string _body;
		private readonly string _defaultBody;

		#endregion
	}
}
