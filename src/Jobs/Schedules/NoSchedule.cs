/*
 * Schedule type for a job with no timing, carrying only its discriminator.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class NoSchedule : Schedule
{
    public const string OdataType = "#Schedules.NoSchedule";
}
