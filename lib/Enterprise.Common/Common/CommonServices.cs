namespace Enterprise.Common
{
	using Enterprise.Common.Localizing;

	/// <summary>
	/// Services that every part of a product uses.
	/// </summary>
	public sealed class CommonServices
	{
		public CommonServices(IResourceProvider resourceProvider)
		{
			ResourceProvider = resourceProvider;
		}

		public IResourceProvider ResourceProvider { get; private set; }
	}
}
