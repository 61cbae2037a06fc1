/*
 * Asks for a file path through a file dialog that a derived class builds. The dialog is shown
 * through the dialog presenter, and its FileName goes to the continuation only when the result is
 * OK.
 */
using System;
using System.Windows.Forms;
using Enterprise.Ui.Mmc.InputServices;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Represents an object that adapts file dialog.
	/// </summary>
	public abstract class SilentableFileDialogAdapterBase : IFilePathRequester
	{
		private readonly IDialogPresenter _dialogPresenter;

		/// <summary>
		/// Initializes a new instance of the <see cref="SilentableFileDialogAdapterBase"/> class.
		/// </summary>
		protected SilentableFileDialogAdapterBase( IDialogPresenter dialogPresenter )
		{
			_dialogPresenter = dialogPresenter;
		}

		/// <summary>
		/// Requests the file path.
		/// </summary>
		/// <param name="filePathProvidedContinuation">Action to perform after file path is provided.</param>
		public void RequestFilePath( Action<string> filePathProvidedContinuation )
		{
			// No suggestion and no filter: both are passed as empty strings to CreateDialog.
			RequestFilePath(string.Empty, string.Empty, filePathProvidedContinuation);
		}

		/// <summary>
		/// Requests the file path.
		/// </summary>
		/// <param name="pathSuggestion">File path suggestion.</param>
		/// <param name="filter">Dialog filter.</param>
		/// <param name="filePathProvidedContinuation">Action to perform after file path is provided.</param>
		public void RequestFilePath( string pathSuggestion, string filter, Action<string> filePathProvidedContinuation )
		{
			// The dialog is disposed after the continuation has run, since the call sits inside
			// the using block; on any result other than OK the continuation is never called.
			using( var dialog = CreateDialog( pathSuggestion, filter ) )
			{
				if( _dialogPresenter.ShowDialog( dialog ) == DialogResult.OK )
				{
					filePathProvidedContinuation( dialog.FileName );
				}
			}
		}

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		/// <param name="pathSuggestion">Path suggestion.</param>
		/// <param name="filter">File type filter.</param>
		/// <returns>Dialog instance requested.</returns>
		protected abstract FileDialog CreateDialog( string pathSuggestion, string filter );
	}
}
