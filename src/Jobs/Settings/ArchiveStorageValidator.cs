/*
 * Validates archive storage by running ArchiveStorageSettingValidator on its settings, and skips
 * that check when the settings are null.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using FluentValidation;
    using FluentValidation.Validators;

    public class ArchiveStorageValidator : AbstractValidator<ArchiveStorage>
    {
        public ArchiveStorageValidator()
        {
            RuleFor(x => x.Settings).SetValidator(new ArchiveStorageSettingValidator())
                .When(x => x.Settings != null);
        }
    }
}
