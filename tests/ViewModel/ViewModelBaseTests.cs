namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System.ComponentModel;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class ViewModelBaseTests
	{
		private sealed class NameViewModel : ViewModelBase
		{
			public NameViewModel()
			{
				AddValidatedProperty(() => Name, () => !string.IsNullOrEmpty(Name), "Name is required");
			}

			public string Name { get; set; }
		}

		[Fact]
		public void InvalidValueShowsInEveryErrorMemberAndValidOneClearsThem()
		{
			var viewModel = new NameViewModel();
			IDataErrorInfo errorInfo = viewModel;

			Assert.Equal("Name is required", errorInfo["Name"]);
			Assert.Equal("Name is required", errorInfo.Error);
			Assert.False(viewModel.IsValidationSucceeded);
			Assert.Equal(string.Empty, errorInfo["Other"]);

			viewModel.Name = "server";

			Assert.Equal(string.Empty, errorInfo["Name"]);
			Assert.Equal(string.Empty, errorInfo.Error);
			Assert.True(viewModel.IsValidationSucceeded);
		}
	}
}
