/*
 * Tests the notification settings view models: switches written through to the shared settings,
 * validation that requires additional addresses only when sending to them, and template editing
 * commands that hand the settings and their defaults to the caller's editor. Recorder turns each
 * editor call into one line made of the subject template, the header and the default body, so the
 * calls can be compared as strings.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Notifications
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Subsets.Notifications;
	using Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;
	using Xunit;

	public sealed class NotificationsTests
	{
		/// <summary>
		/// Shared settings. Recorder reads SubjectTemplate back as the first word of each recorded
		/// call.
		/// </summary>
		private readonly Settings _settings = new Settings { BodyTemplate = "Line 1\r\nLine 2", SubjectTemplate = "Expiry" };
		private readonly Recorder _recorder = new Recorder();

		[Fact]
		public void SendingIsSwitchedAdditionalAddressesAreRequiredWhenUsedAndTheEditorOpensWithTheDefaults()
		{
			// After the steps below, the assertion expects both switches and IsEnabled to be set
			// on these shared settings.
			var common = new LicenseNotificationViewModel(_settings, "Required") { DoSendToAdministrator = true, DoSendToAdditionalAddresses = true };
			var receiver = new EditableNotificationReceiverWithTemplateEditingViewModel(_settings, _recorder, "Header", "Auditors", "Subject", "Body", "Needed");
			// While additional addresses are not yet switched on, the empty address field has no
			// error.
			Assert.Equal(string.Empty, ((IDataErrorInfo)receiver)["AdditionalAddresses"]);

			// Switching them on while the addresses are still empty makes the receiver report
			// "Needed", and the common view model reports "Required".
			receiver.DoSendToAdditionalAddresses = true;
			receiver.EditTemplateCommand.Execute(null);
			// This editor is given only a header and a default body, so its call is recorded
			// without a separate subject.
			new NotificationWithTemplateEditingViewModel(_settings, _recorder, "Event log", "Body 2").EditTemplateCommand.Execute(null);

			Assert.True(_settings.DoSendToAdministrator && _settings.DoSendToAdditionalAddresses && _settings.IsEnabled);
			Assert.Equal("Required\nNeeded", ((IDataErrorInfo)common).Error + "\n" + ((IDataErrorInfo)receiver).Error);
			// Filling in the shared address makes both view models pass validation.
			receiver.AdditionalAddresses = "audit@contoso.com";
			Assert.True(common.IsValidationSucceeded && receiver.IsValidationSucceeded);
			Assert.Equal(new[] { "Expiry Auditors Subject Body", "Expiry Event log Body 2" }, _recorder.Calls);
		}

		private sealed class Settings : ICommonLicenseNotificationsSettings, IEmailMessageWithAddressesSettings
		{
			public bool DoSendToAdministrator { get; set; }

			public bool DoSendToAdditionalAddresses { get; set; }

			public string AdditionalAddresses { get; set; } = string.Empty;

			public int ExpirationDays { get; set; }

			public bool IsEnabled { get; set; }

			public string BodyTemplate { get; set; }

			public string SubjectTemplate { get; set; }
		}

		// The caller's template editors and the dialog's closer, recorded.
		private sealed class Recorder : IMailTemplateEditor, INotificationTemplateEditor, IDialogCloser
		{
			public readonly List<string> Calls = new List<string>();

			/// <summary>
			/// Mail editing is recorded through the notification path, with the recipient and the
			/// default subject joined into the header.
			/// </summary>
			public void EditMailTemplate(IEmailMessageSettings templateSettings, string notificationRecipient, string defaultSubject, string defaultBody) =>
				EditNotificationTemplate(templateSettings, notificationRecipient + " " + defaultSubject, defaultBody);

			public void EditNotificationTemplate(INotificationSettings templateSettings, string header, string defaultBody) =>
				Calls.Add(string.Join(" ", ((Settings)templateSettings).SubjectTemplate, header, defaultBody));

			public void CloseWithResult(DialogResult result) => Calls.Add(result.ToString());
		}
	}
}
