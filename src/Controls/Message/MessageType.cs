/*
 * Kinds of message a message control can show.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.Message
{
    public enum MessageType
    {
        Information,
        Error
    }
}
