/*
 * Declares lock and unlock operations on the UI, with disposal through IDisposable.
 */
namespace Enterprise.Ui.Mmc.Presentation.Helpers
{
	using System;

	public interface IUiLocker : IDisposable
	{
		void Lock();
		void Unlock();
	}
}
