/*
 * Validates daily schedules by adding an interval range and a weekday rule to the shared
 * start-time and runtime rules.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using BackupClient.Shared.UI.Resources;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class DailyScheduleValidator : AbstractValidator<DailySchedule>
{
    public DailyScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<DailySchedule>(userTimeZoneProvider));

        RuleFor(x => x.IntervalInDays).InclusiveBetween(DailySchedule.MinimumInterval, DailySchedule.MaximumInterval);
        // None fails with its own message; without a cascade IsInEnum also runs and rejects values
        // DaysOfWeek does not define.
        RuleFor(x => x.DaysOfTheWeek)
            .NotEqual(DaysOfWeek.None)
            .WithMessage(SharedResources.The_field__DaysOfTheWeek__must_contain_at_least_one_item_)
            .IsInEnum();
    }
}
