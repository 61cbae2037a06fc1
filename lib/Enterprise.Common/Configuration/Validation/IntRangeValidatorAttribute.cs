namespace Enterprise.Configuration.Validation
{
	using System;

	/// <summary>
	/// Bounds, both included, of an integer property of a configuration subset.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IntRangeValidatorAttribute : Attribute
	{
		public IntRangeValidatorAttribute(int lowerBound, int upperBound)
		{
			LowerBound = lowerBound;
			UpperBound = upperBound;
		}

		public int LowerBound { get; }

		public int UpperBound { get; }
	}
}
