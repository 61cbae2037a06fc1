namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A tree node whose check state depends on its children: checked when all of them are checked, unchecked
	/// when none is, and undetermined (<c>null</c>) otherwise. Checking or unchecking the node does the same to
	/// all of its children. A node without children keeps its own state.
	/// </summary>
	public sealed class DependentCheckTreeNodeViewModel : TreeNodeViewModel<DependentCheckTreeNodeViewModel, bool?>
	{
		private bool _isChecked;

		public DependentCheckTreeNodeViewModel(string text, IEnumerable<DependentCheckTreeNodeViewModel> nodes)
			: base(text, nodes)
		{
		}

		public override bool? IsChecked
		{
			get
			{
				if (!Nodes.Any())
					return _isChecked;

				if (Nodes.All(node => node.IsChecked == true))
					return true;

				if (Nodes.All(node => node.IsChecked == false))
					return false;

				return null;
			}
			set
			{
				if (value == null || value == IsChecked)
					return;

				if (Nodes.Any())
				{
					foreach (DependentCheckTreeNodeViewModel node in Nodes)
					{
						node.IsChecked = value;
					}
				}
				else
				{
					_isChecked = value.Value;
					InvokeIsCheckedChanged();
				}

				InvokeThisNodeIsCheckedChanged();
			}
		}
	}
}
