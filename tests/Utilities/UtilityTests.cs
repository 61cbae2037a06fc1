/*
 * Checks the percentage rounding and the image strip builder of the presentation utilities.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Utilities
{
	using System.Drawing;
	using Enterprise.Common.Localizing;
	using Xunit;

	public sealed class UtilityTests
	{
		/// <summary>The caller's resource provider: each icon is a square of the colour it is named after.</summary>
		private sealed class ColourIcons : IResourceProvider
		{
			public string GetString(string key) => null;

			/// <summary>
			/// Draws a 16 by 16 bitmap filled with the named colour and turns it into an icon.
			/// </summary>
			public Icon GetIcon(string name)
			{
				using (var bitmap = new Bitmap(16, 16))
				{
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						graphics.Clear(Color.FromName(name));
					}

					return Icon.FromHandle(bitmap.GetHicon());
				}
			}
		}

		/// <summary>
		/// Each row adjusts to a total of 100. A total of 99 becomes 100 by raising the first 33 to
		/// 34, and 101 by lowering 51 to 50. A total of 90 is fixed by raising the first 40 to 50,
		/// and all zeros stay as they are.
		/// </summary>
		[Theory]
		[InlineData(new[] { 33, 33, 33 }, new[] { 34, 33, 33 })]
		[InlineData(new[] { 20, 51, 30 }, new[] { 20, 50, 30 })]
		[InlineData(new[] { 40, 10, 40 }, new[] { 50, 10, 40 })]
		[InlineData(new[] { 0, 0 }, new[] { 0, 0 })]
		public void PercentagesAreMadeToAddUpToOneHundred(int[] values, int[] adjusted)
		{
			Assert.Equal(adjusted, StatisticsUtils.AdjustPercentagesToGiveExactlyOneHundredTotal(values));
		}

		[Fact]
		public void ImageStripHoldsEachIconInTurn()
		{
			// Icons of size 16 are laid side by side, so two give a 32 by 16 strip; pixel 8,8 lies
			// in the first square and 24,8 in the second.
			using (Bitmap strip = new PictureManager(new ColourIcons()).GetImageStrip(new[] { "Red", "Blue" }, 16))
			{
				Assert.Equal(new Size(32, 16), strip.Size);
				Assert.Equal(Color.Red.ToArgb(), strip.GetPixel(8, 8).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), strip.GetPixel(24, 8).ToArgb());
			}
		}
	}
}
