/*
 * Declares a help executer that exposes a WPF command for keyboard handling.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System.Windows.Input;

	public interface IHelpExecuter
	{
		ICommand KeyboardHandleCommand { get; }
	}
}
