namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Enterprise.Common;

	/// <summary>
	/// A list of check boxes, one for each identifier; an item is checked while the collection of checked
	/// identifiers holds its identifier, and checking or unchecking it adds or removes the identifier there.
	/// </summary>
	public sealed class CheckableItemsListViewModel<TId> : ICheckableItemsListViewModel
	{
		public CheckableItemsListViewModel(IEnumerable<CaptionIdPair<TId>> items, ICollection<TId> checkedIds)
		{
			Items = new ObservableCollection<ICheckableItemViewModel>(
				items.Select(item => new CheckableItemViewModel(item, checkedIds, () => CheckChanged())));
		}

		public ObservableCollection<ICheckableItemViewModel> Items { get; private set; }

		public event Action CheckChanged = Actions.DoNothing;

		private sealed class CheckableItemViewModel : ViewModelBase, ICheckableItemViewModel
		{
			private readonly CaptionIdPair<TId> _item;
			private readonly ICollection<TId> _checkedIds;
			private readonly Action _checkChanged;

			public CheckableItemViewModel(CaptionIdPair<TId> item, ICollection<TId> checkedIds, Action checkChanged)
			{
				_item = item;
				_checkedIds = checkedIds;
				_checkChanged = checkChanged;
			}

			public string Caption
			{
				get { return _item.Caption; }
			}

			public bool IsChecked
			{
				get { return _checkedIds.Contains(_item.Id); }
				set
				{
					if (value == IsChecked)
						return;

					if (value)
						_checkedIds.Add(_item.Id);
					else
						_checkedIds.Remove(_item.Id);

					InvokePropertyChanged(() => IsChecked);
					_checkChanged();
				}
			}
		}
	}
}
