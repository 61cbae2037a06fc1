/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand so view-model actions can
 * be bound to controls. CanExecuteChanged subscribers are never stored as a plain event. Each one
 * is wrapped in a handler that reports this command as the sender, and that wrapper is attached to
 * CommandManager.RequerySuggested, so WPF's global requery refreshes the command state. The
 * wrapper map lets remove and Dispose detach exactly the delegates that were attached.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Threading.SynchronizedCollections;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	/// <summary><see cref="ICommand"/> implementation for hooking UI commands to a view model</summary>
	public class RelayCommand : ICommand, IDisposable
	{
		private readonly Action<object> _execute;
		private readonly Predicate<object> _canExecute;

		/// <summary>
		/// Initializes a new instance of the <see cref="RelayCommand" /> class that can always execute.
		/// </summary>
		/// <param name="execute">Specify the action to execute when the <see cref="RelayCommand" /> is activated</param>
		public RelayCommand(Action<object> execute) : this(string.Empty, execute, null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RelayCommand" /> class.
		/// </summary>
		/// <param name="execute">Specify the action to execute when the <see cref="RelayCommand" /> is activated</param>
		/// <param name="canExecute">Specify the predicate to evaluate whether the <see cref="RelayCommand" /> can execute</param>
		/// <remarks>Creates a new RelayCommand</remarks>
		public RelayCommand(Action<object> execute, Predicate<object> canExecute) : this(string.Empty, execute, canExecute) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RelayCommand" /> class.
		/// </summary>
		/// <param name="displayName">Use name in views? instead of "<c>this.ToString()</c>"</param>
		/// <param name="execute">Specify the action to execute when the <see cref="RelayCommand" /> is activated</param>
		/// <param name="canExecute">Specify the predicate to evaluate whether the <see cref="RelayCommand" /> can execute; <c>null</c> means it can always execute</param>
		/// <remarks>Creates a new RelayCommand</remarks>
		public RelayCommand(string displayName, Action<object> execute, [NullIsOk] Predicate<object> canExecute = null)
		{
			DisplayName = displayName;
			_execute = execute;
			// A null predicate is replaced with Functions.GetTrue, so CanExecute can always call
			// _canExecute without a null check; the constructor docs state that null means the
			// command can always execute.
			_canExecute = canExecute ?? Functions.GetTrue;
		}

		/// <summary>
		/// Maps each subscriber to its wrapper, because unsubscribing from RequerySuggested needs
		/// the same delegate instance that was added.
		/// </summary>
		private readonly SynchronizedDictionary<EventHandler, EventHandler> _canExecuteChangedHandlersWithOverriddenSender = new SynchronizedDictionary<EventHandler, EventHandler>();

		/// <summary>Returns command's display name</summary>
		public string DisplayName { get; private set; }

		/// <summary>Use to determine whether commands needs to update its CanExecute state</summary>
		public event EventHandler CanExecuteChanged
		{
			add
			{
				// A handler added twice gets only one wrapper, so one removal detaches it
				// completely.
				if (_canExecuteChangedHandlersWithOverriddenSender.ContainsKey(value)) return;

				// The sender supplied by RequerySuggested is dropped and replaced with this
				// command.
				EventHandler senderOverridingEventHandler = (sender, eventArgs) => value(this, eventArgs);
				_canExecuteChangedHandlersWithOverriddenSender.Add(value, senderOverridingEventHandler);

				CommandManager.RequerySuggested += senderOverridingEventHandler;
			}
			remove
			{
				// Removing a handler that was never added, or was already removed, does nothing.
				if (!_canExecuteChangedHandlersWithOverriddenSender.ContainsKey(value)) return;

				EventHandler handler = _canExecuteChangedHandlersWithOverriddenSender[value];
				_canExecuteChangedHandlersWithOverriddenSender.Remove(value);
				CommandManager.RequerySuggested -= handler;
			}
		}

		public void Dispose()
		{
			// Make sure all subscribers are removed from CommandManager.RequerySuggested event to disable memory leaks

			foreach (EventHandler handler in _canExecuteChangedHandlersWithOverriddenSender.Values)
			{
				// Detaches every wrapper and then clears the map, so later remove calls find
				// nothing and return early.
				CommandManager.RequerySuggested -= handler;
			}
			_canExecuteChangedHandlersWithOverriddenSender.Clear();
		}

		#region ICommand Members

		/// <summary>Predicate to invoke to determine whether caller can initiate a command.</summary>
		/// <returns>
		/// Returns the evaluated result of the predicate specified in the <paramref name="canExecute" /> argument 
		/// in the constructor. This represents whether the command can initiate.
		/// </returns>
		/// <param name="parameter">Value of an application-defined argument.</param>
		[DebuggerStepThrough]
		public bool CanExecute([NullIsOk] object parameter)
		{
			return _canExecute(parameter);
		}

		/// <summary>Core command implementation.</summary>
		/// <param name="parameter">Value of an application-defined argument.</param>
		public void Execute([NullIsOk] object parameter)
		{
			_execute(parameter);
		}

		#endregion

		/// <summary>
		/// A single instance shared by all callers; it does nothing when executed and uses the
		/// default predicate.
		/// </summary>
		public static readonly RelayCommand EmptyCommand = new RelayCommand(Actions.DoNothing);
	}
}
