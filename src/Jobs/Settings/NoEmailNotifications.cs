/*
 * Email settings variant with no members, identified only by its OdataType string.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class NoEmailNotifications : BaseEmailSettings
    {
        public const string OdataType = "#Email.NoEmailNotifications";
    }
}
