/*
 * Retention with no limit. Its OdataType matches the discriminator registered on Retention.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class InfiniteRetention : Retention
    {
        public const string OdataType = "#Retention.InfiniteRetention";
    }
}
