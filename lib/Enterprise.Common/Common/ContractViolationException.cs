namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Thrown when a party breaks the contract that it was given.
	/// </summary>
	[Serializable]
	public class ContractViolationException : Exception
	{
		public ContractViolationException(string message)
			: base(message)
		{
		}
	}
}
