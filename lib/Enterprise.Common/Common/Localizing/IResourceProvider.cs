namespace Enterprise.Common.Localizing
{
	using System.Drawing;

	public interface IResourceProvider
	{
		/// <summary>
		/// Returns the text stored under the key, or null when there is none.
		/// </summary>
		string GetString(string key);

		/// <summary>
		/// Returns the icon stored under the name, or null when there is none.
		/// </summary>
		Icon GetIcon(string name);
	}
}
