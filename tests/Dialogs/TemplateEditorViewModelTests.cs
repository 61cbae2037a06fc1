namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Windows.Forms;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Subsets.Notifications;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;
	using Xunit;

	/// <summary>
	/// Tests the mail and notification template editors wired to a ClosingWindow, whose closer
	/// records the dialog result. OK writes back only changed templates and closes with OK, or
	/// closes with Cancel when nothing changed. The defaults command restores the defaults passed
	/// to the constructor and is enabled only while a value differs from them. A blank subject or
	/// body disables OK and adds one error message per field.
	/// </summary>
	public sealed class TemplateEditorViewModelTests
	{
		private sealed class EmailSettings : IEmailMessageSettings
		{
			public bool IsEnabled { get; set; }

			public string BodyTemplate { get; set; }

			public string SubjectTemplate { get; set; }
		}

		/// <summary>
		/// The window gets its view model here because the closer's cancel action reads the
		/// window's ViewModel when the window closes.
		/// </summary>
		private static MailTemplateEditorViewModel CreateMailEditor(EmailSettings settings, ClosingWindow window)
		{
			// The last two arguments are the default subject and body that the defaults command
			// restores.
			var viewModel = new MailTemplateEditorViewModel(settings, window.Closer, new ResourceProviderLoopback(), null, "Default subject", "Default body");
			window.ViewModel = viewModel;
			return viewModel;
		}

		[Fact]
		public void OkSavesAChangedSubjectAndBodyAndClosesAsCancelWhenNothingChanged()
		{
			var settings = new EmailSettings { SubjectTemplate = "Subject", BodyTemplate = "Body" };
			var unchanged = new ClosingWindow();
			// Nothing was edited, so OK closes with Cancel.
			CreateMailEditor(settings, unchanged).OkCommand.Execute(null);

			Assert.Equal(DialogResult.Cancel, unchanged.Result);

			var window = new ClosingWindow();
			var viewModel = CreateMailEditor(settings, window);
			viewModel.Subject = "New subject";
			viewModel.OkCommand.Execute(null);

			Assert.Equal(DialogResult.OK, window.Result);
			Assert.True(window.IsClosed);
			Assert.Equal("New subject", settings.SubjectTemplate);
			// The unedited body keeps its stored value; only the changed subject is written back.
			Assert.Equal("Body", settings.BodyTemplate);
		}

		[Fact]
		public void DefaultsButtonRestoresSubjectAndBodyWhileEitherDiffers()
		{
			var settings = new EmailSettings { SubjectTemplate = "Subject", BodyTemplate = "Default body" };
			var viewModel = CreateMailEditor(settings, new ClosingWindow());

			// The stored subject differs from its default, so the command is enabled even though
			// the body already matches.
			Assert.True(viewModel.ApplyDefaultSettingsCommand.CanExecute(null));

			viewModel.Body = "Body";
			viewModel.ApplyDefaultSettingsCommand.Execute(null);

			Assert.Equal("Default subject", viewModel.Subject);
			Assert.Equal("Default body", viewModel.Body);
			// Once both values equal their defaults, the command is disabled.
			Assert.False(viewModel.ApplyDefaultSettingsCommand.CanExecute(null));
		}

		[Fact]
		public void BlankSubjectOrBodyDisablesOkAndShowsTheErrors()
		{
			var viewModel = CreateMailEditor(new EmailSettings { SubjectTemplate = "Subject", BodyTemplate = "Body" }, new ClosingWindow());

			Assert.True(viewModel.OkCommand.CanExecute(null));
			Assert.False(viewModel.HasError);

			// A whitespace-only subject counts as blank, just like the empty body.
			viewModel.Subject = " ";
			viewModel.Body = string.Empty;

			Assert.False(viewModel.OkCommand.CanExecute(null));
			Assert.True(viewModel.HasError);
			Assert.Contains("Notifications_MailTemplate_SubjectCannotBeEmpty", viewModel.ErrorMessage);
			Assert.Contains("Notifications_MailTemplate_BodyCannotBeEmpty", viewModel.ErrorMessage);
		}

		[Fact]
		public void NotificationEditorSavesAChangedBody()
		{
			var settings = new EmailSettings { BodyTemplate = "Default body" };
			var window = new ClosingWindow();
			var viewModel = new NotificationTemplateEditorViewModel(settings, window.Closer, new ResourceProviderLoopback(), null, "Default body");
			window.ViewModel = viewModel;

			// The stored body equals the default, so there is nothing to restore.
			Assert.False(viewModel.ApplyDefaultSettingsCommand.CanExecute(null));

			viewModel.Body = "Body";
			viewModel.OkCommand.Execute(null);

			Assert.Equal(DialogResult.OK, window.Result);
			Assert.Equal("Body", settings.BodyTemplate);
		}
	}
}
