namespace Enterprise.Common
{
	/// <summary>
	/// How a user may cancel a tracked operation.
	/// </summary>
	public enum OperationCancellationMode
	{
		None,
		NonCancelable,
		ImmediatelyCancelable,
		ImmediatelyCancelableWithHide,
		Undoable,
		AutomaticWithoutWarning
	}
}
