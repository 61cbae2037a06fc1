/*
 * Makes a close started by the form go first to the view model's cancel command, and lets the
 * close proceed only if that command asks for it. Two flags link the re-entrant calls:
 * CloseWithResult can run inside ProcessFormClosingEvent, and a close that the view model started
 * must then pass the form's closing event untouched.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.Closers
{
    public sealed class CancelableDialogCloser : IDialogCloser
    {
        public CancelableDialogCloser(Action closeDialog, Action<DialogResult> setDialogResult, Action invokeCancelCommand)
        {
            _closeDialog = closeDialog;
            _setDialogResult = setDialogResult;
            _invokeCancelCommand = invokeCancelCommand;
        }

        /// <summary>
        /// Example: the window's X raises ProcessFormClosingEvent, which runs the cancel command.
        /// If that command calls here, the result is stored and the flag is set, but _closeDialog
        /// is skipped because the form is already closing.
        /// </summary>
        public void CloseWithResult(DialogResult result)
        {
            _setDialogResult(result);
            _formClosingIsRequestedByViewModel = true;

            if (_formClosingIsInProgress)
                return;

            _closeDialog();
        }

        public void ProcessFormClosingEvent(CancelEventArgs formClosingEventArgs)
        {
            // A close started by the view model is already decided, so the event passes. The
            // in-progress check stops a nested closing event from running the cancel command
            // twice.
            if (_formClosingIsInProgress || _formClosingIsRequestedByViewModel)
                return;

            _formClosingIsInProgress = true;
            try
            {
                _invokeCancelCommand();
                // The cancel command did not call CloseWithResult, so the form must stay open.
                if (!_formClosingIsRequestedByViewModel)
                    formClosingEventArgs.RejectClosing();
            }
            finally
            {
                _formClosingIsInProgress = false;
            }
        }

        private readonly Action _closeDialog;
        private readonly Action<DialogResult> _setDialogResult;
        private readonly Action _invokeCancelCommand;

        /// <summary>
        /// Флаг, что происходит процесс закрытия формы.
        /// </summary>
        private bool _formClosingIsInProgress;

        /// <summary>
        /// Флаг, что формой уже выбран образ действия при обработке запроса, 
        /// в результате чего закрытие будет допущено без отмены события.
        /// </summary>
        private bool _formClosingIsRequestedByViewModel;
    }
}
