/*
 * Declares the view model of a navigation window: back, next and cancel commands with their button
 * texts, a help executer, a cursor, and the page view inherited from IWithPageView.
 */
namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
	using System.Windows.Input;

	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.Presenters;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;

	public interface INavigationWindowViewModel : IWithPageView
	{
		IHelpExecuter HelpExecuter { get; }

		Cursor Cursor { get; }

		IRaisableCommand BackCommand { get; }
		IRaisableCommand NextCommand { get; }
		IRaisableCommand CancelCommand { get; }

		string BackButtonText { get; }
		string NextButtonText { get; }
		string CancelButtonText { get; }
	}

	public interface IWithPageView
	{
		ISwitchableView PageView { get; }
	}
}
