namespace Enterprise.Eka.Interfaces.Licensing
{
	/// <summary>
	/// The subscription that a licence key carries.
	/// </summary>
	public sealed class SubscriptionInfo
	{
		/// <summary>
		/// The key carries no subscription.
		/// </summary>
		public static readonly SubscriptionInfo Absent = new SubscriptionInfo();

		private SubscriptionInfo()
		{
		}
	}
}
