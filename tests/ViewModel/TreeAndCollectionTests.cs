/*
 * Checks the check tree view models and the shape-shifting collection. Check state links parents
 * and children: a parent reads null when its children differ, setting a parent pushes the value
 * down, and in format trees each check adds or removes format ids in a shared list. The collection
 * replaces its content by reshaping the items it already holds.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System.Collections.Generic;
	using System.Linq;
	using Enterprise.Configuration.FormatRecognizer;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class TreeAndCollectionTests
	{
		/// <summary>A node of the caller's format hierarchy.</summary>
		private sealed class FormatNode : IRecognizedFormatsHierarchyNode
		{
			public FormatNode(ulong id, string caption, ulong[] formatIds, params FormatNode[] children)
			{
				Id = id;
				Caption = caption;
				FormatIds = formatIds;
				Children = children;
			}

			public ulong Id { get; }

			public string Caption { get; }

			public IEnumerable<IRecognizedFormatsHierarchyNode> Children { get; }

			public IEnumerable<ulong> FormatIds { get; }
		}

		public sealed class Shape : IShapeShifter<Shape>
		{
			public string Name { get; set; }

			/// <summary>
			/// Copying the name is what lets the collection reuse an existing instance for a new
			/// item.
			/// </summary>
			public void TakeShape(Shape source) => Name = source.Name;
		}

		private static DependentCheckTreeNodeViewModel Node(string text, params DependentCheckTreeNodeViewModel[] nodes) =>
			new DependentCheckTreeNodeViewModel(text, nodes);

		private static Shape[] Shapes(params string[] names) => names.Select(name => new Shape { Name = name }).ToArray();

		[Fact]
		public void FormatTreeChecksFollowCheckedFormatIds()
		{
			var checkedIds = new List<ulong> { 10 };
			int idChanges = 0;
			var documents = new FormatNode(1, "Documents", new ulong[] { 10, 20 },
				new FormatNode(10, "Word", new ulong[] { 10 }), new FormatNode(20, "Pdf", new ulong[] { 20 }));

			var root = new[] { documents }.ToDependentCheckTreeNodeViewModels(checkedIds, () => idChanges++).Single();

			Assert.Null(root.IsChecked);
			// The checked list holds only Word's id 10, so Word is checked, Pdf is not and the
			// parent is null.
			Assert.Equal(new bool?[] { true, false }, root.Nodes.Select(node => node.IsChecked));

			root.IsChecked = true;
			// Checking the parent adds Pdf's id 20; the ids are sorted so the order of addition
			// does not matter.
			Assert.Equal(new ulong[] { 10, 20 }, checkedIds.OrderBy(id => id));

			root.Nodes[0].IsChecked = false;
			Assert.Equal(new ulong[] { 20 }, checkedIds);
			Assert.Null(root.IsChecked);
			// Each of the two check actions changed one id, and the callback ran twice.
			Assert.Equal(2, idChanges);
		}

		[Fact]
		public void ChecksAndSelectionBubbleUpAndExpandingReachesAllNodes()
		{
			var leaf = Node("leaf");
			var branch = Node("branch", leaf, Node("other"));
			var root = Node("root", branch);
			int checkChanges = 0, selectionChanges = 0;
			root.IsCheckedChanged += () => checkChanges++;
			root.IsSelectedChanged += () => selectionChanges++;

			leaf.IsChecked = true;
			leaf.IsSelected = true;
			Assert.Same(leaf, root.SelectedNode);
			Assert.Null(root.IsChecked);
			Assert.Equal(1, checkChanges);
			Assert.Equal(1, selectionChanges);

			root.IsChecked = false;
			Assert.False(leaf.IsChecked);

			root.ExpandAll();
			// Collapsing the branch affects only its own subtree, so the root stays expanded.
			branch.CollapseAll();
			Assert.True(root.IsExpanded);
			Assert.False(leaf.IsExpanded);

			branch.Nodes.Remove(leaf);
			// The leaf no longer sits under the branch, yet deselecting it still clears the root's
			// selected node and raises its change.
			leaf.IsSelected = false;
			Assert.Null(root.SelectedNode);
			Assert.Equal(2, selectionChanges);
		}

		[Fact]
		public void ReplacedCollectionKeepsItsFirstItems()
		{
			var shapes = new ShapeShiftedObservableCollection<Shape>();
			shapes.ReplaceContentWith(Shapes("a", "b", "c"));
			var first = shapes[0];
			int itemsChanges = 0;
			shapes.ItemsChanged += () => itemsChanges++;

			shapes.ReplaceContentWith(Shapes("x", "y"));
			Assert.Equal(new[] { "x", "y" }, shapes.Select(shape => shape.Name));
			// Replacing three items with two keeps the first instance and gives it the new name;
			// growing back to three still keeps it, and each replacement raises ItemsChanged once.
			Assert.Same(first, shapes[0]);

			shapes.ReplaceContentWith(Shapes("p", "q", "r"));
			Assert.Equal(new[] { "p", "q", "r" }, shapes.Select(shape => shape.Name));
			Assert.Same(first, shapes[0]);
			Assert.Equal(2, itemsChanges);
		}
	}
}
