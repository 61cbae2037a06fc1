namespace Enterprise.Ui.Mmc.InputServices
{
	/// <summary>
	/// The button of a confirmation that is the default one.
	/// </summary>
	public enum ConfirmationDefaultMessageBoxButton
	{
		Ok,
		Cancel
	}
}
