/*
 * Declares a non-generic enumerable with a parameterless ItemsChanged event.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.Collections;

	public interface IObservableEnumerable : IEnumerable
	{
		event Action ItemsChanged;
	}
}
