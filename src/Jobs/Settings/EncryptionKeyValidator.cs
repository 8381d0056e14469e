/*
 * Decides whether BackupSettings.EncryptionKey may be empty. Encryption None or a cloud
 * destination always passes. Otherwise an empty key fails for a new job, or when the helper says a
 * key is required. Any non-empty key passes, which leaves its length to the other EncryptionKey
 * rules.
 */
using BackupClient.Core.Jobs;
using BackupClient.Core.Jobs.Helpers;
using FluentValidation;
using FluentValidation.Results;
using FluentValidation.Validators;

namespace BackupClient.Core.Jobs.Settings
{
    internal class EncryptionKeyValidator<T> : IPropertyValidator<BackupSettings, string>
    {
        private readonly IJobHelper jobHelper;

        public EncryptionKeyValidator(IJobHelper jobHelper)
        {
            this.jobHelper = jobHelper;
        }

        public string Name => "EncryptionKeyValidator";

        public bool IsValid(ValidationContext<BackupSettings> context, string value)
        {
            if (context.InstanceToValidate.Encryption == EncryptionType.None || jobHelper.IsDestinationACloudDevice())
            {
                return true;
            }

            if (string.IsNullOrEmpty(value))
            {
                // Example: with encryption on, a local destination, an empty key and IsJobNew
                // true, validation fails before RequiresEncryptionKey is consulted.
                if (jobHelper.IsJobNew())
                {
                    return false; // An encryption key must be supplied for new jobs.
                }

                if (jobHelper.RequiresEncryptionKey())
                {
                    return false; // An encryption key must be supplied when updating the properties of a job.
                }

                // An existing job that needs no new key may leave the field empty.
                return true;
            }

            return true;
        }

        /// <summary>
        /// One template is enough because the only failing case is an empty key.
        /// </summary>
        public string GetDefaultMessageTemplate(string errorCode)
        {
            return "'{PropertyName}' must not be empty.";
        }
    }
}
