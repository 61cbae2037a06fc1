namespace Enterprise.Ui.Mmc.Presentation.Model
{
    /// <summary>
    /// Предоставляет возможность доступа к (не)отмеченным элементам, идентифицируемым Id типа <typeparamref name="TId"/>.
    /// </summary>
    /// <typeparam name="TId">Тип идентификатора.</typeparam>
    public interface ICheckableItemsContainer<in TId>
    {
        /// <summary>
        /// Значение, обозначающее (не)отмеченность элемента.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>True - отмечен, false - нет.</returns>
        bool this[TId id] { get; set; }
    }
}
