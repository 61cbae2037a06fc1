using System.Windows;
using System.Windows.Controls;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Provides a panel with the warning capability.
	/// </summary>
	public sealed class PanelWithWarningContentControl : ContentControl
	{
		static PanelWithWarningContentControl()
		{
			var ownerType = typeof (PanelWithWarningContentControl);
			IsWarningProperty = DependencyProperty.Register(
					"IsWarning", typeof (bool), ownerType, new PropertyMetadata(false)
			);

			WarningContentProperty = DependencyProperty.Register(
					"WarningContent", typeof (object), ownerType);
		}

		/// <summary>
		/// Identifies the <see cref="IsWarning"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsWarningProperty;

		/// <summary>
		/// Identifies the <see cref="WarningContent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty WarningContentProperty;


		/// <summary>
		/// Gets or sets a value indicating whether to trigger the current warning status.
		/// </summary>
		public bool IsWarning
		{
			get { return (bool)GetValue(IsWarningProperty); }
			set { SetValue(IsWarningProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content to display as warning.
		/// </summary>
		public object WarningContent
		{
			get { return GetValue(WarningContentProperty); }
			set { SetValue(WarningContentProperty, value); }
		}
	}
}
