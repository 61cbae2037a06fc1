/*
 * Extension helpers that call ICommand members with a null parameter, plus checked and
 * null-tolerant variants.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows.Input;
	using Enterprise.Common;

	public static class CommandExtensions
	{
		public static void Execute(this ICommand command)
		{
			command.Execute(null);
		}

		public static bool CanExecute(this ICommand command)
		{
			return command.CanExecute(null);
		}

		/// <summary>
		/// Throws InvalidOperationException when CanExecute(null) is false rather than skipping the
		/// call.
		/// </summary>
		public static void ExecuteChecked(this ICommand command)
		{
			if (!command.CanExecute())
			{
				throw new InvalidOperationException("command can't be executed");
			}

			command.Execute();
		}

		/// <summary>
		/// Does nothing when the command is null or refuses the parameter.
		/// </summary>
		public static void SafeExecuteIfPossible([NullIsOk] this ICommand command, [NullIsOk] object parameter = null)
		{
			if (command != null && command.CanExecute(parameter))
			{
				command.Execute(parameter);
			}
		}
	}
}
