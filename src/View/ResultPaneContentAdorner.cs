using System.Windows;
using System.Windows.Controls;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Provides an adorner for presenting the results in a result pane.
	/// </summary>
	public sealed class ResultPaneContentAdorner : ContentControl
	{
		static ResultPaneContentAdorner()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
					typeof(ResultPaneContentAdorner),
					new FrameworkPropertyMetadata(
							typeof(ResultPaneContentAdorner)
					)
			);
		}
	}
}
