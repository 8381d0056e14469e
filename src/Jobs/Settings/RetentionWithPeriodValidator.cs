/*
 * Generic rule shared by the period-based retention validators.
 */
using BackupClient.Core.Jobs.Settings;
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings;

public class RetentionWithPeriodValidator<T> : AbstractValidator<T>
    where T : RetentionWithPeriod
{
    public RetentionWithPeriodValidator()
    {
        // Casting the byte to int lets the int bounds apply; a Period of 0, or of 100 to 255,
        // fails.
        RuleFor(x => (int)x.Period).InclusiveBetween(1, 99);
    }
}
