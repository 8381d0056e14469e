using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class MonthlyScheduleValidator : AbstractValidator<MonthlySchedule>
{
    public MonthlyScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<MonthlySchedule>(userTimeZoneProvider));

        RuleFor(x => x.IntervalInMonths).InclusiveBetween(1, 12);
        RuleFor(x => x.DayOfMonth).InclusiveBetween(1, 31);
    }
}
