/*
 * A command whose owner can raise CanExecuteChanged on demand.
 */
using System.Windows.Input;

namespace Enterprise.Ui.Mmc.Presentation.Commands
{
    public interface IRaisableCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
