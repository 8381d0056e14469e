/*
 * Timed schedule with only the shared start time and runtime cap.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class OneTimeSchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.OneTimeSchedule";
}
