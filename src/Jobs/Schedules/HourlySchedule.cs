/*
 * Schedule that repeats every IntervalInHours hours; the bounds 1 to 23 are read by
 * HourlyScheduleValidator.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class HourlySchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.HourlySchedule";

    public const int MinimumInterval = 1;
    public const int MaximumInterval = 23;

    public HourlySchedule()
    {
    }

    public int IntervalInHours { get; set; }
}
