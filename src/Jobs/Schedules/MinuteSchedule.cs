/*
 * Schedule with a minutes interval and a seconds interval, each 0 to 59; MinuteScheduleValidator
 * requires at least one to be nonzero.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class MinuteSchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.MinuteSchedule";

    public const int MinimumInterval = 0;
    public const int MaximumInterval = 59;

    public MinuteSchedule()
    {
    }

    public int IntervalInMinutes { get; set; }

    public int IntervalInSeconds { get; set; }
}
