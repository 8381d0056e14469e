/*
 * Carries the optional retention policy for archive storage, left out of the JSON when null.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using FluentValidation;
    using FluentValidation.Validators;

    using Newtonsoft.Json;

    public class ArchiveStorageSetting
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Retention Retention { get; set; }
    }
}
