/*
 * Retention variant whose OdataType matches the Newtonsoft discriminator declared on Retention.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class RetentionWithDays : RetentionWithPeriod
    {
        public const string OdataType = "#Retention.RetentionWithDays";
    }
}
