/*
 * Body-only variant of the template editor: it adds no properties, so every override is neutral
 * and reset, change detection and saving depend only on the base class's body handling.
 */
#region Usings

using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

#endregion

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
	public class NotificationTemplateEditorViewModel: TemplateEditorViewModelBase<INotificationSettings>
	{
		public NotificationTemplateEditorViewModel(
			INotificationSettings notificationSettings,
			IDialogCloser dialogCloser,
			IResourceProvider resourceProvider,
			IHelpExecuter helpExecuter,
			string defaultBody)
			: base(notificationSettings, dialogCloser, resourceProvider, helpExecuter, defaultBody)
		{
		}

		/// <summary>
		/// Returning true makes the reset command's availability depend only on whether the body
		/// differs from its default.
		/// </summary>
		protected override bool DoPropertiesHaveDefaultValues()
		{
			return true;
		}

		/// <summary>
		/// Returning false means OK writes the settings only when the body itself has changed.
		/// </summary>
		protected override bool ShouldChangesBeApplied(INotificationSettings notificationSettings)
		{
			return false;
		}

		protected override void ApplySettings(INotificationSettings notificationSettings)
		{
			Actions.DoNothing();
		}

		protected override void SetDefaultValues()
		{
			Actions.DoNothing();
		}
	}
}
