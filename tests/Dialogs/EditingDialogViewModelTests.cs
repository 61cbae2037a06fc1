namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Collections.Generic;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	/// <summary>
	/// Checks that EditingDialogViewModel shows its validation banner exactly while
	/// ValidationErrorString is non-empty, and that it raises PropertyChanged for the visibility.
	/// </summary>
	public sealed class EditingDialogViewModelTests
	{
		[Fact]
		public void TheValidationBannerShowsOnlyWhileThereIsAnError()
		{
			var viewModel = new EditingDialogViewModel(null, new RelayCommand(_ => { }), new RelayCommand(_ => { }));
			var changed = new List<string>();
			viewModel.PropertyChanged += (_, args) => changed.Add(args.PropertyName);

			Assert.False(viewModel.ValidationElementVisibility);

			viewModel.ValidationErrorString = "Enter a name.";

			Assert.True(viewModel.ValidationElementVisibility);
			Assert.Contains("ValidationElementVisibility", changed);

			// An empty string counts as no error and hides the banner again.
			viewModel.ValidationErrorString = string.Empty;

			Assert.False(viewModel.ValidationElementVisibility);
		}
	}
}
