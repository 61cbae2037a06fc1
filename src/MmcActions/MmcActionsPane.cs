/*
 * Keeps an MMC ActionsPaneItemCollection (View) in step with an observable list of items
 * (ViewModel), showing only the items whose Visible is true, in list order. Adds, removals and
 * resets of the list, plus each item's VisibilityChanged, become inserts and removals in the view.
 * Their positions are computed by counting the visible items in front. Setting either property
 * rebuilds the view from scratch; while View is null, list changes are ignored and picked up later
 * by that rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Enterprise.Common;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
	/// <summary>
	/// Wrapper for the <see cref="ActionsPane"/>.
	/// </summary>
	public sealed class MmcActionsPane
	{
		private ObservableCollection<MmcActionsPaneItem> _viewModel = new ObservableCollection<MmcActionsPaneItem>();
		private ActionsPaneItemCollection _view;

		/// <summary>
		/// Initializes a new instance of the <see cref="MmcActionsPane"/> class.
		/// </summary>
		public MmcActionsPane()
		{
			SubscribeToViewModel();
		}

		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		public ObservableCollection<MmcActionsPaneItem> ViewModel
		{
			[NullIsOk]
			get { return _viewModel; }

			[NullIsOk]
			set
			{
				// Detach from the old list before replacing it, so its changes no longer reach the
				// view.
				UnsubscribeFromViewModel();
				_viewModel = value;
				SubscribeToViewModel();

				OnBindingChange();
			}
		}

		/// <summary>
		/// Gets or sets the view.
		/// </summary>
		public ActionsPaneItemCollection View
		{
			[NullIsOk]
			get { return _view; }

			[NullIsOk]
			set
			{
				_view = value;
				OnBindingChange();
			}
		}

		private void UnsubscribeFromViewModel()
		{
			if (_viewModel == null)
			{
				return;
			}

			_viewModel.CollectionChanged -= OnViewModelCollectionChanged;
			foreach (var item in _viewModel)
			{
				item.VisibilityChanged -= OnItemVisibilityChanged;
			}
		}

		private void SubscribeToViewModel()
		{
			if (_viewModel == null)
			{
				return;
			}
			_viewModel.CollectionChanged += OnViewModelCollectionChanged;
		}

		private void OnViewModelCollectionChanged( object sender, NotifyCollectionChangedEventArgs eventArgs)
		{
			// если View нет, то при добавлении привязке не к чему
			if (View == null)
			{
				return;
			}

			switch (eventArgs.Action)
			{
				case NotifyCollectionChangedAction.Add:
					OnItemsAdded(eventArgs.NewItems.Cast<MmcActionsPaneItem>());
					break;
				case NotifyCollectionChangedAction.Remove:
					// OldStartingIndex is where the removed items sat in the list; since they are
					// already gone, the visible items before that index give their position in the
					// view, e.g. list [A, B, C] all visible, B removed at 1: Take(1) is A, so the
					// view removes index 1.
					OnItemsRemoved(eventArgs.OldItems.Cast<MmcActionsPaneItem>(), eventArgs.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					OnBindingChange();
					break;
				// Replace and Move are not handled and throw InvalidEnumValueException.
				default:
					throw new InvalidEnumValueException(eventArgs.Action);
			}
		}

		private void OnItemsRemoved(IEnumerable<MmcActionsPaneItem> items, int index)
		{
			foreach (var item in items)
			{
				item.VisibilityChanged -= OnItemVisibilityChanged;
				// удаляем только в том случае, если он действительно уже был добавлен
				if(View != null && item.Visible )
				{
					RemoveVisibleItemFromView( index );
				}
			}
		}

		private void OnItemsAdded(IEnumerable<MmcActionsPaneItem> items)
		{
			foreach (var item in items)
			{
				// An item bound again (a new view, a reset, its list shown again) stays subscribed once.
				item.VisibilityChanged -= OnItemVisibilityChanged;
				item.VisibilityChanged += OnItemVisibilityChanged;
				InsertItemToView(item);
			}
		}

		private void OnBindingChange()
		{
			if (View == null)
			{
				return;
			}

			// The view is emptied even when ViewModel is null, so a null list leaves an empty
			// pane; otherwise every visible item is re-added in list order.
			View.Clear();

			if (ViewModel == null)
			{
				return;
			}

			OnItemsAdded(ViewModel);
		}

		/// <summary>
		/// Counts the visible items before baseIndex in the list, which is the item's position in
		/// the view. Example: list [A visible, B hidden, C visible], baseIndex 2: Take(2) gives A
		/// and B, one is visible, so C goes to view index 1.
		/// </summary>
		private int GetVisibilityIndex(int baseIndex)
		{
			if (baseIndex == 0)
			{
				return 0;
			}

			// ViewModel очевидно не может быть null, так как вызывающий код обращается к элементам по индексу из ViewModel
			// { ReSharper disable once AssignNullToNotNullAttribute
			return ViewModel.
				Take( baseIndex ).
				Aggregate( 0, ( sum, item ) => sum + ( item.Visible ? 1 : 0 ) );
			// } ReSharper restore AssignNullToNotNullAttribute
		}

		/// <summary>
		/// Inserts the item to view. If item visibility is false, nothing occurs.
		/// </summary>
		/// <param name="item">The item to insert.</param>
		/// <exception cref="InvalidOperationException">Applies if item with such index already exists in view.</exception>
		private void InsertItemToView(MmcActionsPaneItem item)
		{
			if(!item.Visible)
			{
				return;
			}

			// Hidden items are never in the view, so the item's list index is turned into a view
			// index by counting only the visible items before it.
			View.Insert(
				GetVisibilityIndex(
					ViewModel.IndexOf( item )),
				item.ToActionPaneItem() );
		}

		private void OnItemVisibilityChanged(object sender, EventArgs e)
		{
			var item = (MmcActionsPaneItem) sender;

			// An item cleared from the list by a reset is still subscribed; with no view, the next
			// binding change shows the item as it is then.
			if (View == null || !ViewModel.Contains(item))
			{
				return;
			}

			// The Visible setter stores the new value before raising the event, so the item itself
			// is never counted when its view index is computed.
			if(item.Visible)
			{
				InsertItemToView(item);
				return;
			}

			RemoveVisibleItemFromView(item);
		}

		private void RemoveVisibleItemFromView(int viewModelIndex)
		{
			View.RemoveAt( GetVisibilityIndex( viewModelIndex ) );
		}

		private void RemoveVisibleItemFromView(MmcActionsPaneItem item)
		{
			RemoveVisibleItemFromView( ViewModel.IndexOf( item ) );
		}
	}
}
