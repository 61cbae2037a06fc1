/*
 * Shows a WPF view inside an EditingDialog, with the view bound to the caller's view model, and
 * hands the view model to processChanges only when the dialog ends with OK. The OK command is
 * enabled by validating the view model each time the dialog asks, which also puts the first
 * validation error on the dialog. On first activation, the edited view model and the dialog's view
 * model are pushed to a queue so a test can drive the open dialog.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Helps to edit a specific part of the object using an <see cref="EditingDialog"/>.
	/// </summary>
	public sealed class DataEditDialogPresenter : IDataEditDialogPresenter
	{
		private readonly IHelpExecuter _helpExecuter;
		private readonly IDialogPresenter _dialogPresenter;
		private readonly IEditingDialogFactory _editingDialogFactory;
		/// <summary>
		/// False unless the constructor is given true; copied onto each dialog this presenter
		/// creates.
		/// </summary>
		private readonly bool _isOkDefaultButton;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataEditDialogPresenter"/> class.
		/// </summary>
		/// <param name="helpExecuter">Object that execute help.</param>
		/// <param name="dialogPresenter">Presents a dialog.</param>
		/// <param name="editingDialogFactory">Factory that produces instances of editing dialogs.</param>
		/// <param name="isOkDefaultButton">Indicates whether to use "OK" ("Save") button as a default one in
		/// <see cref="EditingDialog"/>. By default is <c>false</c>.</param>
		public DataEditDialogPresenter(IHelpExecuter helpExecuter, IDialogPresenter dialogPresenter, IEditingDialogFactory editingDialogFactory, bool isOkDefaultButton = false)
		{
			_helpExecuter = helpExecuter;
			_dialogPresenter = dialogPresenter;
			_editingDialogFactory = editingDialogFactory;
			_isOkDefaultButton = isOkDefaultButton;
		}

		/// <summary>
		/// Presents a dialog, initializes it with views by <see cref="IViewFactory.CreateView"/>, requests object values.
		/// </summary>
		/// <typeparam name="TViewModel">Type of the object to ask.</typeparam>
		/// <param name="editDialogCaption">Caption for the editing dialog.</param>
		/// <param name="viewModel">The view model to use.</param>
		/// <param name="view">The view to use.</param>
		/// <param name="processChanges">Action called back when dialog is closed and input data should be used.</param>
		/// <param name="editStartedQueue">The queue which must be used to enqueue <see cref="EditingViewModel{T}"/> object for test purposes.</param>
		public void EditData<TViewModel>( string editDialogCaption, TViewModel viewModel,FrameworkElement view, Action<TViewModel> processChanges, IBlockingQueue<EditingViewModel<TViewModel>> editStartedQueue)
			where TViewModel : IValidable
		{
			// Set before the dialog is built, so the view's bindings already target the view model
			// when it appears.
			view.DataContext = viewModel;

			using( EditingDialog dialog = _editingDialogFactory.CreateEditingDialog( editDialogCaption, view, _helpExecuter ) )
			{
				dialog.IsOkButtonDefault = _isOkDefaultButton;
				// Evaluated on demand; reading ValidationInformation and updating the message on
				// each call keeps the shown error matching the current input.
				dialog.OkCommandCanExecute = () => ValidateViewModel( viewModel, dialog );

				// Created per call, so its DoOnce guard is tied to this dialog alone; Activated
				// can fire again each time the dialog becomes active.
				var onceDoer = new OnceDoer();
				dialog.Activated +=
					( _, __ ) =>
					onceDoer.DoOnce( () => editStartedQueue.Enqueue( new EditingViewModel<TViewModel>( viewModel, dialog.ViewModel ) ) );

				if( _dialogPresenter.ShowDialog( dialog ) == DialogResult.OK )
				{
					// The same view model instance is passed back, holding whatever values the
					// bound view left in it.
					processChanges( viewModel );
				}
			}
		}

		private static bool ValidateViewModel<TViewModel>(TViewModel viewModel, EditingDialog dialog) where TViewModel : IValidable
		{
			ValidationResult validationResult = viewModel.ValidationInformation;

			dialog.SetValidationErrorMessage(validationResult.FirstError);

			return validationResult.IsValid;
		}
	}
}
