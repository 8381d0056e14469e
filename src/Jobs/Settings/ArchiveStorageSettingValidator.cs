namespace BackupClient.Core.Jobs.Settings
{
    using FluentValidation;
    using FluentValidation.Validators;

    public class ArchiveStorageSettingValidator : AbstractValidator<ArchiveStorageSetting>
    {
        public ArchiveStorageSettingValidator()
        {
            DefaultValidatorOptions.When(
                DefaultValidatorExtensions.SetInheritanceValidator(
                    this.RuleFor(x => x.Retention),
                    x =>
                    {
                        x.Add(new RetentionWithYearsValidator());
                        x.Add(new RetentionWithMonthsValidator());
                        x.Add(new RetentionWithDaysValidator());
                    }),
                x => x.Retention != null && !(x.Retention is InfiniteRetention));
        }
    }
}
