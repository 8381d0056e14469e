/*
 * Schedule that repeats every IntervalInWeeks weeks, bounded 1 to 52 by WeeklyScheduleValidator.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class WeeklySchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.WeeklySchedule";

    public const int MinimumInterval = 1;
    public const int MaximumInterval = 52;

    public WeeklySchedule()
    {
    }

    public int IntervalInWeeks { get; set; }
}
