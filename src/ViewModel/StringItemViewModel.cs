using Enterprise.Common;


namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	/// <summary>
	/// Provides a view model for editing a string.
	/// </summary>
	[NullIsOkForMembers]
	public class StringItemViewModel : ItemViewModel<StringItem>, IRawValueHolder
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StringItemViewModel"/> class.
		/// </summary>
		public StringItemViewModel()
		{
			RegisterChildViewModelThatChangeItemData(this);
		}

		/// <summary>
		/// Gets or sets the raw value.
		/// </summary>
		public virtual string RawValue
		{
			get { return Model.Item; }
			set
			{
				Model.Item = value;
				InvokePropertyChanged(() => RawValue);
			}
		}

		public override bool CanBeAdded
		{
			get { return !StringExtensions.IsNullOrWhiteSpace(RawValue); }
		}


		/// <summary>
		/// Revalidates the data.
		/// </summary>
		public override void Revalidate()
		{
		}

		/// <summary>
		/// Commits the editing.
		/// </summary>
		/// <returns>The result of editing.</returns>
		public override bool TryCommitAdding()
		{
			Model.Item = RawValue;
			return true;
		}
	}
}
