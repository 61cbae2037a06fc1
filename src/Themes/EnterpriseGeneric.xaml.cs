/*
 * Declares an empty public constructor for the XAML-backed partial class.
 */
namespace Enterprise.Ui.Mmc.Presentation.Themes
{
	public sealed partial class EnterpriseGeneric
	{
		public EnterpriseGeneric()
		{
		}
	}
}
