/*
 * Single-method contract that takes an exception to present as an error.
 */
namespace Enterprise.Common.Ui
{
	using System;

	public interface IGeneralErrorPresenter
	{
		void PresentError(Exception exception);
	}
}
