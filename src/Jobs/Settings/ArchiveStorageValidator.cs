namespace BackupClient.Core.Jobs.Settings
{
    using FluentValidation;
    using FluentValidation.Validators;

    public class ArchiveStorageValidator : AbstractValidator<ArchiveStorage>
    {
        public ArchiveStorageValidator()
        {
            DefaultValidatorOptions.When(
                RuleFor(x => x.Settings).SetValidator(new ArchiveStorageSettingValidator()),
                x => x.Settings != null);
        }
    }
}
