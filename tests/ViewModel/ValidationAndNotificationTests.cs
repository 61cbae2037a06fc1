/*
 * Checks the identifiable view model base with a rollbacking field and two validated properties,
 * and the formatting of a next start time. Validation is registered in the constructor in two
 * forms: a predicate with a message, or a function returning either ValidationSucceeded or the
 * message.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using Enterprise.Common;
	using Enterprise.Configuration.Subsets;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class ValidationAndNotificationTests
	{
		public sealed class Server : IIdentifiable
		{
			public string Id { get; set; }

			public string Name { get; set; }

			public int Port { get; set; }
		}

		private sealed class ServerViewModel : IdentifiableViewModelItem<Server>
		{
			public ServerViewModel()
			{
				NameField = new RollbackingViewModelField<string>(() => Model.Name, value => Model.Name = value, this, "Name");
				AddValidatedProperty(() => Name, () => !string.IsNullOrEmpty(Name), "Name is required");
				AddValidatedProperty(() => Port, () => Port > 0 ? ValidationSucceeded : "Port must be positive");
			}

			public RollbackingViewModelField<string> NameField { get; }

			public string Name
			{
				get { return NameField.Value; }
				set { NameField.Value = value; }
			}

			public int Port => Model.Port;
		}

		private sealed class NextStartTime : NextStartTimeModelBase
		{
			public NextStartTime(DateTime time)
				: base(time, CultureInfo.InvariantCulture)
			{
			}
		}

		/// <summary>
		/// Returns a list that grows as PropertyChanged fires; the subset tests use it too.
		/// </summary>
		internal static List<string> RecordChanges(INotifyPropertyChanged viewModel)
		{
			var names = new List<string>();
			viewModel.PropertyChanged += (sender, args) => names.Add(args.PropertyName);
			return names;
		}

		[Fact]
		public void ModelChangeRevalidatesEveryPropertyAndFieldRollsBackToFirstSavedValue()
		{
			var viewModel = new ServerViewModel();
			var changes = RecordChanges(viewModel);

			viewModel.Model = new Server { Id = "s1", Name = "alpha", Port = 0 };

			// Assigning the model raises a single change with a null name, and only the port rule
			// fails since alpha is a valid name.
			Assert.Equal(new string[] { null }, changes);
			Assert.Equal("s1", viewModel.Id);
			Assert.Equal("Port must be positive", viewModel.ValidationInformation.FirstError);

			viewModel.NameField.RollbackValue();
			viewModel.NameField.SaveValue();
			viewModel.Name = "beta";
			// Saving beta does not replace the value saved while the name was alpha, as the later
			// rollback shows.
			viewModel.NameField.SaveValue();
			viewModel.Name = string.Empty;

			Assert.Equal(new[] { null, "Name", "Name" }, changes);
			// Errors join with a newline in the order the rules were registered.
			Assert.Equal("Name is required" + Environment.NewLine + "Port must be positive", viewModel.ValidationInformation.ErrorText);

			viewModel.NameField.RollbackValue();
			Assert.Equal("alpha", viewModel.Model.Name);
			viewModel.Name = "delta";
			// A second rollback with no save between leaves delta in place and raises nothing:
			// null, beta, empty, alpha and delta make five changes.
			viewModel.NameField.RollbackValue();

			Assert.Equal("delta", viewModel.Model.Name);
			Assert.Equal(5, changes.Count);
		}

		[Fact]
		public void NextStartTimeIsFormattedLocalAndNeverIsBlank()
		{
			var local = new DateTime(2024, 3, 5, 14, 30, 0, DateTimeKind.Local);

			Assert.Equal("03/05/2024 14:30", new NextStartTime(local).FormattedTime);
			Assert.Equal(string.Empty, new NextStartTime(DateTimeExtensions.Never).FormattedTime);
			// Only local times are accepted; a UTC value breaks the base class contract, while
			// Never formats as an empty string.
			Assert.Throws<ContractViolationException>(() => new NextStartTime(local.ToUniversalTime()));
		}
	}
}
