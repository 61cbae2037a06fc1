namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc;

	/// <summary>A caller's dialog presenter: records what it is to show, lets the test act as the user, answers <see cref="Answer" />.</summary>
	public sealed class RecordingDialogPresenter : IDialogPresenter
	{
		public readonly List<object> Dialogs = new List<object>();

		public readonly List<string> MessageTexts = new List<string>();

		public DialogResult Answer { get; set; } = DialogResult.OK;

		public Action<CommonDialog> OnDialog { get; set; } = dialog => { };

		public DialogResult ShowDialog(Form form)
		{
			Dialogs.Add(form);
			return Answer;
		}

		public DialogResult ShowDialog(CommonDialog dialog)
		{
			Dialogs.Add(dialog);
			OnDialog(dialog);
			return Answer;
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			MessageTexts.Add(text);
			return Answer;
		}
	}
}
