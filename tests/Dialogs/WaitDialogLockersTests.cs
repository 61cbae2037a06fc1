namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.Presentation.Helpers;
	using Xunit;
	using Timer = System.Windows.Forms.Timer;

	/// <summary>
	/// The lockers as ModalWaitDialogProgressReporter runs them: ShowDialog locks with the invisible form for the
	/// delay and then with the wait dialog; ReportCompletion unlocks both.
	/// </summary>
	public sealed class WaitDialogLockersTests : IDisposable
	{
		private readonly ManualDelayedJobExecuter _delayedJobExecuter = new ManualDelayedJobExecuter();
		private readonly Form _waitDialog = new Form();
		private readonly AutoUnlockingUiLocker _delayLocker;
		private readonly ModalDialogUiLocker _dialogLocker;
		private bool _isWaitDialogShown;

		public WaitDialogLockersTests()
		{
			_delayLocker = new AutoUnlockingUiLocker(TimeSpan.FromSeconds(2), _delayedJobExecuter, new InlineExecuter());
			_dialogLocker = new ModalDialogUiLocker(_waitDialog);
			_waitDialog.Shown += (_, __) => _isWaitDialogShown = true;
		}

		public void Dispose()
		{
			_delayLocker.Dispose();
			_dialogLocker.Dispose();
		}

		[Fact]
		public void AnOperationDoneWithinTheDelayShowsNoDialog()
		{
			ShowDialogWhile(ReportCompletion);

			Assert.False(_isWaitDialogShown);
			Assert.True(_delayedJobExecuter.Jobs.Single().IsCancelled);
		}

		[Fact]
		public void AnOperationThatOutlastsTheDelayShowsTheDialogUntilItCompletes()
		{
			_waitDialog.Shown += (_, __) => ReportCompletion();

			ShowDialogWhile(_delayedJobExecuter.Tick);

			Assert.True(_isWaitDialogShown);
			Assert.False(_waitDialog.Visible);
			Assert.Equal(TimeSpan.FromSeconds(2), _delayedJobExecuter.Jobs.Single().Period);
		}

		private void ReportCompletion()
		{
			_delayLocker.Unlock();
			_dialogLocker.Unlock();
		}

		/// <summary>Locks as ShowDialog does; <paramref name="whileLocked"/> runs once the invisible form is up.</summary>
		private void ShowDialogWhile(Action whileLocked)
		{
			int ticks = 0;
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (_, __) =>
				{
					if (++ticks == 1)
						whileLocked();
					else if (ticks > 100) // a fault must not hang the run
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
							form.Close();
				};
				timer.Start();

				_delayLocker.Lock();
				_dialogLocker.Lock();
			}

			Assert.True(ticks <= 100, "the lockers did not unlock");
		}
	}
}
