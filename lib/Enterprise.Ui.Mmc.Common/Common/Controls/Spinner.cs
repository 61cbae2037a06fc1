namespace Enterprise.Ui.Mmc.Common.Controls
{
	using System.Windows.Controls;

	/// <summary>
	/// Busy indicator shown while a pane waits for its content.
	/// </summary>
	public class Spinner : ProgressBar
	{
		public Spinner()
		{
			IsIndeterminate = true;
			Width = 100;
			Height = 12;
		}
	}
}
