using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// ViewmModelBase-совместимый элемент для обертывания.
    /// </summary>
    /// <typeparam name="T">Тип значения <see cref="ViewModelWrapper{T}.ViewModel"/>.</typeparam>
    public sealed class ViewModelWrapper<T> : ViewModelBase
        where T : ViewModelBase
    {
        /// <summary>
        /// Обертывает по ссылке заданный <paramref name="viewModel"/> в новом <see cref="ViewModelWrapper{T}"/>.
        /// </summary>
        public ViewModelWrapper(T viewModel)
        {
            ViewModel = viewModel.GetNotNull("viewModel");
        }

        /// <summary>
        /// Значение. Передается по ссылке.
        /// </summary>
        public T ViewModel { get; private set; }

        /// <summary>
        /// Клонирует <see cref="ViewModelWrapper{T}"/>.
        /// </summary>
        /// <returns><see cref="ViewModelWrapper{T}"/> с таким же <see cref="ViewModel"/> по ссылке.</returns>
        public ViewModelWrapper<T> Clone()
        {
            return new ViewModelWrapper<T>(ViewModel);
        }
    }
}
