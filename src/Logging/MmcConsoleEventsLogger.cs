/*
 * Writes informational entries to the event log when the console opens and when it closes. Each
 * message text comes from the resource provider, formatted with the acting user's display name
 * given at construction. It is written under the configured category together with a fixed number
 * that differs between the two methods.
 */
using System;
using Enterprise.Common.Logging;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.Presentation.Logging
{
	/// <summary>
	/// Logs main event for MMC console application.
	/// </summary>
	public sealed class MmcConsoleEventsLogger
	{
		private readonly IEventLogLogger _eventLogLogger;
		private readonly IResourceProvider _resourceProvider;
		/// <summary>
		/// Stored as given and inserted into both messages; no localisation happens here.
		/// </summary>
		private readonly string _actingUserDisplayName;
		private readonly String _eventCategory;

		/// <summary>
		/// Creates new instance of the <see cref="MmcConsoleEventsLogger" />.
		/// </summary>
		/// <param name="eventLogLogger">Logger that writes to the event log.</param>
		/// <param name="resourceProvider">Resource provider for the event log messages.</param>
		/// <param name="actingUserDisplayName"> User name which launches console (must be localized).</param>
		/// <param name="eventCategory">Category of the logged events.</param>
		public MmcConsoleEventsLogger(IEventLogLogger eventLogLogger, IResourceProvider resourceProvider, string actingUserDisplayName, String eventCategory)
		{
			_eventLogLogger = eventLogLogger;
			_resourceProvider = resourceProvider;
			_actingUserDisplayName = actingUserDisplayName;
			_eventCategory = eventCategory;
		}

		/// <summary>
		/// Logs the event that the console was opened.
		/// </summary>
		public void LogMmcOpened()
		{
			// LogMmcClosed mirrors this call, differing only in its resource string and its fixed
			// number.
			_eventLogLogger.Write( _resourceProvider.GetString_MmcConsole_Opened( _actingUserDisplayName ), EventSeverity.Information, _eventCategory, 11010 );
		}

		/// <summary>
		/// Logs the event that the console was closed.
		/// </summary>
		public void LogMmcClosed()
		{
			_eventLogLogger.Write( _resourceProvider.GetString_MmcConsole_Closed( _actingUserDisplayName ), EventSeverity.Information, _eventCategory, 11011 );
		}
	}
}
