/*
 * Edits an ISubsetEditableObject inside the editing dialog using a begin, end and cancel edit
 * cycle. Editing begins when the dialog is shown and ends on OK. On any other close the edit is
 * cancelled, and the optional callback then runs.
 */
using System;
using System.Windows;
using Enterprise.Common;
using Enterprise.Common.Aop;
using Enterprise.Configuration.Editing;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public class SubsetEditingDialog : EditingDialog
	{
		private readonly ISubsetEditableObject _subsetEditableObject;

		public SubsetEditingDialog([NotEmpty] string caption, FrameworkElement view, ISubsetEditableObject subsetEditableObject, IHelpExecuter helpExecuter, [NullIsOk] Action onCancel = null)
			: base(caption, view, helpExecuter)
		{
			_subsetEditableObject = subsetEditableObject;
			Shown += _subsetEditableObject.BeginEdit;
			Cancelled += () =>
					{
						_subsetEditableObject.CancelEdit();
						
						if (onCancel != null)
							onCancel();
						
					};
			
			// Each can-execute check validates the object and shows its first error, so the
			// message follows the current input.
			OkCommandCanExecute = () =>
			{
			    var result = _subsetEditableObject.Validate();
			    SetValidationErrorMessage(result.FirstError);
			    return result.IsValid;
			};
		}

		protected override void OnOkCommanded()
		{
			// The edit is committed before the dialog closes with OK.
			_subsetEditableObject.EndEdit();
			base.OnOkCommanded();
		}
	}
}
