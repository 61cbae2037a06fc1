namespace Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedProperties
{
	using System.Windows;

	/// <summary>
	/// Attaches a help topic to an element; the topic is inherited by the element's children, so F1 on any of
	/// them shows the topic of the nearest element that sets it.
	/// </summary>
	public static class HelpTopic
	{
		public static readonly DependencyProperty HelpTopicProperty =
			DependencyProperty.RegisterAttached(
				"HelpTopic",
				typeof(string),
				typeof(HelpTopic),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits));

		public static string GetHelpTopic(DependencyObject element)
		{
			return (string)element.GetValue(HelpTopicProperty);
		}

		public static void SetHelpTopic(DependencyObject element, string value)
		{
			element.SetValue(HelpTopicProperty, value);
		}
	}
}
