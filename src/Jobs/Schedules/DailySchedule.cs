/*
 * Schedule that repeats every IntervalInDays days, from 1 to 999, on the selected DaysOfTheWeek.
 */
using BackupClient.Shared.UI.Resources;
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class DailySchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.DailySchedule";

    public const int MinimumInterval = 1;
    public const int MaximumInterval = 999;

    public DailySchedule()
    {
    }

    public int IntervalInDays { get; set; }

    public DaysOfWeek DaysOfTheWeek { get; set; }
}
