/*
 * Validates monthly schedules with the shared rules plus two independent ranges, so a DayOfMonth
 * of 31 passes even though some months are shorter.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class MonthlyScheduleValidator : AbstractValidator<MonthlySchedule>
{
    public MonthlyScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<MonthlySchedule>(userTimeZoneProvider));

        RuleFor(x => x.IntervalInMonths).InclusiveBetween(MonthlySchedule.MinimumInterval, MonthlySchedule.MaximumInterval);
        RuleFor(x => x.DayOfMonth).InclusiveBetween(MonthlySchedule.MinimumDayOfMonth, MonthlySchedule.MaximumDayOfMonth);
    }
}
