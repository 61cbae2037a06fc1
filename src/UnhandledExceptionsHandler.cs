/*
 * Handles exceptions that escape the WPF dispatcher and the Windows Forms thread. They are logged
 * as errors and shown through the error presenter, or, in silent mode, only logged as
 * FailureAudit.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows;
	using System.Windows.Threading;
	using Enterprise.Common.Logging;
	using Enterprise.Common.Ui;

	public sealed class UnhandledExceptionsHandler
	{
		private bool _isSilentMode = false;

		private bool _isPresentingError = false;

		private readonly IComponentLogger _logger;
		private readonly IGeneralErrorPresenter _errorPresenter;

		public UnhandledExceptionsHandler(Application wpfApplication, IComponentLogger logger, IGeneralErrorPresenter errorPresenter)
		{
			_logger = logger;
			_errorPresenter = errorPresenter;

			wpfApplication.DispatcherUnhandledException += (sender, args) =>
			{
				// An exception raised while another is being presented is not marked handled here,
				// so it does not re-enter the presenter.
				if (_isPresentingError)
				{
					return;
				}

				ProcessException(args.Exception);
				args.Handled = true;
			};

			System.Windows.Forms.Application.ThreadException += (sender, args) => ProcessException(args.Exception);
		}

		/// <summary>
		/// SnapInBase.OnShutdown calls this so exceptions during shutdown produce no dialogs.
		/// </summary>
		public void SwitchToSilentMode()
		{
			_isSilentMode = true;
		}

		private void ProcessException(Exception exception)
		{
			if (exception == null)
			{
				return;
			}

			_isPresentingError = true;
			if (_isSilentMode)
			{
				_logger.Write(EventSeverity.FailureAudit, exception.ToString());
			}
			else
			{
				_logger.Write(EventSeverity.Error, exception.ToString());
				_errorPresenter.PresentError(exception);
			}

			_isPresentingError = false;
		}
	}
}
