/*
 * Hosts a settings view in a modal dialog with OK and Cancel commands, and wires both through a
 * view model that also carries a validation message and the default-button flag. OK closes with an
 * OK result and Cancel with a Cancel result. On any close the view model is disposed, and
 * Cancelled is raised unless the result was OK.
 */
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;
using System.Windows;
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public class EditingDialog : CancelableWindowsFormHostingWpfView
	{
		private readonly FrameworkElement _settingsView;

		public event Action Cancelled = Actions.DoNothing;

		/// <summary>
		/// Defaults to always true; subclasses or callers replace it to gate the OK button.
		/// </summary>
		private Func<bool> _okCommandCanExecute = Functions.GetTrue;
		
		public EditingDialog(string caption, FrameworkElement settingsView, IHelpExecuter helpExecuter)
			: base(caption)
		{
			_settingsView = settingsView;

			FormClosed += OnFormClosed;

			// The OK command's can-execute goes through OkCommandCanExecute on each check, so a
			// delegate assigned after construction still takes effect.
			ViewModel = new EditingDialogViewModel(helpExecuter,
				new RelayCommand(_ => OnOkCommanded(), _ => OkCommandCanExecute()),
				new RelayCommand(_ => OnCancelCommanded()));

			var content = new EditingDialogView {DataContext = ViewModel};
			content.SetContent(settingsView); 
			Initialize(content, ViewModel);
		}

		public EditingDialogViewModel ViewModel { get; private set; }

		public Func<bool> OkCommandCanExecute
		{
			private get { return _okCommandCanExecute; }
			set { _okCommandCanExecute = value; }
		}

		public bool IsOkButtonDefault
		{
			set { ViewModel.IsOkButtonDefault = value; }
		}

		public void SetValidationErrorMessage(string validationErrorMessage)
		{
			ViewModel.ValidationErrorString = validationErrorMessage;
		}

		protected virtual void OnOkCommanded()
		{
			CloseWithOk();
		}

		protected override void OnShown(EventArgs eventArgs)
		{
			base.OnShown(eventArgs);
			_settingsView.Focus();
		}

		protected virtual void OnCancelCommanded()
		{
			DialogCloser.CloseWithResult(DialogResult.Cancel);
		}

		private void CloseWithOk()
		{
			DialogCloser.CloseWithResult(DialogResult.OK);
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			ViewModel.Dispose();
			// Any close whose result is not OK, including closing the window itself, counts as a
			// cancel.
			if (DialogResult != DialogResult.OK)
				Cancelled();
		}
	}
}
