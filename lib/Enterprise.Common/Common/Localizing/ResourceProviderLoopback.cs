namespace Enterprise.Common.Localizing
{
	using System.Drawing;

	/// <summary>
	/// Answers each text key with the key itself (design time, tests); it holds no icons.
	/// </summary>
	public sealed class ResourceProviderLoopback : IResourceProvider
	{
		public string GetString(string key)
		{
			return key;
		}

		public Icon GetIcon(string name)
		{
			return null;
		}
	}
}
