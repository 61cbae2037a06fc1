/*
 * Base for requesters that obtain an entity by letting the user edit it in a dialog. A derived
 * class supplies the view, builds a view model from an optional proposed entity, and turns the
 * edited view model back into an entity. Request wires these into
 * IDataEditDialogPresenter.EditData, and the continuation receives the entity only if that dialog
 * ends with OK.
 */
using System;
using System.Windows;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Provide base class for dialog based entity requesters.
	/// </summary>
	/// <typeparam name="TEntity">Type of entity to request.</typeparam>
	/// <typeparam name="TViewModel">Type of view model to use.</typeparam>
	public abstract class DialogBasedRequesterBase<TEntity, TViewModel> : IEntityRequester<TEntity>
		where TViewModel : IValidable
	{
		private readonly string _dialogCaption;
		/// <summary>
		/// Receives an EditingViewModel when the dialog first activates; the short constructor
		/// passes an EmptyQueue here, so callers need no consumer of their own.
		/// </summary>
		private readonly IBlockingQueue<EditingViewModel<TViewModel>> _editsQueue;
		private readonly IDataEditDialogPresenter _dataEditDialogPresenter;

		/// <summary>
		/// Initializes a new instance of the <see cref="DialogBasedRequesterBase{TEntity,TViewModel}"/> class.
		/// </summary>
		/// <param name="dialogCaption">The dialog caption.</param>
		/// <param name="dataEditDialogPresenter">Data edit dialog presenter.</param>
		protected DialogBasedRequesterBase( string dialogCaption, IDataEditDialogPresenter dataEditDialogPresenter ) :
			this( dialogCaption, new EmptyQueue<EditingViewModel<TViewModel>>(), dataEditDialogPresenter )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DialogBasedRequesterBase{TEntity,TViewModel}"/> class.
		/// </summary>
		/// <param name="dialogCaption">The dialog caption.</param>
		/// <param name="editsQueue"><see cref="EditingViewModel{T}"/>'s queue to notify it that dialog is ready for test method and must be used for tests only.</param>
		/// <param name="dataEditDialogPresenter">Data edit dialog presenter.</param>
		/// <inheritdoc cref="DialogBasedRequesterBase{TEntity,TViewModel}"/>
		protected DialogBasedRequesterBase( string dialogCaption, IBlockingQueue<EditingViewModel<TViewModel>> editsQueue,
			IDataEditDialogPresenter dataEditDialogPresenter )
		{
			_dialogCaption = dialogCaption;
			_editsQueue = editsQueue;
			_dataEditDialogPresenter = dataEditDialogPresenter;
		}

		/// <summary>
		/// Requests the specified entity.
		/// </summary>
		/// <param name="entityProvidedContinuation">Action performed to continue execution.</param>
		/// <param name="proposedEntityObject">Object to be proposed for editing.</param>
		public void Request( Action<TEntity> entityProvidedContinuation, [NullIsOk] TEntity proposedEntityObject = default( TEntity ) )
		{
			FrameworkElement view = CreateView();
			// With no proposed entity, the default of TEntity is passed (null for reference
			// types), and CreateViewModel has to accept it.
			TViewModel viewModel = CreateViewModel( proposedEntityObject );

			view.DataContext = viewModel;

			// EditData sets the DataContext of the view it receives, ties OK to validation, and
			// calls the callback only after OK.
			_dataEditDialogPresenter.EditData(_dialogCaption, viewModel, CreateView(),
				EditCallback(entityProvidedContinuation, viewModel), _editsQueue);
		}

		/// <summary>
		/// Creates the view.
		/// </summary>
		/// <returns>The view.</returns>
		protected abstract FrameworkElement CreateView();

		/// <summary>
		/// Creates the and initializes view model.
		/// </summary>
		/// <param name="proposedEntityObject">The proposed entity object.</param>
		/// <returns>Created view model.</returns>
		protected abstract TViewModel CreateViewModel( [NullIsOk] TEntity proposedEntityObject = default( TEntity ) );

		/// <summary>
		/// Gets the result of the edit.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <returns>Result of the edit.</returns>
		protected abstract TEntity GetSuccessResult( TViewModel viewModel );

		/// <summary>
		/// The callback ignores the view model EditData passes back and reads the captured one
		/// instead; both are the same instance, so GetSuccessResult sees the edited values.
		/// </summary>
		private Action<TViewModel> EditCallback( Action<TEntity> entityProvidedContinuation, TViewModel viewModel )
		{
			return ( _ ) => entityProvidedContinuation( GetSuccessResult( viewModel ) );
		}
	}
}
