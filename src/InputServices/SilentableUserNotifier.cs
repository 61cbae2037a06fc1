/*
 * Wraps another IUserNotifier and forwards every notification to it unless SilentModeEnabled is
 * set, in which case notifications are dropped.
 */
namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
	/// <summary>
	/// Proxy class for the <see cref="IUserNotifier"/> that allows to silent it when required.
	/// </summary>
	public sealed class SilentableUserNotifier : IUserNotifier
	{
		private readonly IUserNotifier _realUserNotifier;

		/// <summary>
		/// Initializes a new instance of the <see cref="SilentableUserNotifier"/> class.
		/// </summary>
		/// <param name="realUserNotifier">Real <see cref="IUserNotifier"/> instance.</param>
		public SilentableUserNotifier( IUserNotifier realUserNotifier )
		{
			_realUserNotifier = realUserNotifier;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance of <see cref="SilentableUserNotifier"/> is silent.
		/// </summary>
		/// <value><c>true</c> if silent, otherwise <c>false</c>.</value>
		public bool SilentModeEnabled { private get; set; }

		/// <summary>
		/// Notifies the specified user of an occurred event.
		/// </summary>
		/// <param name="notification">Notification event.</param>
		public void Notify( NotificationViewModel notification )
		{
			// Silent mode is off by default, so notifications pass through until a caller turns it
			// on; dropped notifications are not kept and are not replayed when silence ends.
			if( SilentModeEnabled )
			{
				return;
			}

			_realUserNotifier.Notify( notification );
		}
	}
}
