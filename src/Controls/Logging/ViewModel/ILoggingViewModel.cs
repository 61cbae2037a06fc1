/*
 * Logging settings view: level title, commands to customize levels or reset to minimal, current
 * level, and days to keep logs. LogLevel names are localized through LogLevelLocalizer.
 */
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel
{
    [EnumLocalizerType(typeof(LogLevelLocalizer))]
    public enum LogLevel
    {
        Minimal,
        Custom,
        Maximum
    }

    public interface ILoggingViewModel
    {
        string LogLevelTitle { get; }

        ICommand CustomizeLoggingLevels { get; }

        ICommand ResetToMinimalLoggingCommand { get; }

        LogLevel LogLevel { get; }

        RangedValueViewModel DaysToKeepLog { get; }
    }
}
