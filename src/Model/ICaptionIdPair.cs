namespace Enterprise.Ui.Mmc.Presentation.Model
{
    /// <summary>
    /// Задает пару Id-Caption.
    /// </summary>
    public interface ICaptionIdPair<out TId>
    {
        /// <summary>
        /// Id.
        /// </summary>
        TId Id { get; }

        /// <summary>
        /// Текст.
        /// </summary>
        string Caption { get; }
    }
}
