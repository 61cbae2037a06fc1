/*
 * Checks how the page navigator derives its page count from the item count and page size, enables
 * its four navigation commands, and pulls the current page back into range when either input
 * changes or an out-of-range page is set.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.Linq;
	using Enterprise.Common.Localizing;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class PageNavigatorViewModelTests
	{
		private readonly PageNavigatorViewModel _navigator = new PageNavigatorViewModel(ResourceProvider.Default);

		/// <summary>
		/// Reads whether the first, previous, next and last page commands can run, in that order,
		/// so each test compares one four-element array.
		/// </summary>
		private bool[] CanGo()
		{
			return new[] { _navigator.GoToFirstPageCommand, _navigator.GoToPreviousPageCommand, _navigator.GoToNextPageCommand, _navigator.GoToLastPageCommand }
				.Select(command => command.CanExecute(null))
				.ToArray();
		}

		[Fact]
		public void PagesFollowCountAndSizeAndCurrentPageStaysInRange()
		{
			_navigator.ItemCount = 250;

			Assert.Equal(3, _navigator.TotalPages);
			Assert.Equal(new[] { false, false, true, true }, CanGo());

			_navigator.GoToLastPageCommand.Execute(null);

			Assert.Equal(3, _navigator.CurrentPage);
			Assert.Equal(new[] { true, true, false, false }, CanGo());

			// Dropping from 250 items to 150 leaves two pages, so current page 3 is pulled back to
			// 2 and the information text follows it.
			_navigator.ItemCount = 150;

			Assert.Equal(2, _navigator.CurrentPage);
			Assert.Equal(ResourceProvider.Default.GetString_PageableViewModel_Information("2"), _navigator.Information);

			_navigator.ActualPageSize = 30;
			_navigator.GoToPreviousPageCommand.Execute(null);

			Assert.Equal(5, _navigator.TotalPages);
			Assert.Equal(1, _navigator.CurrentPage);
		}

		[Fact]
		public void PageNumbersAreCoercedAndNoNavigationWithoutItems()
		{
			Assert.Equal(new[] { false, false, false, false }, CanGo());
			_navigator.CurrentPage = 4;
			Assert.Equal(1, _navigator.CurrentPage);

			_navigator.ItemCount = 301;
			_navigator.CurrentPage = 9;
			Assert.Equal(4, _navigator.CurrentPage);
			Assert.Throws<ArgumentOutOfRangeException>(() => _navigator.ItemCount = -1);
		}
	}
}
