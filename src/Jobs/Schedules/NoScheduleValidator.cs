/*
 * Validator with no rules, so every NoSchedule passes.
 */
using FluentValidation;

namespace BackupClient.Core.Jobs.Schedules;

public class NoScheduleValidator : AbstractValidator<NoSchedule>
{
}
