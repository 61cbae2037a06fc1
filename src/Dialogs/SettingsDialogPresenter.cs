/*
 * Shows an editing dialog for a view model, using a view freshly made by the view factory on each
 * call. Binding, validation, the OK check and the test queue are all left to
 * IDataEditDialogPresenter.EditData.
 */
using System;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Provides possibility to show a settings dialog asking for a specific object value.
	/// </summary>
	public sealed class SettingsDialogPresenter : ISettingsDialogPresenter
	{
		private readonly Func<System.Windows.FrameworkElement> _createView;
		private readonly IDataEditDialogPresenter _dataEditDialogPresenter;

		/// <summary>
		/// Creates instance of the <see cref="SettingsDialogPresenter"/>.
		/// </summary>
		/// <param name="viewFactory">Dialog factory.</param>
		/// <param name="dataEditDialogPresenter">Data edit dialog presenter.</param>
		public SettingsDialogPresenter( IViewFactory viewFactory, IDataEditDialogPresenter dataEditDialogPresenter )
		{
			// Only the CreateView method is kept, as a delegate bound to this factory.
			_createView = viewFactory.CreateView;
			_dataEditDialogPresenter = dataEditDialogPresenter;
		}

		/// <see cref="ISettingsDialogPresenter.EditData{TViewModel}"/>
		/// <typeparam name="TViewModel">Type of the object to ask.</typeparam>
		/// <param name="editDialogCaption">Caption for the editing dialog.</param>
		/// <param name="viewModel">The view model to use.</param>
		/// <param name="processChanges">Action called back when dialog is closed and input data should be used.</param>
		/// <param name="editStartedQueue"><see cref="IBlockingQueue{T}" /> to enqueue <see cref="EditingViewModel{T}"/>.</param>
		public void EditData<TViewModel>( string editDialogCaption, TViewModel viewModel, Action<TViewModel> processChanges, IBlockingQueue<EditingViewModel<TViewModel>> editStartedQueue )
			where TViewModel : IValidable
		{
			// A new view per call, since EditData overwrites its DataContext with this call's view
			// model.
			System.Windows.FrameworkElement view = _createView();

			_dataEditDialogPresenter.EditData( editDialogCaption, viewModel, view, processChanges, editStartedQueue );
		}
	}
}
