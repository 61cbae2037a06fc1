/*
 * Checks two behaviours of the view model base: registered validation rules feed both
 * IDataErrorInfo members, and a view model restored by BinaryFormatter can raise change
 * notifications both before and after anything subscribes.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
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

		[Serializable]
		private sealed class TitleViewModel : ViewModelBase
		{
			public void Retitle() => OnPropertiesChanged();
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

			// Name raises no notification, yet the errors clear, so they follow the property's
			// current value when read.
			viewModel.Name = "server";

			Assert.Equal(string.Empty, errorInfo["Name"]);
			Assert.Equal(string.Empty, errorInfo.Error);
			Assert.True(viewModel.IsValidationSucceeded);
		}

		[Fact]
		public void DeserializedViewModelRaisesChangesWithAndWithoutSubscribers()
		{
			var formatter = new BinaryFormatter();
			var stream = new MemoryStream();
			formatter.Serialize(stream, new TitleViewModel());
			stream.Position = 0;
			var viewModel = (TitleViewModel)formatter.Deserialize(stream);

			// Raised with no subscriber, it must not fail; the single handler added afterwards
			// counts only the second call.
			viewModel.Retitle();
			var raised = 0;
			viewModel.PropertyChanged += (sender, args) => raised++;
			viewModel.Retitle();

			Assert.Equal(1, raised);
		}
	}
}
