/*
 * Wraps another IGeneralErrorPresenter and passes each exception on to it unless SilentModeEnabled
 * is true; while silent, errors are discarded. Unlike the notifier, the flag can be read back
 * through its public getter.
 */
using System;
using Enterprise.Common.Ui;

namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
	/// <summary>
	/// Proxy class for the <see cref="IGeneralErrorPresenter"/> that allows to silent it when required.
	/// </summary>
	public class SilentableErrorPresenter : ISilentableErrorPresenter
	{
		private readonly IGeneralErrorPresenter _errorPresenter;

		/// <summary>
		/// Initializes a new instance of the <see cref="SilentableErrorPresenter"/> class.
		/// </summary>
		/// <param name="errorPresenter">Real <see cref="IGeneralErrorPresenter"/> instance.</param>
		public SilentableErrorPresenter( IGeneralErrorPresenter errorPresenter )
		{
			_errorPresenter = errorPresenter;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance of <see cref="SilentableErrorPresenter"/> is silent.
		/// </summary>
		/// <value><c>true</c> if silent, otherwise <c>false</c>.</value>
		public bool SilentModeEnabled { get; set; }

		/// <summary>
		/// Presents an error to the user.
		/// </summary>
		/// <param name="exception">The exception that happened.</param>
		public void PresentError( Exception exception )
		{
			// Off by default; an exception presented while silent is neither shown nor stored, so
			// it cannot be shown later.
			if( SilentModeEnabled )
			{
				return;
			}

			_errorPresenter.PresentError( exception );
		}
	}
}
