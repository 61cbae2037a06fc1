/*
 * Tests the metadata filter view models: building filters in a pane, combining them into one AND
 * expression, saving and restoring them through a serializer, and turning text, number, date,
 * enumeration and directory-object choices into predicates. Expressions are checked by evaluating
 * them against sample records with the local IsMatch evaluator, and each record's result is a Y or
 * N, so one string asserts several cases. Caller stands in for every collaborator a view model
 * needs, and its fixed clock and two-hour UTC offset keep the date cases the same on every run.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Filters
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Backup.MetadataStore.MetadataFiltering;
	using Enterprise.Common;
	using Enterprise.Common.Interop.Interfaces;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Threading;
	using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
	using Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters;
	using Microsoft.ManagementConsole;
	using Xunit;

	public sealed class FiltersTests
	{
		/// <summary>
		/// The two fields Caller offers. Name is its default, so each newly added filter starts as
		/// a text filter on Name.
		/// </summary>
		private static readonly FilterExpressionDescriptor Name = new FilterExpressionDescriptor("Name", "Name");
		private static readonly FilterExpressionDescriptor Size = new FilterExpressionDescriptor("Size", "Size");
		/// <summary>
		/// A fresh GUID on each run. The picker returns it for the selected object, and the owner
		/// predicate must match it but not Guid.Empty.
		/// </summary>
		private static readonly Guid Owner = Guid.NewGuid();

		[Fact]
		public void FiltersAddedInThePaneApplyAsOneAndExpressionAndAreRestoredAfterThePaneIsHidden()
		{
			// One Caller serves as both expression factory and serializer, so whatever it saves is
			// what a second view model later deserializes.
			var caller = new Caller();
			var filters = new FiltersViewModel(caller, caller);
			var applied = new List<MetadataFilteringExpression>();
			filters.FiltersApplied += applied.Add;
			// Showing the view creates the node's control, which loads the pane filters manager
			// against the host.
			var view = SnapInHost.ShowView(new FiltersSnapIn(), new FiltersNode(filters));

			// Three filters are added, and the third is removed later, so the applied expression
			// must hold only the first two.
			filters.AddFilterCommand.Execute(null);
			filters.AddFilterCommand.Execute(null);
			filters.AddFilterCommand.Execute(null);
			var text = (TextFilterExpressionViewModel)filters.FilterItems[0].ExpressionViewModel;
			text.Operations = TextFilterExpressionOperations.Like;
			text.Value = "report";
			// Switching the second item to Size makes the factory give it a number expression in
			// place of text.
			filters.FilterItems[1].SelectedFilter = Size;
			((NumberFilterExpressionViewModel)filters.FilterItems[1].ExpressionViewModel).ValueText = "42";
			filters.FilterItems[2].Remove.Execute(null);
			// By the time the view is hidden, FiltersApplied is expected to have fired twice, and
			// the last expression holds both remaining filters.
			SnapInHost.HideView(view);
			// Three records. The first contains "report" ignoring case and has size 42. The second
			// misses on size, and the third misses on name. A correct AND of both filters
			// therefore gives YNN.
			string Matches(MetadataFilteringExpression expression) => Match(expression, "Monthly Report", 42L) + Match(expression, "Monthly Report", 41L) + Match(expression, "Summary", 42L);

			Assert.Equal(2, applied.Count);
			Assert.Equal("YNN", Matches(applied.Last()));
			// A new view model over the same Caller rebuilds its expression from what was
			// serialized, so it must give the same YNN.
			Assert.Equal("YNN", Matches(new FiltersViewModel(caller, caller).CreateFilteringExpression()));
		}

		[Theory]
		[InlineData(DateTimeFilterOperations.Before, "YNN")]
		[InlineData(DateTimeFilterOperations.For, "NYN")]
		[InlineData(DateTimeFilterOperations.After, "NNY")]
		[InlineData(DateTimeFilterOperations.IsInPeriod, "YYN")]
		public void DateFilterComparesWithItsDayInUniversalTime(DateTimeFilterOperations operation, string expected)
		{
			var filter = new DateTimeFilterExpressionViewModel(new Caller()) { Operations = operation };
			// From is set one day before Value, so IsInPeriod spans two days. The expected strings
			// treat the middle sample day as Value's own day.
			filter.From = filter.Value.AddDays(-1);
			var expression = filter.CreateFilteringExpression();

			// The samples fall at noon on three consecutive days, one character per day. Before
			// matches only the earlier day, For only the middle one, After only the later one, and
			// the period the first two.
			Assert.Equal(expected, string.Concat(new[] { 9, 10, 11 }.Select(day => Match(expression, new DateTime(2024, 5, day, 12, 0, 0)))));
		}

		[Fact]
		public void ExpressionsBuildTheirPredicatesAndRefuseInvalidValues()
		{
			// Text that is not a number is expected to yield the constructor's message as its
			// validation error and an everything-matching expression in place of a predicate.
			var number = new NumberFilterExpressionViewModel("Not a number") { ValueText = "4x" };
			// The expected empty-text error is a bare resource key, which is what the loopback
			// provider is relied on to return.
			var text = new TextFilterExpressionViewModel(new ResourceProviderLoopback());
			var day = new EnumerationFilterExpressionViewModel(typeof(DayOfWeek), new List<object> { DayOfWeek.Sunday }).CreateFilteringExpression();
			var owner = new AdObjectFilterExpressionViewModel(new Caller());
			// SelectObject goes to Caller.PickObjects, which returns one selection carrying Owner.
			owner.SelectObject.Execute(null);
			var ownerExpression = owner.CreateFilteringExpression();

			Assert.Equal("Not a number", ((IDataErrorInfo)number)["ValueText"]);
			Assert.IsType<EverythingMatchExpression>(number.CreateFilteringExpression());
			Assert.Equal("Filter_TextIsEmpty", ((IDataErrorInfo)text)["Value"]);
			// Match passes each day as the value of every non-Size field, so this shows the
			// evaluator's verdict for Monday and then for Sunday.
			Assert.Equal("YN", Match(day, DayOfWeek.Monday) + Match(day, DayOfWeek.Sunday));
			Assert.Equal("John Smith", owner.SelectedObjectName);
			Assert.Equal("YN", Match(ownerExpression, Owner) + Match(ownerExpression, Guid.Empty));
		}

		/// <summary>
		/// Builds one record whose Size field is size and whose every other field is name, and
		/// returns Y or N so that results can be concatenated. A null size is fine for expressions
		/// that never read Size.
		/// </summary>
		private static string Match(MetadataFilteringExpression expression, object name, object size = null)
		{
			return IsMatch(expression, field => field == "Size" ? size : name) ? "Y" : "N";
		}

		// Applies an expression to a record as BinaryPredicateTypes tells: the field is brought to the value's type, text compared with case ignored.
		private static bool IsMatch(MetadataFilteringExpression expression, Func<string, object> getFieldValue)
		{
			// An AND aggregate matches only when all its parts do, so an empty one matches
			// everything. Anything that is neither an aggregate nor a binary predicate, such as
			// EverythingMatchExpression, counts as a match.
			var all = expression as AndAggregatedExpression;
			var predicate = expression as BinaryPredicate;
			if (all != null || predicate == null)
			{
				return all == null || all.Expressions.All(item => IsMatch(item, getFieldValue));
			}

			var field = getFieldValue(predicate.FieldName);
			if (predicate.PredicateType == BinaryPredicateTypes.Like)
			{
				// Like is a case-insensitive substring test on the field's text: "Monthly Report"
				// contains "report".
				return field.ToString().IndexOf(predicate.Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
			}

			// A convertible field takes the type of the predicate's value, so the long 42 compares
			// with whatever numeric type the number filter stores. A GUID is not IConvertible and
			// is compared as it is.
			field = field is IConvertible ? Convert.ChangeType(field, predicate.Value.GetType()) : field;
			int comparison = field is string ? StringComparer.OrdinalIgnoreCase.Compare(field, predicate.Value) : System.Collections.Comparer.Default.Compare(field, predicate.Value);
			// Equal needs a zero comparison and LessOrEqual a non-positive one. Every other
			// predicate type is taken as greater-than.
			return predicate.PredicateType == BinaryPredicateTypes.Equal ? comparison == 0 : predicate.PredicateType == BinaryPredicateTypes.LessOrEqual ? comparison <= 0 : comparison > 0;
		}

		private sealed class Caller : IFilterExpressionFactory, IFiltersSerializer, IAdObjectPicker, ICurrentTimeProvider
		{
			/// <summary>
			/// Starts empty, so a view model that deserializes before any save gets no filters.
			/// </summary>
			private List<FiltersSerializingItem> _saved = new List<FiltersSerializingItem>();
			public FilterExpressionDescriptor DefaultFilterDescriptor => Name;
			public FilterExpressionDescriptor[] FilterDescriptors => new[] { Name, Size };
			public void Serialize(IEnumerable<FiltersSerializingItem> filters) => _saved = filters.ToList();
			public IEnumerable<FiltersSerializingItem> Deserialize() => _saved;
			/// <summary>
			/// A fixed local clock, and a UTC conversion that subtracts two hours. For example,
			/// 15:00 local becomes 13:00 UTC on the same day, so the day compared in universal time
			/// equals the local one.
			/// </summary>
			public DateTime GetCurrentLocalTime() => new DateTime(2024, 5, 10, 15, 0, 0);
			public DateTime ConvertToUtc(DateTime localTime) => localTime.AddHours(-2);
			public IList<ObjectSelection> PickObjects(bool securityGroups, bool distributionGroups, bool multipleSelection) => new[] { new ObjectSelection(Owner, "John Smith", null) };
			public string PickComputer() => null;

			public FilterExpressionViewModelBase CreateFilterExpressionViewModel(FilterExpressionDescriptor descriptor)
			{
				// Name gets a text expression, and any other descriptor gets a number expression
				// that reports "Not a number". The field name is copied so that the predicates
				// name the right field.
				var viewModel = descriptor.Equals(Name) ? new TextFilterExpressionViewModel(new ResourceProviderLoopback()) : (FilterExpressionViewModelBase)new NumberFilterExpressionViewModel("Not a number");
				viewModel.FieldName = descriptor.FieldName;
				return viewModel;
			}
		}

		private sealed class FiltersSnapIn : SnapIn
		{
		}

		/// <summary>
		/// A scope node whose control creation loads a pane filters manager over the shared view
		/// model.
		/// </summary>
		private sealed class FiltersNode : MmcScopeNode
		{
			private readonly FiltersViewModel _filters;

			public FiltersNode(FiltersViewModel filters)
				: base(new RecordingNotifier(), new SynchronizingGuard(), true)
			{
				_filters = filters;
			}

			protected override Control CreateInnerControl(IMmcControlHost mmcControlHost)
			{
				// The returned control is empty. The test only needs the manager loaded against
				// the host.
				new PaneFiltersManager(_filters, mmcControlHost, new InlineExecuter()).Load();
				return new Control();
			}
		}
	}
}
