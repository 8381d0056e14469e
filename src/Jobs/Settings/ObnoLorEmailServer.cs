/*
 * Another memberless email server variant, told apart only by its OdataType constant.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class ObnoLorEmailServer : EmailServer
    {
        public const string OdataType = "#EmailServer.ObnoLorEmailServer";
    }
}
