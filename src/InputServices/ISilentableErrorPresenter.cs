namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
    using Enterprise.Common.Ui;

    /// <summary>
    /// Представляет возможность уведомлять об ошибке с возможностью отключения уведомлений.
    /// </summary>
    public interface ISilentableErrorPresenter : IGeneralErrorPresenter
    {
        /// <summary>
        /// Включает/выключает бесшумный режим, отключающий уведомления об ошибке.
        /// </summary>
        bool SilentModeEnabled { get; set; }
    }
}
