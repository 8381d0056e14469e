/*
 * Validates archive-storage retention by passing it to the years, months or days retention
 * validator that matches its runtime type. A null or infinite retention is not checked.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using FluentValidation;
    using FluentValidation.Validators;

    public class ArchiveStorageSettingValidator : AbstractValidator<ArchiveStorageSetting>
    {
        public ArchiveStorageSettingValidator()
        {
            this.RuleFor(x => x.Retention).SetInheritanceValidator(
                    x =>
                    {
                        x.Add(new RetentionWithYearsValidator());
                        x.Add(new RetentionWithMonthsValidator());
                        x.Add(new RetentionWithDaysValidator());
                    })
                .When(x => x.Retention != null && !(x.Retention is InfiniteRetention));
        }
    }
}
