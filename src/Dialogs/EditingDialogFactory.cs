/*
 * Creates a new EditingDialog from a caption, a settings view and a help executer on every call;
 * the caller owns the dialog and disposes it, as DataEditDialogPresenter does with a using block.
 */
using System.Windows;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Factory that produces instances of <see cref="EditingDialog"/>.
	/// </summary>
	public sealed class EditingDialogFactory : IEditingDialogFactory
	{
		/// <see cref="IEditingDialogFactory.CreateEditingDialog(string, FrameworkElement, IHelpExecuter)"/>
		public EditingDialog CreateEditingDialog(string caption, FrameworkElement settingsView, IHelpExecuter helpExecuter)
		{
			return new EditingDialog(caption, settingsView, helpExecuter);
		}
	}
}
