namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	/// <summary>
	/// Provides the item to store inside the string item view model.
	/// </summary>
	public sealed class StringItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StringItem"/> class.
		/// </summary>
		public StringItem()
				: this(string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StringItem"/> class.
		/// </summary>
		/// <param name="item">The stored item.</param>
		public StringItem(string item)
		{
			Item = item;
		}

		/// <summary>
		/// Gets or sets the stored item.
		/// </summary>
		public string Item { get; set; }
	}
}
