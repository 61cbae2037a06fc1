/*
 * Adapts an ICommand to an MMC action pane entry. Triggering the wrapped Action runs the command,
 * and the command's CanExecute drives the entry's Enabled state. When ShowIfDisabled is false,
 * CanExecute also drives its Visible state. The command's CanExecuteChanged and the action's
 * Triggered are hooked only while a command is set. Both CanExecute and Execute receive the
 * wrapped Action as their parameter, and errors from Execute go to ErrorPresenter when one is set.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Ui;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
	/// <summary>
	/// MMC action wrapper that implements basic <see cref="System.Windows.Input.ICommand"/> functionality for the underlying
	/// <see cref="Microsoft.ManagementConsole.Action"/>.
	/// </summary>
	public sealed class MmcAction : MmcActionPaneExtendedItem
	{
		private ICommand _command;
		private readonly Microsoft.ManagementConsole.Action _wrappedAction;

		/// <summary>
		/// Kept in a field so the same delegate instance can later be removed from an old command's
		/// CanExecuteChanged; a fresh lambda would not match the one that was added.
		/// </summary>
		private readonly EventHandler _canExecuteChangedHandler;
		private bool _showIfDisabled = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="MmcAction"/> class.
		/// </summary>
		public MmcAction()
			: base(new Microsoft.ManagementConsole.Action())
		{
			_canExecuteChangedHandler =
				(_, __) => { OnCommandCanExecuteChanged(); };

			// The base class stores the Action created in the constructor call, so this cast
			// yields that same instance.
			_wrappedAction = (Microsoft.ManagementConsole.Action) WrappedExtendedItem;
		}

		/// <summary>
		/// Gets or sets the error presenter for this action.
		/// </summary>
		public IGeneralErrorPresenter ErrorPresenter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if an action should be displayed even if the underlying
		/// <see cref="Command"/> cannot be executed.
		/// </summary>
		/// <value><c>true</c> if the action must be displayed even if <see cref="Command"/>
		/// cannot be executed, otherwise <c>false</c>.</value>
		public bool ShowIfDisabled
		{
			private get { return _showIfDisabled; }

			set
			{
				// Only a real change recomputes visibility.
				if (_showIfDisabled == value)
				{
					return;
				}

				_showIfDisabled = value;
				OnShowIfDisabledChanged();
			}
		}

		/// <summary>
		/// Gets or sets an object that contains additional information associated with this action.
		/// </summary>
		public object Tag
		{
			get { return _wrappedAction.Tag; }
			set { _wrappedAction.Tag = value; }
		}

		/// <summary>
		/// Gets or sets an <see cref="ICommand"/> the action executes when triggered.
		/// </summary>
		public ICommand Command
		{
			set
			{
				// Detach from the previous command first; otherwise it would keep toggling this
				// entry and would still execute on triggers.
				if (_command != null)
				{
					_wrappedAction.Triggered -= OnActionTriggered;
					_command.CanExecuteChanged -= _canExecuteChangedHandler;
				}

				_command = value;
				
				if (_command != null)
				{
					_command.CanExecuteChanged += _canExecuteChangedHandler;
					_wrappedAction.Triggered += OnActionTriggered;
				}

				// Runs even when the value is null, so clearing the command disables the entry,
				// and also hides it when ShowIfDisabled is false.
				OnCommandCanExecuteChanged();
			}
		}

		private void OnShowIfDisabledChanged()
		{
			if (ShowIfDisabled)
			{
				Visible = true;
			}

			UpdateVisibilityAccordingToShowIfDisabled();
		}

		private bool GetCanExecute()
		{
			return _command != null && _command.CanExecute(_wrappedAction);
		}

		private void UpdateVisibilityAccordingToShowIfDisabled()
		{
			// With ShowIfDisabled true, Visible is left as it is; CanExecute sets Visible only
			// while ShowIfDisabled is false.
			if (ShowIfDisabled)
			{
				return;
			}

			Visible = GetCanExecute();
		}

		private void OnCommandCanExecuteChanged()
		{
			_wrappedAction.Enabled = GetCanExecute();
			UpdateVisibilityAccordingToShowIfDisabled();
		}

		private void OnActionTriggered(object sender, ActionEventArgs args)
		{
			// The second delegate receives an exception from the execution; with no presenter set,
			// it is rethrown as a plain Exception that carries the original's text.
			ExceptionHandling.CriticalExceptionSafeHandle(
				() => _command.Execute( _wrappedAction ),
				exception =>
				{
					IGeneralErrorPresenter errorPresenter = ErrorPresenter;
					if (errorPresenter != null)
					{
						errorPresenter.PresentError(exception);
						return;
					}

					throw new Exception(exception.ToString());
				});
		}
	}
}
