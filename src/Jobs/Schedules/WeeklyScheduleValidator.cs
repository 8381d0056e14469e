/*
 * Validates weekly schedules: shared start-time and runtime rules from CommonScheduleValidator
 * plus IntervalInWeeks between 1 and 52 inclusive.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class WeeklyScheduleValidator : AbstractValidator<WeeklySchedule>
{
    public WeeklyScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<WeeklySchedule>(userTimeZoneProvider));
        RuleFor(x => x.IntervalInWeeks).InclusiveBetween(WeeklySchedule.MinimumInterval, WeeklySchedule.MaximumInterval);
    }
}
