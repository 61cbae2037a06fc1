/*
 * Declares a WCF service contract with one parameterless void operation, Test.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.Tests
{
    using System.ServiceModel;

    [ServiceContract]
    public interface INotificationsSettingsTestFacade
    {
        [OperationContract]
        void Test();
    }
}
