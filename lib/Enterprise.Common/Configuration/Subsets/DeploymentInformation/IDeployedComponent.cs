namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
	/// <summary>
	/// An installed component.
	/// </summary>
	public interface IDeployedComponent
	{
		string ComponentId { get; }
	}
}
