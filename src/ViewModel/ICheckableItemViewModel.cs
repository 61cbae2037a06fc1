namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    /// <summary>
    /// Содержит информацию о пункте меню, который можно отметить.
    /// </summary>
    public interface ICheckableItemViewModel
    {
        /// <summary>
        /// Пункт (не)отмечен?
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Текст для отображения в элементе UI.
        /// </summary>
        string Caption { get; }
    }
}
