namespace Enterprise.Ui.Mmc.Presentation.Helpers
{
	using System;
	using Enterprise.Common.Threading;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;

	/// <summary>
	/// Locks the UI with an invisible modal form (showing a wait cursor) and unlocks it by itself once the
	/// given delay has passed, or earlier through <see cref="Unlock"/>. An unlock that comes before the lock
	/// keeps the lock from happening.
	/// </summary>
	public sealed class AutoUnlockingUiLocker : IUiLocker
	{
		private readonly InvisibleForm _invisibleForm = new InvisibleForm();
		private readonly TimeSpan _delay;
		private readonly IDelayedJobExecuter _delayedJobExecuter;
		private readonly ISynchronizationContext _synchronizationContext;
		private ICancelableDelayedJob _unlockJob = EmptyCancelableDelayedJob.Instance;
		private bool _isUnlocked;

		public AutoUnlockingUiLocker(TimeSpan delay, IDelayedJobExecuter delayedJobExecuter, ISynchronizationContext synchronizationContext)
		{
			_delay = delay;
			_delayedJobExecuter = delayedJobExecuter;
			_synchronizationContext = synchronizationContext;
		}

		public void Lock()
		{
			if (_isUnlocked)
				return;

			_unlockJob = _delayedJobExecuter.StartPeriodicJob(_delay, OnDelayElapsed);
			_invisibleForm.ShowDialog();
		}

		public void Unlock()
		{
			_isUnlocked = true;
			_unlockJob.Cancel();

			if (_invisibleForm.Visible)
				_invisibleForm.Close();
		}

		public void Dispose()
		{
			_unlockJob.Cancel();
			_invisibleForm.Dispose();
		}

		private void OnDelayElapsed()
		{
			// Only the first run of the periodic job is wanted.
			_unlockJob.Cancel();
			_synchronizationContext.Post(Unlock);
		}
	}
}
