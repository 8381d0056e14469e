/*
 * Schedule that runs on DayOfMonth (1 to 31) every IntervalInMonths months (1 to 12).
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public class MonthlySchedule : CommonSchedule
{
    public const string OdataType = "#Schedules.MonthlySchedule";

    public const int MinimumInterval = 1;
    public const int MaximumInterval = 12;

    public const int MinimumDayOfMonth = 1;
    public const int MaximumDayOfMonth = 31;

    public MonthlySchedule()
    {
    }

    public int DayOfMonth { get; set; }

    public int IntervalInMonths { get; set; }
}
