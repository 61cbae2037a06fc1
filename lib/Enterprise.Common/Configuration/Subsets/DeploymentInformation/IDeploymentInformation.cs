namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
	using System.Collections.Generic;

	/// <summary>
	/// What is installed.
	/// </summary>
	public interface IDeploymentInformation
	{
		IEnumerable<IDeployedComponent> Components { get; }
	}
}
