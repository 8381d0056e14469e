/*
 * Validates hourly schedules: the shared start-time and runtime rules from CommonScheduleValidator
 * plus IntervalInHours between 1 and 23 inclusive.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class HourlyScheduleValidator : AbstractValidator<HourlySchedule>
{
    public HourlyScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<HourlySchedule>(userTimeZoneProvider));
        RuleFor(x => x.IntervalInHours).InclusiveBetween(HourlySchedule.MinimumInterval, HourlySchedule.MaximumInterval);
    }
}
