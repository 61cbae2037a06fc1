/*
 * Backs the editing dialog's view with the OK, Cancel and help bindings, a validation message, and
 * whether OK is the default button. Setters skip unchanged values, so change notifications fire
 * only on real changes.
 */
using System;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class EditingDialogViewModel : ViewModelBase, ICancelableViewModel
	{
		private bool _isOkbuttonDefault;
		private string _validationErrorString;

		public EditingDialogViewModel(IHelpExecuter helpExecuter, RelayCommand okCommand, ICommand cancelCommand)
		{
			HelpExecuter = helpExecuter;
			OkCommand = okCommand;
			CancelCommand = cancelCommand;
			// Starting with an empty string keeps the validation element hidden until a message is
			// set.
			ValidationErrorString = String.Empty;
		}

		public IHelpExecuter HelpExecuter { get; private set; }
	
		public RelayCommand OkCommand { get; private set; }
		public ICommand CancelCommand { get; private set; }

		public bool IsOkButtonDefault
		{
			get { return _isOkbuttonDefault; }
			set
			{
				if (_isOkbuttonDefault == value)
					return;

				_isOkbuttonDefault = value;
				InvokePropertyChanged(() => IsOkButtonDefault);
			}
		}

		public bool ValidationElementVisibility
		{
			get { return !String.IsNullOrEmpty(_validationErrorString); }
		}

		public string ValidationErrorString
		{
			get { return _validationErrorString; }

			set
			{
				if (_validationErrorString == value)
					return;

				_validationErrorString = value;
				InvokePropertyChanged(() => ValidationErrorString);
				// Visibility is derived from the message, so it is notified alongside it; a null
				// or empty message hides the element.
				InvokePropertyChanged(() => ValidationElementVisibility);
			}
		}

		public void Dispose()
		{
			OkCommand.Dispose();

			// The cancel command is typed only as ICommand, so it is disposed only when it also
			// implements IDisposable.
			var disposableCancelCommand = CancelCommand as IDisposable;
			if (disposableCancelCommand != null)
				disposableCancelCommand.Dispose();
		}
	}
}
