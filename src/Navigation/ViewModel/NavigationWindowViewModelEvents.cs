/*
 * Enumerates navigation window view model events; PageDisplayed is the only one.
 */
namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
	public enum NavigationWindowViewModelEvents
	{
		PageDisplayed
	}
}
