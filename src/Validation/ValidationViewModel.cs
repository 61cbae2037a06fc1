/*
 * Collects WPF binding validation errors routed through ValidationErrorCommand and exposes one
 * current message as ErrorString. Each ValidationErrorEventArgs either adds a message for its
 * source element or removes one. The private store keeps a list of messages per source, so when
 * one error is removed another remaining error can be shown. After every event,
 * ValidationResultChanged fires. The event is marked handled only when the view model was
 * constructed with handleValidationErrors true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Reflection;

namespace Enterprise.Ui.Mmc.Presentation.Validation
{
	public sealed class ValidationViewModel : ViewModelBase
	{
		/// <summary>
		/// Copied into ValidationErrorEventArgs.Handled for every processed event.
		/// </summary>
		private readonly bool _handleValidationErrors;

		/// <summary>
		/// Starts as a no-op so it can be raised without a null check.
		/// </summary>
		public event Action ValidationResultChanged = Actions.DoNothing;

		public ValidationViewModel(bool handleValidationErrors = true)
		{
			_handleValidationErrors = handleValidationErrors;

			// The command accepts any parameter; HandleValidationError ignores anything that is
			// not ValidationErrorEventArgs.
			ValidationErrorCommand = new CommandSkeleton(HandleValidationError, Functions.GetTrue);
		}

		private string _errorString = string.Empty;

		public string ErrorString
		{
			get { return _errorString; }
			// Raises notifications for both properties, because HasValidationErrors is derived
			// from _errorString.
			private set
			{
				_errorString = value;
				InvokePropertyChanged(() => ErrorString);
				InvokePropertyChanged(() => HasValidationErrors);
			}
		}

		public bool HasValidationErrors
		{
			get { return !string.IsNullOrEmpty(_errorString); }
		}

		#region Commands

		public ICommand ValidationErrorCommand { get; }

		#endregion

		#region ValidationCommands Handling Logic

		private void HandleValidationError(object param)
		{
			var validationErrorEventArgs = param as ValidationErrorEventArgs;
			if (validationErrorEventArgs == null) return;

			HandleValidationErrorEvent(validationErrorEventArgs);
		}

		private readonly ValidationErrorsStore _errorsStore = new ValidationErrorsStore();

		private void HandleValidationErrorEvent(ValidationErrorEventArgs validationErrorEvent)
		{
			if (validationErrorEvent.Action == ValidationErrorEventAction.Removed)
			{
				OnValidationErrorRemoved(validationErrorEvent.OriginalSource);
			}
			else
			{
				OnValidationErrorAdded(validationErrorEvent.OriginalSource, validationErrorEvent.Error);
			}

			// Handled is set only after the store and ErrorString are updated, and
			// ValidationResultChanged fires after that.
			validationErrorEvent.Handled = _handleValidationErrors;
			ValidationResultChanged();
		}

		private void OnValidationErrorRemoved(object errorOriginalSource)
		{
            _errorsStore.RemoveValidationError( errorOriginalSource );
			// Shows the first remaining error from any source, or an empty string, which makes
			// HasValidationErrors false.
			ErrorString = _errorsStore.GetCurrentError();
		}

		private void OnValidationErrorAdded(object errorOriginalSource, ValidationError error)
		{
			// The newest error is shown immediately, even if other sources already have errors;
			// the store is consulted for display only when an error is removed.
			ErrorString = GetValidationErrorMessage(error);
			// ReSharper disable AssignNullToNotNullAttribute
            _errorsStore.AddValidationError( errorOriginalSource, ErrorString );
			// ReSharper restore AssignNullToNotNullAttribute
		}

		private static string GetValidationErrorMessage(ValidationError error)
		{
			if (error == null)
			{
				return string.Empty;
			}

			// When a binding invokes a member through reflection, the real exception is wrapped in
			// TargetInvocationException, so the inner message is the one shown.
			if (error.Exception != null && error.Exception is TargetInvocationException && error.Exception.InnerException != null)
			{
				return error.Exception.InnerException.Message;
			}

			return error.ErrorContent.ToString();
		}

        /// <summary>
        /// Keeps an ordered list of messages for each source object, keyed by equality of that
        /// object.
        /// </summary>
        private class ValidationErrorsStore
        {
			public void AddValidationError( object originalSource, string error )
            {
                List<string> errorList;
                if (_errorCache.ContainsKey( originalSource ))
                {
                    errorList = _errorCache[originalSource];
                }
                else
                {
                    errorList = new List<string>();
                    _errorCache[originalSource] = errorList;
                }

                errorList.Add( error );
            }

			public void RemoveValidationError( object originalSource )
            {
                if (!_errorCache.ContainsKey( originalSource ))
                {
                    return;
                }

                var errorList = _errorCache[originalSource];
                // Removes the oldest message for the source, not one with matching text; for
                // example, ["A", "B"] becomes ["B"].
                errorList.RemoveAt( 0 );

                if (!errorList.Any())
                {
                    // Empty lists are dropped so that GetCurrentError's First().Value.First()
                    // never meets an empty list.
                    _errorCache.Remove( originalSource );
                }
            }

            public string GetCurrentError()
            {
                if (!_errorCache.Any())
                {
                    return string.Empty;
                }

                // Picks the first entry in the dictionary's enumeration order and that entry's
                // oldest message.
                return _errorCache.First().Value.First();
            }

            private readonly Dictionary<object, List<string>> _errorCache = new Dictionary<object, List<string>>();
        }

		#endregion		
	}
}
