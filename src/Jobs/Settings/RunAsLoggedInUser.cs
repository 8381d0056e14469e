/*
 * Subtype with no fields, selecting the logged-in user as the run-as account.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public class RunAsLoggedInUser : RunAs
{
    public const string OdataType = "#RunAs.RunAsLoggedInUser";
}
