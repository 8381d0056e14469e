/*
 * Email server variant with no members of its own besides OdataType.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class ObnoLorAlerts : EmailServer
    {
        public const string OdataType = "#EmailServer.ObnoLorAlerts";
    }
}
