/*
 * Validates minute schedules on top of the shared rules, keeping each interval within 0 to 59 and
 * rejecting the case where both are zero.
 */
using BackupClient.Core.Extensions;
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Providers;
using BackupClient.Shared.UI.Resources;
using FluentValidation;
using System.Globalization;

namespace BackupClient.Core.Jobs.Schedules;

public class MinuteScheduleValidator : AbstractValidator<MinuteSchedule>
{
    public MinuteScheduleValidator(IUserTimeZoneProvider userTimeZoneProvider)
    {
        Include(new CommonScheduleValidator<MinuteSchedule>(userTimeZoneProvider));

        // The message is formatted once per validator instance, in the culture current at
        // construction, with both property names split into words.
        var message = string.Format(
            CultureInfo.CurrentCulture,
            SharedResources.Either___0___or___1___must_be_between_1_and__2___You_entered__3__,
            nameof(MinuteSchedule.IntervalInMinutes).SplitPascalCase(),
            nameof(MinuteSchedule.IntervalInSeconds).SplitPascalCase(),
            MinuteSchedule.MaximumInterval,
            MinuteSchedule.MinimumInterval);

        // With the Stop cascade the second range is skipped once the first fails. The 1 to 59
        // check, which alone carries the custom message, runs only when seconds is 0. So minutes 0
        // with seconds 0 fails both rules, while minutes 0 with seconds 30 passes.
        RuleFor(x => x.IntervalInMinutes)
            .Cascade(CascadeMode.Stop)
            .InclusiveBetween(MinuteSchedule.MinimumInterval, MinuteSchedule.MaximumInterval)
            .InclusiveBetween(1, MinuteSchedule.MaximumInterval)
            .When(x => x.IntervalInSeconds == MinuteSchedule.MinimumInterval, ApplyConditionTo.CurrentValidator)
            .WithMessage(message);

        RuleFor(x => x.IntervalInSeconds)
            .Cascade(CascadeMode.Stop)
            .InclusiveBetween(MinuteSchedule.MinimumInterval, MinuteSchedule.MaximumInterval)
            .InclusiveBetween(1, MinuteSchedule.MaximumInterval)
            .When(x => x.IntervalInMinutes == MinuteSchedule.MinimumInterval, ApplyConditionTo.CurrentValidator)
            .WithMessage(message);
    }
}
