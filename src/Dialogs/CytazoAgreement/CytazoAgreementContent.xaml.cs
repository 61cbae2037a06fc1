namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Shows the agreement document and hands it to its <see cref="CytazoAgreementDialogViewModel"/>, which prints it.
	/// </summary>
	public sealed partial class CytazoAgreementContent : UserControl
	{
		public CytazoAgreementContent()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			var viewModel = args.NewValue as CytazoAgreementDialogViewModel;
			if (viewModel != null)
				viewModel.CytazoAgreementDocument = AgreementDocument;
		}
	}
}
