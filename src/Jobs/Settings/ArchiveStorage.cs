/*
 * Describes a job's archive storage target: an S3-compatible device's id and name plus optional
 * retention settings. A null name or null settings are left out of the JSON.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using Newtonsoft.Json;

    public class ArchiveStorage
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long AmazonS3CompatibleDeviceId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AmazonS3CompatibleDeviceName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ArchiveStorageSetting Settings { get; set; }
    }
}
