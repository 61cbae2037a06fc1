using System;
using System.Windows.Markup;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Provides a parameterless extension for returning random strings.
	/// </summary>
	public sealed class RandomStringExtension : MarkupExtension
	{
		/// <summary>
		/// Provides the random string value.
		/// </summary>
		/// <param name="serviceProvider">The unused service provider.</param>
		/// <returns>The randomly generated string.</returns>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Guid.NewGuid().ToString();
		}
	}
}
