/*
 * Validates day-based retention with the shared rule that Period lies between 1 and 99.
 */
using BackupClient.Core.Jobs.Settings;
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings;

public class RetentionWithDaysValidator : AbstractValidator<RetentionWithDays>
{
    public RetentionWithDaysValidator()
    {
        Include(new RetentionWithPeriodValidator<RetentionWithDays>());
    }
}
