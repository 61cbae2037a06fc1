namespace Enterprise.Ui.Mmc.Presentation.Commands
{
	using System;

	/// <summary>
	/// A <see cref="CommandSkeleton"/> whose execute delegate takes the command parameter as <typeparamref name="T"/>.
	/// </summary>
	public class CommandSkeleton<T> : CommandSkeleton
	{
		public CommandSkeleton(Action<T> execute)
			: base(parameter => execute((T)parameter))
		{
		}
	}
}
