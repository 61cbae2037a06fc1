/*
 * Base MMC snap-in that allows one working instance per process, wraps startup in emergency
 * logging and error display, and runs shutdown on a pooled thread. Derived classes supply
 * initialization, loggers, resource providers, the root node and handlers. OnInitialize calls
 * SafeInitialize, logs the console opening, sets RootNode and then arms a one-time readiness
 * callback. A second instance skips initialization and shows an error from
 * OnShowInitializationWizard instead.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Globalization;
	using System.Windows.Threading;
	using Enterprise.Common;
	using Enterprise.Common.Ui;
	using Configuration.Persistence.EventHandlers;
	using Controls;
	using HelpPresenting;
	using Logging;
	using ViewModel;
	using Microsoft.ManagementConsole;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Logging;
	using Enterprise.Common.Patterns;

	public abstract class SnapInBase : SnapIn
	{
		#region Static fields

		/// <summary>
		/// Static, so shared by every snap-in in the process. It is set only after a successful
		/// OnInitialize and cleared in Shutdown unless this instance was the rejected second one.
		/// </summary>
		private static bool _instanceWorking = false;

		#endregion

		#region Instance dependencies

		/// <summary>
		/// Shutdown runs under this guard from the background job in OnShutdown.
		/// </summary>
		protected IGuard ConsoleShutdownLock { get; } = new SynchronizingGuard();

		#endregion

		private bool _initializationFailedDueToInstanceAlreadyPresent = false;

		protected SnapInBase()
		{
			DebugHelper.AttachDebuggerIfEnabled();

			SnapInCallbackService.RegisterSnapInHelpTopicCallback(this, DisplayHelp);
			// Until initialization succeeds, a result-pane readiness signal throws.
			// SetSignalForConsoleInitialized later replaces this action.
			MmmResultPaneReadinessSignaller.SetActionOnMmcResultPaneReady(
				() =>
					{
						throw new InvalidOperationException("No snap-in registered interest in readiness signal.");
					});
		}

		protected abstract IHelpPresenter HelpPresenter { get; }

		protected virtual void Shutdown()
		{
			TryCollectLeakedResources();

			if (!_initializationFailedDueToInstanceAlreadyPresent)
			{
				_instanceWorking = false;
			}
		}

		protected override void OnInitialize()
		{
			// A rejected instance returns before base.OnInitialize. Its flag makes
			// OnShowInitializationWizard report the error and return false, and stops Shutdown
			// from clearing the shared flag.
			if (_instanceWorking)
			{
				_initializationFailedDueToInstanceAlreadyPresent = true;
				return;
			}

			using (var emergencyLogger = CreateEmergencyLogger())
			{
				try
				{
					SafeInitialize();
					CreateMmcConsoleEventsLogger()
						.LogMmcOpened();
					RootNode = GetRootNode();

					SetSignalForConsoleInitialized();
				}
				catch (Exception exception)
				{
					emergencyLogger.Write(exception);
					// The invariant-culture emergency provider becomes the global default, so the
					// error filters and presenter built below use it.
					var emergencyResourceProvider = GetEmergencyResourceProviderFactory().CreateResourceProvider(CultureInfo.InvariantCulture);
					ResourceProvider.Default = emergencyResourceProvider;

					var startupErrorsHandler = new FirstHandlingAggregatingHandler<Exception, ErrorViewModel>(
						new DomainControllerErrorFilter(emergencyResourceProvider),
						new StartupErrorFilter(emergencyResourceProvider));
					var presenter = new ErrorPresenter(GetDialogPresenter(), startupErrorsHandler, CurrentSynchronizationContext.Instance, emergencyResourceProvider);
					presenter.PresentError(exception);
					// After the error is shown, the exception is rethrown wrapped.
					// _instanceWorking stays false.
					throw new MmcSerializationSafeException(exception);
				}
			}

			base.OnInitialize();
			_instanceWorking = true;
		}

		protected virtual void SignalConsoleIsInitialized()
		{
		}

		protected sealed override bool OnShowInitializationWizard()
		{
			if (_initializationFailedDueToInstanceAlreadyPresent)
			{
				NotifyInstanceAlreadyRunning();
				return false;
			}

			return base.OnShowInitializationWizard();
		}

		protected sealed override void OnLoadCustomData(AsyncStatus status, byte[] persistenceData)
		{
			// Listeners are told about loading before the base class processes the data.
			PersistenceEvents persistenceEvents = GetPersistenceEvents();
			persistenceEvents.RaiseLoading();
			base.OnLoadCustomData(status, persistenceData);
		}

		/// <summary>
		/// No custom data is persisted. The save always returns Constants.EmptyCustomData.
		/// </summary>
		protected sealed override byte[] OnSaveCustomData(SyncStatus status)
		{
			return Constants.EmptyCustomData;
		}

		protected sealed override void OnShutdown(AsyncStatus status)
		{
			// Manual completion keeps the shutdown pending until the background job calls
			// status.Complete. Before that, unhandled exceptions are switched to logging only and
			// the current dispatcher is queued to shut down.
			status.EnableManualCompletion();
			GetUnhandledExceptionsHandler().SwitchToSilentMode();
			CreateMmcConsoleEventsLogger()
				.LogMmcClosed();
			Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);

			using (var shutdownExecuter = new ThreadPooledJobExecuter())
			{
				shutdownExecuter.Add(
					() =>
					{
						ConsoleShutdownLock.ExecuteGuarded(Shutdown);
						status.Complete(string.Empty, true);
					});
			}

			base.OnShutdown(status);
		}

		protected abstract void SafeInitialize();

		protected abstract StartupEmergencyLogger CreateEmergencyLogger();

		protected abstract MmcConsoleEventsLogger CreateMmcConsoleEventsLogger();

		protected abstract IResourceProviderFactory GetEmergencyResourceProviderFactory();

		protected abstract IResourceProvider GetResourceProvider();

		protected abstract ScopeNode GetRootNode();

		protected abstract PersistenceEvents GetPersistenceEvents();

		protected abstract UnhandledExceptionsHandler GetUnhandledExceptionsHandler();

		private void SetSignalForConsoleInitialized()
		{
			// OnceDoer makes SignalConsoleIsInitialized run at most once, even if readiness is
			// signalled repeatedly.
			var onceSignaller = new OnceDoer();
			MmmResultPaneReadinessSignaller.SetActionOnMmcResultPaneReady(
				() =>
					{
						onceSignaller.DoOnce(SignalConsoleIsInitialized);
					});
		}

		private DialogPresenter GetDialogPresenter()
		{
			return new DialogPresenter(Console);
		}

		private void NotifyInstanceAlreadyRunning()
		{
			IResourceProvider resourceProvider = GetResourceProvider();
			var notifier = new UserNotifier(GetDialogPresenter(), resourceProvider.GetString_Common_ProductName());
			notifier.ShowError(resourceProvider.GetString_MmcConsole_ErrorOpeningSecondInstance());
		}

		/// <summary>
		/// Experiment with garbage collecting allocated objects.
		/// </summary>
		private static void TryCollectLeakedResources()
		{
			GC.Collect();
			GC.Collect();
		}

		private void DisplayHelp(object obj)
		{
			// Help requests for anything other than an MmcScopeNode are ignored.
			var selectedScopeNode = obj as MmcScopeNode;
			if (selectedScopeNode == null)
			{
				return;
			}

			HelpPresenter.ShowHelpTopic(selectedScopeNode.HelpTopicId);
		}
	}
}
