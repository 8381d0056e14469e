/*
 * Applies only the shared CommonScheduleValidator rules, since a one-time schedule adds no fields
 * of its own.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class OneTimeScheduleValidator : AbstractValidator<OneTimeSchedule>
{
    public OneTimeScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<OneTimeSchedule>(userTimeZoneProvider));
    }
}
