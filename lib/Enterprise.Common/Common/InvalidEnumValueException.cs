namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Thrown when an enumeration value is not one that the code handles.
	/// </summary>
	[Serializable]
	public class InvalidEnumValueException : Exception
	{
		public InvalidEnumValueException(object value)
			: base(string.Format("Invalid value '{0}' of enumeration {1}.", value, value == null ? "(null)" : value.GetType().FullName))
		{
		}
	}
}
