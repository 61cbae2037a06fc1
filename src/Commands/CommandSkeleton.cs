namespace Enterprise.Ui.Mmc.Presentation.Commands
{
	using System;
	using Enterprise.Common;

	/// <summary>
	/// A command made of an execute delegate and a can-execute predicate. It raises
	/// <see cref="CanExecuteChanged"/> itself, only when <see cref="RaiseCanExecuteChanged"/> is called.
	/// </summary>
	public class CommandSkeleton : IRaisableCommand
	{
		private readonly Action<object> _execute;
		private readonly Func<bool> _canExecute;

		public CommandSkeleton(Action execute)
			: this(execute, Functions.GetTrue)
		{
		}

		public CommandSkeleton(Action execute, Func<bool> canExecute)
			: this(parameter => execute(), canExecute)
		{
		}

		public CommandSkeleton(Action<object> execute)
			: this(execute, Functions.GetTrue)
		{
		}

		public CommandSkeleton(Action<object> execute, Func<bool> canExecute)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		/// <summary>
		/// A command that never can execute and does nothing.
		/// </summary>
		public static CommandSkeleton Disabled { get; } = new CommandSkeleton(() => { }, () => false);

		public event EventHandler CanExecuteChanged = delegate { };

		public bool CanExecute([NullIsOk] object parameter)
		{
			return _canExecute();
		}

		public void Execute([NullIsOk] object parameter)
		{
			_execute(parameter);
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged(this, EventArgs.Empty);
		}
	}
}
