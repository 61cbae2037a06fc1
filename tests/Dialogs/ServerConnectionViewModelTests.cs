namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Collections.Generic;
	using Enterprise.Common.Interop.Interfaces;
	using Enterprise.Common.Localizing;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	/// <summary>
	/// Tests ServerConnectionViewModel with a picker that returns a fixed host name. The resource
	/// provider gives back message keys, which is why the expected error text is a key.
	/// </summary>
	public sealed class ServerConnectionViewModelTests
	{
		private sealed class ComputerPicker : IAdObjectPicker
		{
			public IList<ObjectSelection> PickObjects(bool allowSecurityGroups, bool allowDistributionGroups, bool allowMultipleSelection) => null;

			public string PickComputer() => "server01.example.com";
		}

		[Fact]
		public void AnotherComputerNeedsAWellFormedHostNameThatCanBePicked()
		{
			var viewModel = new ServerConnectionViewModel(new ComputerPicker(), new ResourceProviderLoopback());

			// The local machine is chosen initially: the input is valid and picking a server is
			// disabled.
			Assert.True(viewModel.ValidationInformation.IsValid);
			Assert.False(viewModel.PickServerCommand.CanExecute(null));

			viewModel.IsLocalhost = false;
			// The space makes the host name malformed.
			viewModel.HostName = "bad name";

			Assert.False(viewModel.ValidationInformation.IsValid);
			Assert.Equal("RootPane_InvalidHostName", viewModel.ValidationInformation.FirstError);

			// Picking replaces the bad name with the picked one, and that clears the error.
			viewModel.PickServerCommand.Execute(null);

			Assert.Equal("server01.example.com", viewModel.HostName);
			Assert.True(viewModel.ValidationInformation.IsValid);
		}
	}
}
