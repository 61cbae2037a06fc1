namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	/// <summary>
	/// An identifier with the caption that is shown for it.
	/// </summary>
	public sealed class CaptionIdPair<TId>
	{
		public CaptionIdPair(string caption, TId id)
		{
			Caption = caption;
			Id = id;
		}

		public string Caption { get; private set; }

		public TId Id { get; private set; }
	}
}
