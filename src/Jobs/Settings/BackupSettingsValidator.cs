/*
 * Validates a BackupSettings instance, and most rules depend on which kind of destination the job
 * helper reports: cloud storage, Amazon S3, S3-compatible storage or a local storage device.
 * Simple fields get length limits or a fixed required value per destination. Nested objects
 * (run-as user, filters, e-mail, retention, archive storage) are handed to their own validators,
 * chosen by the object's runtime subtype where SetInheritanceValidator is used. The rules are
 * built once in the constructor, but the helper is queried each time validation runs, so results
 * follow the helper's current destination.
 */
using BackupClient.Core.Extensions;
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Core.Validation;
using FluentValidation;
using FluentValidation.Results;

namespace BackupClient.Core.Jobs.Settings
{
     public class BackupSettingsValidator : AbstractValidator<BackupSettings>
    {
        public BackupSettingsValidator(IBackupJobHelper jobHelper, IValidator<ArchiveStorage> archiveStorageValidator)
        {
            // Advanced Settings
            RuleFor(x => x.NetworkCredentialsDomain) // Domain
            .MaximumLength(50)
                .OverridePropertyName(x => x.NetworkCredentialsDomainUserName)
                .WithName(x => nameof(BackupSettings.NetworkCredentialsDomain).SplitPascalCase());

            // Domain and user name both report failures under NetworkCredentialsDomainUserName, so
            // both errors attach to the combined field while WithName keeps each one's own display
            // name.
            RuleFor(x => x.NetworkCredentialsUserName) // UserName
            .MaximumLength(50)
                .OverridePropertyName(x => x.NetworkCredentialsDomainUserName)
                .WithName(x => nameof(BackupSettings.NetworkCredentialsUserName).SplitPascalCase());

            // With CascadeMode.Stop, a non-empty value on a local device fails the emptiness check
            // and MaximumLength is not run, so only one error is reported.
            RuleFor(x => x.NetworkCredentialsDomainUserName)
                .Cascade(CascadeMode.Stop)
                .Must(x => string.IsNullOrEmpty(x))
                .WhenDestinationIsALocalStorageDevice(jobHelper)
                .WithMessage("'{PropertyName}' must be empty when the target destination is a local storage device.")
                .MaximumLength(101);

            RuleFor(x => x.NetworkCredentialsPassword) // Password
                .Cascade(CascadeMode.Stop)
                .Must(x => string.IsNullOrEmpty(x))
                .WhenDestinationIsALocalStorageDevice(jobHelper)
                .WithMessage("'{PropertyName}' must be empty when the target destination is a local storage device.")
                .MaximumLength(256);

            // Custom Commands
            Include(new CustomCommandsValidator<BackupSettings>());

            // Run As
            RuleFor(x => x.RunAs).SetInheritanceValidator(x =>
                   x.Add(new RunAsUserValidator(jobHelper)));

            // Filters
            RuleFor(x => x.Filters)
                .Must(x => x is NoFilters || x == null)
                .WhenDestinationIsAnAmazonS3CompatibleDevice(jobHelper)
                .WithMessage("'{PropertyName}' must be 'NoFilters' when the target destination is an Amazon S3 compatible device.")
                .SetInheritanceValidator(x =>
                    x.Add(new FiltersValidator(jobHelper))); // Filters

            // Email Settings
            RuleFor(x => x.Email).SetInheritanceValidator(x =>
                x.Add(new SendEmailNotificationsValidator(jobHelper)));

            // Each destination pins the value: cloud requires true, while S3-compatible and local
            // devices require false. For example, Compression = true on a local device fails.
            RuleFor(x => x.Compression) // Compression
                .TrueWhenDestinationIsACloudStorageDevice(jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(false, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(false, jobHelper);

            RuleFor(x => x.AutomaticallyEjectMedia) // Eject
                .FalseWhenDestinationIsACloudStorageDevice(jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(false, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(false, jobHelper);

            RuleFor(x => x.EnableDriveLetterManagement) // PowerShell manager
                .FalseWhenDestinationIsACloudStorageDevice(jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(false, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(false, jobHelper);

            RuleFor(x => x.BackupEmptyFolders) // Save folders
                .FalseWhenDestinationIsACloudStorageDevice(jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(true, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(true, jobHelper);

            // Amazon S3 and S3-compatible destinations are tested by separate helper predicates
            // and expect different modes (Overwrite versus Append), so the helper's classification
            // decides which rule fires.
            RuleFor(x => x.WriteMode) // Write mode 
                .EqualWhenDestinationIsACloudStorageDevice(BackupWriteMode.Append, jobHelper)
                .EqualWhenDestinationIsAnAmazonS3Device(BackupWriteMode.Overwrite, jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(BackupWriteMode.Append, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(BackupWriteMode.Append, jobHelper);

            RuleFor(x => x.Verification) // Verification
                .EqualWhenDestinationIsACloudStorageDevice(BackupVerifyMode.None, jobHelper)
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(BackupVerifyMode.Quick, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(BackupVerifyMode.Quick, jobHelper);

            // Cloud destinations must match whatever GetEncryptionType returns at validation time.
            // The doubled braces in the interpolated string leave a literal {PropertyName} for
            // FluentValidation to fill in.
            RuleFor(x => x.Encryption)
                .Equal(x => jobHelper.GetEncryptionType())
                .WhenDestinationIsACloudStorageDevice(jobHelper)
                .WithMessage($"'{{PropertyName}}' must match the device's encryption type when the target destination is a cloud storage device.")
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(EncryptionType.None, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(EncryptionType.None, jobHelper);

            // MinimumLength(8) applies only when Encryption is not None and a key is given, because
            // ApplyConditionTo.CurrentValidator limits the condition to that one validator.
            // MaximumLength(20) always applies, and EncryptionKeyValidator then adds the new-job
            // requirement. Example: a 5-character key with encryption on fails the minimum, and a
            // 25-character key fails the maximum whatever the setting.
            RuleFor(x => x.EncryptionKey)
                .EmptyWhenEncryptionTypeIsNoneOrDestinationIsACloudDevice(jobHelper)
                .NotEmptyWhenEncryptionTypeIsNotNoneAndDestinationIsNotACloudDevice(jobHelper)
                .MinimumLength(8)
                .When(x => x.Encryption != EncryptionType.None && !string.IsNullOrEmpty(x.EncryptionKey), ApplyConditionTo.CurrentValidator)
                .MaximumLength(20)
                .SetValidator(new EncryptionKeyValidator<string>(jobHelper));

            // Retention
            RuleFor(x => x.Retention)
                .Must(x => x is InfiniteRetention || x == null)
                .When(x => !jobHelper.IsAmazonS3CompatibleDevice() && !jobHelper.IsLocalStorageDevice(), ApplyConditionTo.CurrentValidator)
                .WithMessage("'{PropertyName}' must be Infinite Retention for the target destination device.")
                .SetInheritanceValidator(x => {
                    // Off S3-compatible and local devices, only InfiniteRetention or null passes.
                    // The inheritance validators then check the year, month and day retention
                    // subtypes, and any subtype without a registered validator, such as
                    // InfiniteRetention, gets no further checks.
                    x.Add(new RetentionWithYearsValidator());
                    x.Add(new RetentionWithMonthsValidator());
                    x.Add(new RetentionWithDaysValidator());
                });

            // The rule is skipped when ArchiveStorage is null, so a missing archive target is
            // allowed.
            RuleFor(x => x.ArchiveStorage)
                .SetValidator(archiveStorageValidator)
                .When(x => x.ArchiveStorage != null);

            // Cloud destinations have no constraint on these two fields here; only S3-compatible
            // and local devices pin them.
            RuleFor(x => x.BackupAccessControlList) // Save access control list
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(false, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(false, jobHelper);

            RuleFor(x => x.BackupMode) // Save type
                .EqualWhenDestinationIsAnAmazonS3CompatibleDevice(BackupType.Full, jobHelper)
                .EqualWhenDestinationIsALocalStorageDevice(BackupType.Full, jobHelper);
        }
    }
}
