/*
 * Builds a horizontal strip of square icons loaded by resource name, for example as an image list.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System.Collections.Generic;
	using System.Drawing;
	using Enterprise.Common;
	using Enterprise.Common.Localizing;

	public sealed class PictureManager
	{
		private readonly IResourceProvider _resourceProvider;

		public PictureManager(IResourceProvider resourceProvider)
		{
			_resourceProvider = resourceProvider.GetNotNull("resourceProvider");
		}

		public Bitmap GetImageStrip(IList<string> iconList, int height)
		{
			// The strip is height pixels wide per icon: three icons at 16 give a 48×16 bitmap,
			// with icon i drawn at x = i × 16.
			var bitmap = new Bitmap(height * iconList.Count, height);

			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				var index = 0;
				foreach (string resourceName in iconList)
				{
					using (Bitmap initialBitmap = GetBitmap(resourceName, height, height))
					{
						graphics.DrawImage(initialBitmap, new Point(index++ * height, 0));
					}
				}
			}

			return bitmap;
		}

		/// <summary>
		/// The icon's bitmap is copied into a new Bitmap so the result outlives the disposed Icon
		/// and temporary bitmap. The caller owns the copy.
		/// </summary>
		private Bitmap GetBitmap(string resourceName, int width, int height)
		{
			using (var icon = new Icon(_resourceProvider.GetIcon(resourceName), width, height))
			using (var iconBitmap = icon.ToBitmap())
			{
				return new Bitmap(iconBitmap);
			}
		}
	}
}
