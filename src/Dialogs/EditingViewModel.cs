/*
 * Pairs the object being edited with the dialog's view model, both fixed at construction.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public class EditingViewModel<T>
	{
		public EditingViewModel( T edited, EditingDialogViewModel dialog )
		{
			Edited = edited;
			Dialog = dialog;
		}

		public T Edited { get; private set; }

		public EditingDialogViewModel Dialog { get; private set; }
	}
}
