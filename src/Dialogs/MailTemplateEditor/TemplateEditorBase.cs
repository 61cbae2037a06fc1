/*
 * Runs one template-editing session for either editor. It builds a fixed-size host window titled
 * from the header, asks the caller's factory for a view model bound to the window's closer,
 * attaches the shared template view and shows the window through the presenter. When the window is
 * activated, the view model is put into a blocking queue, so a consumer waiting on that queue
 * receives it. The window is disposed when the presenter returns.
 */
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    /// <summary>
    /// The constraints tie each view model type to its settings type, so one base serves both the
    /// mail and the notification editors.
    /// </summary>
    public abstract class TemplateEditorBase<TViewModel, TNotificationSettings> 
        where TViewModel : TemplateEditorViewModelBase<TNotificationSettings>
        where TNotificationSettings : INotificationSettings
    {
        protected IResourceProvider ResourceProvider { get; }

        protected TemplateEditorBase(
            IResourceProvider resourceProvider,
            IDialogPresenter dialogPresenter, 
            IBlockingQueue<TViewModel> editStartedQueue)
        {
            ResourceProvider = resourceProvider;
            _dialogPresenter = dialogPresenter;
            _editStartedQueue = editStartedQueue;
        }

        protected void EditTemplate(string header, Func<Closers.IDialogCloser, TViewModel> getViewModel)
        {
            using (var dialog = new CancelableWindowsFormHostingWpfView(
                ResourceProvider.GetString_Notifications_MailTemplate_WindowTitle(header))
            {
                MaximizeBox = false,
                MinimizeBox = false
            })
            {
                // Создаческий конфликт между MMC-консолью и окнами
                // Из-за этого конфликта окно может появиться не поверх MMC-консоли, а ждать когда пользователь переключится между окнами.
                // Это конфликт нельзя будет решить полностью, т.к. win32-модальность работает только внутри одного потока.
                // А приложение при использовании MMC не может полностью переключить свой основной поток в многопоточное состояние. 
                // Создание окна в отдельном потоке решает только наиболее частый сценарий, со второго раза пользователю все равно 
                // приходится переключаться между окнами для снятия конфликта.

                // Открываемдилог редактирования
                var viewModel = getViewModel(dialog.DialogCloser);
                dialog.Initialize(new TemplateEditorView { DataContext = viewModel }, viewModel);

                // Сигнализируем об открытии частному обработчику, далее происходит перенаправление на необходимую обработку
                // Лучшего варианта перенаправить данные между классами MailTemplateEditor и MailTemplateScenarioResult не нашлось
                var onceDoer = new OnceDoer();
                // Activated can fire each time the window regains focus. A single OnceDoer per
                // dialog is captured by the handler, so every activation goes through the same
                // DoOnce. Enqueuing here, not before ShowDialog, means the view model is delivered
                // only after the window has been shown and activated.
                dialog.Activated += (_, __) => onceDoer.DoOnce(() => _editStartedQueue.Enqueue(viewModel));

                _dialogPresenter.ShowDialog(dialog);
            }
        }

        private readonly IDialogPresenter _dialogPresenter;
        /// <summary>
        /// This queue is shared with whoever consumes editing sessions, and each call to
        /// EditTemplate adds its own view model to it.
        /// </summary>
        private readonly IBlockingQueue<TViewModel> _editStartedQueue;
    }
}
