/*
 * Authentication variant with no members beyond its OdataType discriminator string.
 */
namespace BackupClient.Core.Jobs.Settings
{
    public class NoAuthentication : EmailServerAuthentication
    {
        public const string OdataType = "#EmailServerAuthentication.NoAuthentication";
    }
}
