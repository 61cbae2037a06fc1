namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.ComponentModel;
	using Enterprise.Common;

	/// <summary>
	/// Base of the view model of an item that can be added to a collection. <see cref="DataChanged"/> is raised
	/// whenever a registered child view model changes a property.
	/// </summary>
	/// <typeparam name="T">Type of the item.</typeparam>
	public abstract class ItemViewModel<T> : ModelBasedViewModel<T>, IAddableItemViewModel<T>
		where T : class
	{
		public event Action DataChanged = Actions.DoNothing;

		public abstract bool CanBeAdded { get; }

		public abstract bool TryCommitAdding();

		public abstract void Revalidate();

		protected void RegisterChildViewModelThatChangeItemData(INotifyPropertyChanged childViewModel)
		{
			childViewModel.PropertyChanged += (sender, args) => DataChanged();
		}
	}
}
