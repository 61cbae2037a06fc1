namespace Enterprise.Common
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// An error whose message, suggested user action and details are meant to be shown to the user.
	/// </summary>
	[Serializable]
	public class HumanReadableException : Exception
	{
		public HumanReadableException(string message, [NullIsOk] string suggestion = null, [NullIsOk] string details = null)
			: base(message)
		{
			Suggestion = suggestion;
			Details = details;
		}

		protected HumanReadableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Suggestion = info.GetString("Suggestion");
			Details = info.GetString("Details");
		}

		public string Suggestion { [NullIsOk] get; private set; }

		public string Details { [NullIsOk] get; private set; }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Suggestion", Suggestion);
			info.AddValue("Details", Details);
		}
	}
}
