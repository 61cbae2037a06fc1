namespace Enterprise.Ui.Mmc.Designing
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Lays a layout grid over panes when the environment variable ENTERPRISE_UI_DESIGNER_GRID is 1,
	/// so that designers can check alignment.
	/// </summary>
	public static class DesignerGridEnabler
	{
		private const string SettingName = "ENTERPRISE_UI_DESIGNER_GRID";
		private const double CellSize = 8;

		public static UIElement WrapIntoDesignerGridIfNecessary(UIElement element)
		{
			if (Environment.GetEnvironmentVariable(SettingName) != "1")
			{
				return element;
			}

			var cell = new Rect(0, 0, CellSize, CellSize);
			var gridBrush = new DrawingBrush(new GeometryDrawing(null, new Pen(Brushes.LightBlue, 0.5), new RectangleGeometry(cell)))
			{
				TileMode = TileMode.Tile,
				Viewport = cell,
				ViewportUnits = BrushMappingMode.Absolute
			};

			var result = new Grid();
			result.Children.Add(element);
			result.Children.Add(new Border { Background = gridBrush, IsHitTestVisible = false });
			return result;
		}
	}
}
