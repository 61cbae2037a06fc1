namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Windows.Input;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Xunit;

	/// <summary>
	/// Checks that the close button runs the view model's cancel command exactly once, and that the
	/// window stays open when that command does not close it.
	/// </summary>
	public sealed class CancelableDialogCloserTests
	{
		private sealed class CancelableViewModel : ICancelableViewModel
		{
			public int CancelCount;

			/// <summary>
			/// Each read returns a new skeleton whose action only counts, so cancelling never
			/// closes the window.
			/// </summary>
			public ICommand CancelCommand => new CommandSkeleton(() => CancelCount++);
		}

		[Fact]
		public void TheCloseButtonIsRejectedWhenTheCancelCommandKeepsTheWindowOpen()
		{
			var viewModel = new CancelableViewModel();
			var window = new ClosingWindow { ViewModel = viewModel };

			window.Close();

			Assert.False(window.IsClosed);
			Assert.Equal(1, viewModel.CancelCount);
		}
	}
}
