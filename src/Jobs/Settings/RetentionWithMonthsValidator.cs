/*
 * Validates month-based retention using only the shared Period range of 1 to 99.
 */
using BackupClient.Core.Jobs.Settings;
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings;

public class RetentionWithMonthsValidator : AbstractValidator<RetentionWithMonths>
{
    public RetentionWithMonthsValidator()
    {
        Include(new RetentionWithPeriodValidator<RetentionWithMonths>());
    }
}
