namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
	using System;
	using Enterprise.Common;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;

	/// <summary>
	/// Base of the view model of a page of a <see cref="NavigationWindowViewModel"/>. The window leaves the page
	/// forward only when the page's validation succeeds; while the page is busy, the window keeps it shown.
	/// </summary>
	public abstract class PageViewModel : ViewModelBase
	{
		private bool _isBusy;

		/// <summary>
		/// Raised when <see cref="IsBusy"/> changes.
		/// </summary>
		public event Action IsBusyChanged = Actions.DoNothing;

		public bool IsBusy
		{
			get { return _isBusy; }
			protected set
			{
				if (_isBusy == value)
					return;

				_isBusy = value;
				InvokePropertyChanged(() => IsBusy);
				IsBusyChanged();
			}
		}
	}
}
