/*
 * Drives a check of a notifications settings pane from a thread other than the UI thread. Test
 * first checks the additional-address validation on the UI thread and reverts the pane, then runs
 * the subclass's template-change test, which builds on the two protected helpers. Template edits
 * pass through a blocking queue: the edit command, run as a UI job, posts an editor view model to
 * the queue, and the test thread dequeues it, schedules the edit back on the UI thread and waits
 * for the job to finish. Each helper then saves the pane and reloads settings through the given
 * delegate, so the checks cover what was persisted; each expectation is checked with
 * Guard.CheckTrue.
 */
using System;
using System.Collections.Generic;

using Enterprise.Common;
using Enterprise.Common.Mailing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;
using Enterprise.Ui.Mmc.Presentation.Persistence;
using Enterprise.Ui.Mmc.Presentation.Validation;


namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.Tests
{
    public abstract class NotificationsSettingsTestFacadeBase : INotificationsSettingsTestFacade
    {
        protected NotificationsSettingsTestFacadeBase(IUiJobExecuter uiExecuter,
                                                      ValidationViewModel paneValidationViewModel,
                                                      PersistenceManagerCommands panePersistenceManagerCommands,
                                                      IBlockingQueue<MailTemplateEditorViewModel> mailTemplateEditsQueue)
        {
            _uiExecuter = uiExecuter;
            _paneValidationViewModel = paneValidationViewModel;
            _panePersistenceManagerCommands = panePersistenceManagerCommands;
            _mailTemplateEditsQueue = mailTemplateEditsQueue;
        }

        public void Test()
        {
            // The validation test reverts its edits first, so the template test starts from the
            // saved state.
            TestValidationWorksCorrectly();
            TestNotificationTemplateChange();
        }

        protected abstract void TestNotificationTemplateChange();
        protected abstract IEnumerable<INotificationToAdditionalAddressesSettings> GetAdditionalAddressViewModelsToTest();

        /// <summary>
        /// Sets a custom subject and body, expects the apply-defaults command to be enabled,
        /// confirms with OK, saves, and then compares the reloaded templates with the exact custom
        /// strings.
        /// </summary>
        protected void TestCustomTemplateIsApplied(PredefinedNotificationReceiverWithTemplateEditingViewModel viewModelToTweak, Func<IEmailMessageSettings> loadCurrentSettings)
        {
            EditMailTemplate(viewModelToTweak, templateViewModel =>
                                               {
                                                   templateViewModel.Subject = CustomSubject;
                                                   templateViewModel.Body = CustomBody;

                                                   Guard.CheckTrue(templateViewModel.ApplyDefaultSettingsCommand.CanExecute(), "button 'apply default setting' must be available when user provided custom text");
                                                   templateViewModel.OkCommand.ExecuteChecked();
                                               });

            // Saving before reloading makes the check cover persisted values, not just the
            // editor's state.
            _panePersistenceManagerCommands.SaveCommand.ExecuteChecked();

            var customSettings = loadCurrentSettings();

            Guard.CheckTrue(customSettings.BodyTemplate == CustomBody, "custom body must have been set");
            Guard.CheckTrue(customSettings.SubjectTemplate == CustomSubject, "custom subject must have been set");
        }

        /// <summary>
        /// Applies the default templates, expects the apply-defaults command to be disabled
        /// afterwards, saves, and compares the reloaded templates with the defaults.
        /// </summary>
        protected void TestSetToDefaultSettings(PredefinedNotificationReceiverWithTemplateEditingViewModel viewModelToTweak, Func<IEmailMessageSettings> loadCurrentSettings, IEmailMessageSettings defaultSettings)
        {
            EditMailTemplate(viewModelToTweak, templateViewModel =>
                                               {
                                                   templateViewModel.ApplyDefaultSettingsCommand.ExecuteChecked();

                                                   Guard.CheckTrue(!templateViewModel.ApplyDefaultSettingsCommand.CanExecute(), "button 'apply default setting' must be disabled when current settings match default ones");
                                                   templateViewModel.OkCommand.ExecuteChecked();
                                               });

            _panePersistenceManagerCommands.SaveCommand.ExecuteChecked();

            var customSettings = loadCurrentSettings();

            // Both sides pass through MessageBodyFormatter.Denormalize before comparison, unlike
            // the exact string comparison in the custom-template test.
            Guard.CheckTrue(MessageBodyFormatter.Denormalize(customSettings.BodyTemplate) == MessageBodyFormatter.Denormalize(defaultSettings.BodyTemplate), "body must have been set to default");
            Guard.CheckTrue(MessageBodyFormatter.Denormalize(customSettings.SubjectTemplate) == MessageBodyFormatter.Denormalize(defaultSettings.SubjectTemplate), "subject must have been set to default");
        }

        private void TestValidationWorksCorrectly()
        {
            // run on ui thread, because underlying ADUserPicker component requires that
            _uiExecuter.Await(() =>
                              {
                                  foreach (var additionalAddresses in GetAdditionalAddressViewModelsToTest())
                                  {
                                      TestAdditionalAddressesValidation(additionalAddresses);
                                  }
                              });

            // Reverting drops the address edits from the validation checks, so the later
            // SaveCommand calls do not persist them.
            _panePersistenceManagerCommands.RevertCommand.ExecuteChecked();
        }

        /// <summary>
        /// Each of the three steps sets both properties and reads HasValidationErrors right after
        /// the setters.
        /// </summary>
        private void TestAdditionalAddressesValidation(INotificationToAdditionalAddressesSettings additionalAddresses)
        {
            // when DoSend is unchecked, there should be no validation errors
            additionalAddresses.DoSendToAdditionalAddresses = false;
            additionalAddresses.AdditionalAddresses = string.Empty;

            Guard.CheckTrue(!_paneValidationViewModel.HasValidationErrors, "there should be no validation errors when 'send to additional addresses' is unchecked");


            // check that additional addresses required when 'send to' checkbox is checked
            additionalAddresses.DoSendToAdditionalAddresses = true;
            additionalAddresses.AdditionalAddresses = string.Empty;

            Guard.CheckTrue(_paneValidationViewModel.HasValidationErrors, "validation error must be present when additional address is not specified");


            // check error dissapears when address is specified
            additionalAddresses.DoSendToAdditionalAddresses = true;
            // The error must clear once the address text is not empty.
            additionalAddresses.AdditionalAddresses = "blah";

            Guard.CheckTrue(!_paneValidationViewModel.HasValidationErrors, "there should be no validation errors when additional address is specified");
        }

        /// <summary>
        /// The edit command is started without waiting, because the editor view model it posts has
        /// to be dequeued and edited before its job is awaited.
        /// </summary>
        private void EditMailTemplate(PredefinedNotificationReceiverWithTemplateEditingViewModel notificationViewModel, Action<MailTemplateEditorViewModel> editTemplate)
        {
            // this allows us to drop unknown items in the queue for notification subject template edits
            _mailTemplateEditsQueue.DropQueueContent();

            // initiate subject template editing, so that a new view model is posted to "mail template edits queue"
            var awaitForEditInContext = _uiExecuter.GetJobAwaiter(() => notificationViewModel.EditTemplateCommand.ExecuteChecked());

            // await for the view model to be posted to the queue
            var mailTemplateEditViewModel = _mailTemplateEditsQueue.Dequeue(TimeSpan.FromSeconds(10));

            // on ui context, tweak mail template edit view model the way we want
            _uiExecuter.Add(() =>
                            {
                                // Runs on the UI thread, so the callbacks in both helpers touch
                                // the editor view model there.
                                editTemplate(mailTemplateEditViewModel);
                            });
            
            // wait until things executed on ui thread above are truly executed
            awaitForEditInContext();
        }

        /// <summary>
        /// Compared exactly against the reloaded settings in TestCustomTemplateIsApplied.
        /// </summary>
        private const string CustomSubject = "subject";
        private const string CustomBody = "body";

        private readonly IUiJobExecuter _uiExecuter;
        private readonly ValidationViewModel _paneValidationViewModel;
        private readonly PersistenceManagerCommands _panePersistenceManagerCommands;
        private readonly IBlockingQueue<MailTemplateEditorViewModel> _mailTemplateEditsQueue;
    }
}
