/*
 * Keeps a model's entity list editable from the UI: four commands add a new item, remove the
 * selected one, and import or export the list as an XML file of Item elements under a List root.
 * Additions go through AddItemsRemovingDuplicates and removal through RemoveSelectedItem, and both
 * raise the Items change; a new model clears the selection and re-evaluates every command.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Input;
	using System.Xml.Linq;
	using Enterprise.Common;
	using Enterprise.Configuration.Subsets;
	using AsyncOperations;
	using Commands;
	using ViewModel;

	/// <summary>
	/// A list of items that can be added, removed, imported from a file and exported to a file. Items that equal
	/// (by the given comparer) an item already in the list are not added again.
	/// </summary>
	/// <typeparam name="TItem">Type of the list's items.</typeparam>
	public abstract class EditableListViewModel<TItem> : ModelBasedViewModel<IEntityListSettings<TItem>>
		where TItem : class
	{
		private const string ListElementName = "List";
		private const string ItemElementName = "Item";

		private readonly Func<TItem, TItem, bool> _comparer;
		private readonly CommandSkeleton _addCommand;
		private readonly CommandSkeleton _removeCommand;
		private readonly CommandSkeleton _importCommand;
		private readonly CommandSkeleton _exportCommand;
		private TItem _selectedItem;

		protected EditableListViewModel(EditableListViewModelParameters parameters, Func<TItem, TItem, bool> comparer)
		{
			Parameters = parameters;
			_comparer = comparer;

			// Adding goes through the same duplicate filter as import, so a new item equal to one
			// already listed is dropped without notice.
			_addCommand = new CommandSkeleton(() => AddItemsRemovingDuplicates(new[] { CreateItemModel() }), () => IsModelSet);
			_removeCommand = new CommandSkeleton(RemoveSelectedItem, () => IsModelSet && SelectedItem != null);
			// The path requester calls Import back with the chosen path; an empty path suggestion
			// and filter are passed.
			_importCommand = new CommandSkeleton(() => Parameters.ImportingFilePathProvider.RequestFilePath(string.Empty, string.Empty, Import), () => IsModelSet);
			_exportCommand = new CommandSkeleton(() => Parameters.ExportingFilePathProvider.RequestFilePath(string.Empty, string.Empty, Export), () => IsModelSet);
		}

		public IEnumerable<TItem> Items
		{
			// Returns a copy, so later changes to the model list do not show through an array
			// already read; without a model the list is empty.
			get { return IsModelSet ? Model.List.ToArray() : new TItem[0]; }
		}

		[NullIsOk]
		public TItem SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				// Reference comparison: setting the same item again raises no events.
				if (_selectedItem == value)
					return;

				_selectedItem = value;
				InvokePropertyChanged(() => SelectedItem);
				// Remove needs a selection, so its availability is re-evaluated on each change.
				_removeCommand.RaiseCanExecuteChanged();
			}
		}

		public ICommand AddCommand
		{
			get { return _addCommand; }
		}

		public ICommand RemoveCommand
		{
			get { return _removeCommand; }
		}

		public ICommand ImportCommand
		{
			get { return _importCommand; }
		}

		public ICommand ExportCommand
		{
			get { return _exportCommand; }
		}

		protected EditableListViewModelParameters Parameters { get; private set; }

		protected abstract TItem CreateItemModel();

		protected abstract TItem DeserializeModelItem(string source);

		protected abstract string SerializeModelItem(TItem modelItem);

		/// <summary>
		/// Puts the new items into the list of the model.
		/// </summary>
		protected virtual void ImportItemsListAction(IEnumerable<TItem> newItems)
		{
			MergeListWithUniqueItems(Model.List, newItems);
		}

		/// <summary>
		/// Adds to the list each new item that equals none of the items already there.
		/// </summary>
		protected void MergeListWithUniqueItems(ICollection<TItem> list, IEnumerable<TItem> newItems)
		{
			foreach (TItem newItem in newItems)
			{
				// Each new item is checked against the list as it grows, so duplicates inside
				// newItems are kept out too: importing A, A2, B into an empty list, where A equals
				// A2, adds only A and B.
				if (!list.Any(item => _comparer(item, newItem)))
				{
					list.Add(newItem);
				}
			}
		}

		protected void AddItemsRemovingDuplicates(IEnumerable<TItem> newItems)
		{
			ImportItemsListAction(newItems);
			OnItemsChanged();
		}

		protected override void OnModelChanged()
		{
			base.OnModelChanged();
			// Clearing the selection drops any item of the previous model and, through the setter,
			// re-evaluates Remove.
			SelectedItem = null;
			_addCommand.RaiseCanExecuteChanged();
			_removeCommand.RaiseCanExecuteChanged();
			_importCommand.RaiseCanExecuteChanged();
			_exportCommand.RaiseCanExecuteChanged();
		}

		private void RemoveSelectedItem()
		{
			Model.List.Remove(SelectedItem);
			// Clearing SelectedItem after removal also disables Remove through the setter.
			SelectedItem = null;
			OnItemsChanged();
		}

		private void Import(string filePath)
		{
			// The file is loaded and parsed inside the operation delegate; the returned
			// continuation does the adding, so the model list is touched only there.
			Parameters.OperationPerformer.Execute(
				new AsyncOperation(
					Parameters.UseListDescription,
					_ =>
						{
							// Only direct Item children of the root are read and their text is
							// handed to DeserializeModelItem, matching the layout Export writes.
							TItem[] importedItems = XDocument.Load(filePath).Root
								.Elements(ItemElementName)
								.Select(element => DeserializeModelItem(element.Value))
								.ToArray();
							return () => AddItemsRemovingDuplicates(importedItems);
						}));
		}

		private void Export(string filePath)
		{
			// Items are serialized before the operation starts, so the delegate saves the list as
			// it stood when Export was called and never reads the model.
			string[] serializedItems = Model.List.Select(SerializeModelItem).ToArray();
			Parameters.OperationPerformer.Execute(
				new AsyncOperation(
					Parameters.UseListDescription,
					_ =>
						{
							new XDocument(new XElement(ListElementName, serializedItems.Select(item => new XElement(ItemElementName, item))))
								.Save(filePath);
							// Saving needs no follow-up, so the continuation does nothing.
							return Actions.DoNothing;
						}));
		}

		private void OnItemsChanged()
		{
			InvokePropertyChanged(() => Items);
		}
	}
}
