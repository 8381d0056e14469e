/*
 * Base for timed schedules, holding a start time that defaults to the current UTC time and an
 * optional runtime cap, plus the bounds CommonScheduleValidator enforces.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

public abstract class CommonSchedule : Schedule
{
    public const int MaximumRuntimeMinutes = 999;

    public CommonSchedule()
    {
        StartDateTime = DateTime.UtcNow;
    }

    public DateTime StartDateTime { get; set; }

    public int? MaximumRuntimeInMinutes { get; set; }

    public static readonly DateTime MinimumStartDateTime = new DateTime(1970, 1, 1, 0, 0, 0);

    public static readonly DateTime MaximumStartDateTime = new DateTime(3001, 1, 18, 23, 59, 59);
}
