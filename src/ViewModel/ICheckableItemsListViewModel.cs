namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Содержит информацию для отображения ViewModel-и, отображаемой в виде чекбоксов.
    /// </summary>
    public interface ICheckableItemsListViewModel
    {
        /// <summary>
        /// Коллекция элементов ViewModel-и.
        /// </summary>
        ObservableCollection<ICheckableItemViewModel> Items { get; }

        /// <summary>
        /// Произошло изменение (не)отмеченности пункта.
        /// </summary>
        event Action CheckChanged;
    }
}
