/*
 * Declares a generic dialog presenter for a validable view model, taking a caption, a change
 * callback and a blocking queue of EditingViewModel items; unlike IDataEditDialogPresenter, it
 * takes no view.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    using System;

    using Enterprise.Common.Threading;
    using Enterprise.Ui.Mmc.Presentation.ViewModel;

    public interface ISettingsDialogPresenter
    {
        void EditData<TViewModel>(string editDialogCaption, TViewModel viewModel, Action<TViewModel> processChanges, IBlockingQueue<EditingViewModel<TViewModel>> editStartedQueue)
            where TViewModel : IValidable;
    }
}
