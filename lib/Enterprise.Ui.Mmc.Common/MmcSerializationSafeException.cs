namespace Enterprise.Ui.Mmc
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Carries the text of an exception to MMC, which cannot deserialize exception types it does not know.
	/// </summary>
	[Serializable]
	public sealed class MmcSerializationSafeException : Exception
	{
		public MmcSerializationSafeException(Exception exception)
			: base(exception.ToString())
		{
		}

		private MmcSerializationSafeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
