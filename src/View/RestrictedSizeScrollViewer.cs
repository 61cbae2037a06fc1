using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Enterprise.Common;
using Enterprise.Ui.Mmc.Common;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Provides a special scroll view which kills one dimension of its content.
	/// </summary>
	[ContentProperty("ContentItem")]
	public sealed class RestrictedSizeScrollViewer : ScrollViewer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RestrictedSizeScrollViewer"/> class.
		/// </summary>
		public RestrictedSizeScrollViewer()
		{
			LayoutUpdated += (sender, args) =>
			{
				if (RestrictByWidth)
				{
					SetContentSize(WidthProperty, MinWidthProperty, MinimumViewportWidthProperty, ViewportWidth);
				}

				if (RestrictByHeight)
				{
					SetContentSize(HeightProperty, MinHeightProperty, MinimumViewportHeightProperty, ViewportHeight);
				}
			};
		}


		/// <summary>
		/// Identifies the <see cref="RestrictByHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RestrictByHeightProperty =
				DependencyProperty.Register("RestrictByHeight", typeof (bool), typeof (RestrictedSizeScrollViewer),
				                            new PropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="RestrictByWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RestrictByWidthProperty =
				DependencyProperty.Register("RestrictByWidth", typeof (bool), typeof (RestrictedSizeScrollViewer),
				                            new PropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="MinimumViewportHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MinimumViewportHeightProperty =
				DependencyProperty.Register("MinimumViewportHeight", typeof (double), typeof (RestrictedSizeScrollViewer),
				                            new PropertyMetadata(Double.NaN));

		/// <summary>
		/// Identifies the <see cref="MinimumViewportWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MinimumViewportWidthProperty =
				DependencyProperty.Register("MinimumViewportWidth", typeof (double), typeof (RestrictedSizeScrollViewer),
				                            new PropertyMetadata(Double.NaN));



		/// <summary>
		/// Gets or sets the content item.
		/// </summary>
		public FrameworkElement ContentItem
		{
			[NullIsOk]
			get { return (FrameworkElement)Content; }
			set { Content = value; }
		}

		/// <summary>
		/// Sets a value indicating whether the content width is restricted.
		/// </summary>
		public bool RestrictByWidth
		{
			private get { return (bool)GetValue(RestrictByWidthProperty); }
			set { SetValue(RestrictByWidthProperty, value); }
		}

		/// <summary>
		/// Sets a value indicating whether the content height is restricted.
		/// </summary>
		public bool RestrictByHeight
		{
			private get { return (bool)GetValue(RestrictByHeightProperty); }
			set { SetValue(RestrictByHeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum viewport width.
		/// </summary>
		public double MinimumViewportWidth
		{
			get { return (double)GetValue(MinimumViewportWidthProperty); }
			set { SetValue(MinimumViewportWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum viewport height.
		/// </summary>
		public double MinimumViewportHeight
		{
			get { return (double)GetValue(MinimumViewportHeightProperty); }
			set { SetValue(MinimumViewportHeightProperty, value); }
		}



		private double GetMinimumSize(DependencyProperty contentSizeProperty, DependencyProperty mySizeProperty)
		{
			var mySize = this.GetValue<double>(mySizeProperty);
			var contentSize = ContentItem.GetValue<double>(contentSizeProperty);
			if (!double.IsNaN(mySize))
			{
				return mySize;
			}

			return contentSize;
		}

		private void SetContentSize(DependencyProperty sizeProperty, DependencyProperty contentMinSizeProperty, DependencyProperty myMinSizeProperty, double newSize)
		{
			if (ContentItem == null)
			{
				return;
			}

			var min = this.GetMinimumSize(contentMinSizeProperty, myMinSizeProperty);
			ContentItem.SetValue(sizeProperty, Math.Max(newSize, double.IsNaN(min) ? 0 : min));
		}
	}
}
