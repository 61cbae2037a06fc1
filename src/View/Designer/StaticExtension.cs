using System;
using System.ComponentModel;
using System.Windows;

using Enterprise.Common;


namespace Enterprise.Ui.Mmc.Presentation.View.Designer
{
	/// <summary>
	/// Provides a static extension which is usable at design time.
	/// </summary>
	public sealed class StaticExtension : System.Windows.Markup.StaticExtension
	{
		private static bool DesignMode
		{
			get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StaticExtension"/> class.
		/// </summary>
		/// <param name="member">The name of the member with qualifications.</param>
		public StaticExtension([Localizable(false)] string member)
			: base(member)
		{
		}

		/// <summary>
		/// Provides the value of the static extension.
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		/// <returns>The extension value.</returns>
		[NullIsOk]
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if (!DesignMode)
			{
				return null;
			}

			return base.ProvideValue(serviceProvider);
		}
	}
}
