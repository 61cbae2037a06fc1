/*
 * Declares a generic presenter that edits a validable view model in a captioned dialog around a
 * given view, with a change callback and a blocking queue of EditingViewModel items.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    using System;
    using System.Windows;

    using Enterprise.Common.Threading;
    using Enterprise.Ui.Mmc.Presentation.ViewModel;

    public interface IDataEditDialogPresenter
    {
        void EditData<TViewModel>(
            string editDialogCaption,
            TViewModel viewModel,
            FrameworkElement view,
            Action<TViewModel> processChanges,
            IBlockingQueue<EditingViewModel<TViewModel>> editStartedQueue)
            where TViewModel : IValidable;
    }
}
