namespace Enterprise.Common
{
	/// <summary>
	/// Seen by a running operation: tells it to stop and shows the stage that it reports.
	/// </summary>
	public interface IOperationTracker
	{
		bool ShouldStop { get; }

		string CurrentStageCaption { get; set; }
	}
}
