/*
 * Holds what an error dialog shows: a message, suggested user actions and optional exception
 * details. Message, ExceptionDetails and ShowExceptionDetails raise change notifications when set.
 * SuggestedUserActions is a plain auto-property, and ShowSuggestedUserActions is derived from it
 * on each read.
 */
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class ErrorViewModel : ViewModelBase
    {
        private string _exceptionDetails;
        private string _message;
        private bool _showExceptionDetails;

        /// <summary>
        /// The strings start empty rather than null, so bindings and the derived flag see no text
        /// until something is set.
        /// </summary>
        public ErrorViewModel()
        {
            Message = string.Empty;
            SuggestedUserActions = string.Empty;
            ExceptionDetails = string.Empty;
        }

        /// <summary>
        /// Copies all four stored values; a null baseModel throws NullReferenceException.
        /// </summary>
        public ErrorViewModel(ErrorViewModel baseModel)
        {
            Message = baseModel.Message;
            SuggestedUserActions = baseModel.SuggestedUserActions;
            ExceptionDetails = baseModel.ExceptionDetails;
            ShowExceptionDetails = baseModel.ShowExceptionDetails;
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnThisPropertyChanged("Message");
            }
        }

        public string SuggestedUserActions { get; set; }

        public string ExceptionDetails
        {
            get
            {
                return _exceptionDetails;
            }
            set
            {
                _exceptionDetails = value;
                OnThisPropertyChanged("ExceptionDetails");
            }
        }

        public bool ShowExceptionDetails
        {
            get
            {
                return _showExceptionDetails;
            }
            set
            {
                _showExceptionDetails = value;
                OnThisPropertyChanged("ShowExceptionDetails");
            }
        }

        /// <summary>
        /// True only when the suggestion text has non-whitespace content; this property raises no
        /// notification of its own.
        /// </summary>
        public bool ShowSuggestedUserActions
        {
            get
            {
                return !SuggestedUserActions.IsNullOrWhiteSpace();
            }
        }
    }
}
