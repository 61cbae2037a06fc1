/*
 * An EditingDialog for entering a server connection. It builds its own ServerConnectionView and
 * ServerConnectionViewModel, binds them and makes OK the default button. OK is enabled only while
 * the view model validates, and its first error is shown. HostName then reports what was entered.
 */
using System;
using System.Windows;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Controls;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Represents a server connection editing dialog.
	/// </summary>
	public sealed class ServerConnectionEditingDialog : EditingDialog
	{
		private readonly ServerConnectionViewModel _viewModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServerConnectionEditingDialog"/> class.
		/// </summary>
		/// <param name="resourceProvider">The resource provider.</param>
		/// <param name="helpExecuter">Object that performs help execution.</param>
		/// <param name="adObjectPicker">The AD object picker.</param>
		public ServerConnectionEditingDialog( IResourceProvider resourceProvider, IHelpExecuter helpExecuter, IAdObjectPicker adObjectPicker )
			: this( resourceProvider, helpExecuter, adObjectPicker, new ServerConnectionView() )
		{
		}

		/// <summary>
		/// The public constructor chains here so the one view instance it creates can be both
		/// passed to the base dialog and given the view model as DataContext.
		/// </summary>
		private ServerConnectionEditingDialog(IResourceProvider resourceProvider, IHelpExecuter helpExecuter, IAdObjectPicker adObjectPicker, FrameworkElement settingsView )
			: base(resourceProvider.GetString_RootPane_AddServerDialogCaption(), settingsView, helpExecuter)
		{
			_viewModel = new ServerConnectionViewModel(adObjectPicker, resourceProvider);
			settingsView.DataContext = _viewModel;

			IsOkButtonDefault = true;
			// Runs each time the dialog asks whether OK can execute, so the error message follows
			// the input.
			OkCommandCanExecute = () =>
				{
					SetValidationErrorMessage(_viewModel.ValidationInformation.FirstError);

					return _viewModel.ValidationInformation.IsValid;
				};
		}

		/// <summary>
		/// Gets the host name or IP address of the server entered.
		/// </summary>
		public string HostName
		{
			get
			{
				// The localhost choice wins over any typed host name, which is then ignored.
				if (_viewModel.IsLocalhost)
				{
					return "localhost";
				}

				return _viewModel.HostName;
			}
		}
	}
}
