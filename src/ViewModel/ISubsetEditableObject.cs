namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;

	/// <summary>
	/// A configuration subset edited in a dialog: editing begins when the dialog is shown and ends with OK
	/// or Cancel.
	/// </summary>
	public interface ISubsetEditableObject
	{
		void BeginEdit(object sender, EventArgs e);

		void CancelEdit();

		void EndEdit();

		ValidationResult Validate();
	}
}
