namespace Enterprise.Common.Localizing
{
	using System;

	/// <summary>
	/// Names the <see cref="EnumLocalizer{TEnum}"/> that localizes the values of the marked enum.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public sealed class EnumLocalizerTypeAttribute : Attribute
	{
		public EnumLocalizerTypeAttribute(Type localizerType)
		{
			LocalizerType = localizerType;
		}

		public Type LocalizerType { get; private set; }
	}
}
