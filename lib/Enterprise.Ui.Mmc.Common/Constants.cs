namespace Enterprise.Ui.Mmc
{
	public static class Constants
	{
		/// <summary>
		/// Custom data saved for a snap-in that keeps nothing in the console file.
		/// </summary>
		public static readonly byte[] EmptyCustomData = new byte[0];
	}
}
