using System;
using Enterprise.Common;
using Enterprise.Common.Ui;
using Enterprise.Common.Patterns;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Основной способ рабызки информации об ошибках.
    /// Предоставляет получить <see cref="ViewModelBase"/>-cовместимый <c>ViewModel</c> с инфорамцией об ошибке
    /// путём вызова <see cref="PresentError"/> или получить эту информацию по наступлению события <see cref="ErrorViewModelChanged"/>
    /// через <see cref="ErrorViewModel"/>.
    /// </summary>
    /// <see cref="IGeneralErrorPresenter"/>
    public sealed class ViewModelBasedErrorPresenter : IGeneralErrorPresenter
    {
        /// <inheritdoc />
        public event Action ErrorViewModelChanged = Actions.DoNothing;

        /// <inheritdoc />
        public ErrorViewModel ErrorViewModel
        {
            get { return _errorViewModel; }
            private set
            {
                if (value == _errorViewModel) return;
                _errorViewModel = value;
                ErrorViewModelChanged();
            }
        }

        private ErrorViewModel _errorViewModel = new ErrorViewModel();

        /// <inheritdoc />
        public ViewModelBasedErrorPresenter(IHandler<Exception, ErrorViewModel> errorFilters)
        {
            _errorFilters = errorFilters;
        }

        /// <inheritdoc />
        public void PresentError(Exception exception)
        {
            ErrorViewModel = _errorFilters.Handle(exception).GetNotNull(
                () => new ContractViolationException("_errorFilters.Handle() should return a valid ErrorViewModel."));
        }

        private readonly IHandler<Exception, ErrorViewModel> _errorFilters;
    }
}
