using System.Windows;
using System.Windows.Controls;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Provides a control for managing size restrictions.
	/// </summary>
	public sealed class MinimumSizeContentControl : ContentControl
	{
		/// <summary>
		/// Identifies the <see cref="ShouldRequestMinimumWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShouldRequestMinimumWidthProperty =
				DependencyProperty.Register("ShouldRequestMinimumWidth", typeof( bool ), typeof( MinimumSizeContentControl ),
						new PropertyMetadata( true )
				);

		/// <summary>
		/// Identifies the <see cref="ShouldRequestMinimumHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShouldRequestMinimumHeightProperty =
				DependencyProperty.Register("ShouldRequestMinimumHeight", typeof( bool ), typeof( MinimumSizeContentControl ),
						new PropertyMetadata( false )
				);

		
		/// <summary>
		/// When true, this control will request its minimum height.
		/// </summary>
		public bool ShouldRequestMinimumHeight
		{
			get { return (bool)GetValue(ShouldRequestMinimumHeightProperty); }
			set { SetValue(ShouldRequestMinimumHeightProperty, value); }
		}

		/// <summary>
		/// When true, this control will request its minimum width.
		/// </summary>
		public bool ShouldRequestMinimumWidth
		{
			get { return (bool)GetValue(ShouldRequestMinimumWidthProperty); }
			set { SetValue(ShouldRequestMinimumWidthProperty, value); }
		}


		protected override Size MeasureOverride(Size constraint)
		{
			return base.MeasureOverride(ApplySizeConstraint(constraint));
		}


		private Size ApplySizeConstraint(Size providedConstraint)
		{
			return new Size(
					ShouldRequestMinimumWidth ? 0 : providedConstraint.Width,
					ShouldRequestMinimumHeight ? 0 : providedConstraint.Height
			);
		}
	}
}
