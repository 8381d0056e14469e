/*
 * Adds FluentValidation rules for backup job settings: file names, path length including an
 * appended directory, e-mail addresses, and encryption and device-specific values. Most device
 * rules pair Equal with a fixed value and a When condition from IJobHelper. The When is scoped by
 * ApplyConditionTo.CurrentValidator, so only that validator is skipped. The conditions ask the
 * helper at validation time and ignore the validated object.
 */
using BackupClient.Core.Helpers.Extensions;
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Core.Jobs.Settings;

namespace BackupClient.Core.Validation
{
    public static class JobValidatorExtensions
    {
        public static FluentValidation.IRuleBuilderOptions<T, string> IsValidWindowsFilename<T>(
            this FluentValidation.IRuleBuilder<T, string> ruleBuilder) =>
            ruleBuilder.Must(fileName => fileName.IsValidWindowsFilename()).WithMessage("'{PropertyValue}' is not a valid Windows file name.");

        /// <summary>
        /// Counts the length the path will have once the directory is appended. For a drive path
        /// like 'D:\Backups' (10 chars) with directory 'Job1', Path.Combine gives
        /// 'D:\Backups\Job1', 15 chars, which fails a limit of 12. Paths without a colon at index
        /// 1, or already ending in '\Job1', are measured as entered. Null or empty counts as 0 and
        /// passes.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<T, string> MaximumLengthWithAppendedDirectory<T>(
            this FluentValidation.IRuleBuilder<T, string> ruleBuilder, int maximumLength, string directory)
        {
            return ruleBuilder.Must((rootObject, path, context) =>
            {
                // MaxLength and CharCount are added as message arguments so the message shows both
                // numbers.
                context.MessageFormatter.AppendArgument("MaxLength", maximumLength);

                var length = 0;
                if (!string.IsNullOrEmpty(path))
                {
                    var expandedPath = path;
                    if (expandedPath.IndexOf(':').Equals(1) && !expandedPath.EndsWith(@"\" + directory))
                    {
                        expandedPath = System.IO.Path.Combine(expandedPath, directory);
                    }

                    length = expandedPath.Length;
                }

                context.MessageFormatter.AppendArgument("CharCount", length);
                return length <= maximumLength;
            })
            .WithMessage("The length of '{PropertyName}' must be {MaxLength} characters or fewer. You entered {CharCount} characters.");
        }

        /// <summary>
        /// Fixed to SendEmailNotifications and delegates the whole check to EmailAddressValidator.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<SendEmailNotifications, string> OneOrMoreEmailAddresses(
            this FluentValidation.IRuleBuilder<SendEmailNotifications, string> ruleBuilder) =>
            ruleBuilder.SetValidator(new EmailAddressValidator());

        /// <summary>
        /// The key must be blank when encryption is None or the destination is a cloud device.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, string> EmptyWhenEncryptionTypeIsNoneOrDestinationIsACloudDevice(this FluentValidation.IRuleBuilder<BackupSettings, string> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.Empty().When(x => x.Encryption == EncryptionType.None || jobHelper.IsDestinationACloudDevice(), FluentValidation.ApplyConditionTo.CurrentValidator);

        /// <summary>
        /// Requires a value only when encryption is on, no EncryptionKey is stored yet, the
        /// destination is not cloud, and the job is new or the helper says a key is required. An
        /// existing job that needs no key may leave it blank.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, string> NotEmptyWhenEncryptionTypeIsNotNoneAndDestinationIsNotACloudDevice(this FluentValidation.IRuleBuilder<BackupSettings, string> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.NotEmpty().When(x => x.Encryption != EncryptionType.None && string.IsNullOrEmpty(x.EncryptionKey) && jobHelper.IsNotDestinationACloudDevice() && (jobHelper.IsJobNew() || jobHelper.RequiresEncryptionKey()), FluentValidation.ApplyConditionTo.CurrentValidator);

        /// <summary>
        /// Both wrappers pass a bool to EqualWhenDestinationIsACloudStorageDevice, which takes
        /// IRuleBuilder and so accepts this initial builder.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, bool> TrueWhenDestinationIsACloudStorageDevice(this FluentValidation.IRuleBuilderInitial<BackupSettings, bool> ruleBuilder, IJobHelper jobHelper) =>
            EqualWhenDestinationIsACloudStorageDevice(ruleBuilder, true, jobHelper);

        public static FluentValidation.IRuleBuilderOptions<BackupSettings, bool> FalseWhenDestinationIsACloudStorageDevice(this FluentValidation.IRuleBuilderInitial<BackupSettings, bool> ruleBuilder, IJobHelper jobHelper) =>
            EqualWhenDestinationIsACloudStorageDevice(ruleBuilder, false, jobHelper);

        /// <summary>
        /// Equal compares against the fixed value. The value is formatted into the message when the
        /// rule is built, so true shows as 'True'.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> EqualWhenDestinationIsACloudStorageDevice<TProperty>(this FluentValidation.IRuleBuilder<BackupSettings, TProperty> ruleBuilder, TProperty value, IJobHelper jobHelper)
        {
            return ruleBuilder.Equal(x => value)
                .WhenDestinationIsACloudStorageDevice(jobHelper)
                .WithMessage($"'{{PropertyName}}' must be '{value}' when the target destination is a cloud storage device.");
        }

        /// <summary>
        /// Same pattern as the cloud rule, but gated by the Amazon S3 check. The S3-compatible and
        /// local variants below differ only in the helper method they ask.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> EqualWhenDestinationIsAnAmazonS3Device<TProperty>(this FluentValidation.IRuleBuilder<BackupSettings, TProperty> ruleBuilder, TProperty value, IJobHelper jobHelper)
        {
            return ruleBuilder.Equal(x => value)
                .WhenDestinationIsAnAmazonS3Device(jobHelper)
                .WithMessage($"'{{PropertyName}}' must be '{value}' when the target destination is an Amazon S3 device.");
        }

        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> EqualWhenDestinationIsAnAmazonS3CompatibleDevice<TProperty>(this FluentValidation.IRuleBuilder<BackupSettings, TProperty> ruleBuilder, TProperty value, IJobHelper jobHelper)
        {
            return ruleBuilder.Equal(x => value)
                .WhenDestinationIsAnAmazonS3CompatibleDevice(jobHelper)
                .WithMessage($"'{{PropertyName}}' must be '{value}' when the target destination is an Amazon S3 compatible device.");
        }

        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> EqualWhenDestinationIsALocalStorageDevice<TProperty>(this FluentValidation.IRuleBuilder<BackupSettings, TProperty> ruleBuilder, TProperty value, IJobHelper jobHelper)
        {
            return ruleBuilder.Equal(x => value)
                .WhenDestinationIsALocalStorageDevice(jobHelper)
                .WithMessage($"'{{PropertyName}}' must be '{value}' when the target destination is a local storage device.");
        }

        /// <summary>
        /// Each When helper ignores the settings object and asks jobHelper every time the rule
        /// runs, so the result follows the helper's current state.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> WhenDestinationIsACloudStorageDevice<TProperty>(this FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.When(x => jobHelper.IsDestinationACloudDevice(), FluentValidation.ApplyConditionTo.CurrentValidator);
        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> WhenDestinationIsAnAmazonS3Device<TProperty>(this FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.When(x => jobHelper.IsDestinationAnAmazonS3Device(), FluentValidation.ApplyConditionTo.CurrentValidator);

        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> WhenDestinationIsAnAmazonS3CompatibleDevice<TProperty>(this FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.When(x => jobHelper.IsAmazonS3CompatibleDevice(), FluentValidation.ApplyConditionTo.CurrentValidator);

        public static FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> WhenDestinationIsALocalStorageDevice<TProperty>(this FluentValidation.IRuleBuilderOptions<BackupSettings, TProperty> ruleBuilder, IJobHelper jobHelper) =>
            ruleBuilder.When(x => jobHelper.IsLocalStorageDevice(), FluentValidation.ApplyConditionTo.CurrentValidator);
    }
}
