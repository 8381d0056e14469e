/*
 * Shared FluentValidation rules for every timed schedule, pulled into each concrete validator
 * through Include. Bounds are checked in UTC. The error message shows the bounds and the entered
 * value in the user's time zone, or in UTC when the provider has none.
 */
using BackupClient.Core.Providers;
using BackupClient.Shared.UI.Resources;
using FluentValidation;
using System.Globalization;

namespace BackupClient.Core.Jobs.Schedules;

public class CommonScheduleValidator<T> : AbstractValidator<T>
    where T : CommonSchedule
{
    public CommonScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        {
            var userTimeZoneInfo = userTimeZoneProvider.UserTimeZoneInfo ?? TimeZoneInfo.Utc;
            var localMinimumStartDateTime = TimeZoneInfo.ConvertTimeFromUtc(
                CommonSchedule.MinimumStartDateTime,
                userTimeZoneInfo);
            var localMaximumStartDateTime = TimeZoneInfo.ConvertTimeFromUtc(
                CommonSchedule.MaximumStartDateTime,
                userTimeZoneInfo);
            // Doubling the braces makes string.Format emit a literal {PropertyName}, which
            // FluentValidation then fills in with the property's name.
            var startDateTimeMessageTemplate = SharedResources.__PropertyName___must_be_between__0__and__1___You_entered__2__
                .Replace("{PropertyName}", "{{PropertyName}}");

            RuleFor(x => x.StartDateTime)
                .InclusiveBetween(CommonSchedule.MinimumStartDateTime, CommonSchedule.MaximumStartDateTime)
                .WithMessage(
                    x => string.Format(
                        CultureInfo.CurrentCulture,
                        startDateTimeMessageTemplate,
                        localMinimumStartDateTime,
                        localMaximumStartDateTime,
                        TimeZoneInfo.ConvertTimeFromUtc(x.StartDateTime, userTimeZoneInfo)));
        }

        RuleFor(x => x.MaximumRuntimeInMinutes).InclusiveBetween(1, CommonSchedule.MaximumRuntimeMinutes);
    }
}
