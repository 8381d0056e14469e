/*
 * Holds backup job settings, with defaults for a new object: quick verification, empty folders
 * included, no email notifications, running as the logged-in user, no filters and infinite
 * retention. Network credentials are stored as one possibly domain-qualified user name string, and
 * two internal properties split it into domain and user parts. Secrets and optional commands are
 * left out of the JSON when null. ArchiveStorage starts as null.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    using BackupClient.Core.Attributes;
    using BackupClient.Shared.UI.Resources;

    using Newtonsoft.Json;

    public class BackupSettings : Settings, IHasEmailSettings, ICustomCommandsSetting
    {
        public BackupSettings()
        {
            this.Verification = BackupVerifyMode.Quick;
            this.BackupEmptyFolders = true;
            this.Email = new NoEmailNotifications();
        }

        public RunAs RunAs { get; set; } = new RunAsLoggedInUser();

        [Display(Name = "Verify_Mode", ResourceType = typeof(SharedResources))]
        public BackupVerifyMode Verification { get; set; }

        [Display(Name = "Compression", ResourceType = typeof(SharedResources))]
        public bool Compression { get; set; }

        [Display(Name = "Include_access_control_lists_ACLs", ResourceType = typeof(SharedResources))]
        public bool BackupAccessControlList { get; set; }

        [Display(Name = "Eject_media", ResourceType = typeof(SharedResources))]
        public bool AutomaticallyEjectMedia { get; set; }

        [Display(Name = "Create_shadow_copy", ResourceType = typeof(SharedResources))]
        public bool BackupOpenFilesUsingVolumeShadowCopyService { get; set; }

        [Display(Name = "Include_empty_folders", ResourceType = typeof(SharedResources))]
        public bool BackupEmptyFolders { get; set; }

        [Display(Name = "Detect_changed_destination_drive_letter", ResourceType = typeof(SharedResources))]
        public bool EnableDriveLetterManagement { get; set; }

        [Display(Name = "After_back_up_power_operation", ResourceType = typeof(SharedResources))]
        public AfterBackupAction AfterJobAction { get; set; }

        [Display(Name = "Backup_type", ResourceType = typeof(SharedResources))]
        public BackupType BackupMode { get; set; }

        [Display(Name = "Write_mode", ResourceType = typeof(SharedResources))]
        public BackupWriteMode WriteMode { get; set; }

        /// <summary>
        /// Starts as NoFilters rather than null, so a newly built object already has a filter
        /// object.
        /// </summary>
        public BaseFilters Filters { get; set; } = new NoFilters();

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Retention Retention { get; set; } = new InfiniteRetention();

        [Display(Name = "Print_Log", ResourceType = typeof(SharedResources))]
        public bool PrintLog { get; set; }

        public BaseEmailSettings Email { get; set; }

        public SendNotification NotificationCondition { get; set; }

        public EncryptionType Encryption { get; set; }

        /// <summary>
        /// Like the network password, this is marked SerializeAsNullValue and is left out of the
        /// JSON when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [SerializeAsNullValue]
        public string EncryptionKey { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NetworkCredentialsDomainUserName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [SerializeAsNullValue]
        public string NetworkCredentialsPassword { get; set; }

        /// <summary>
        /// Returns the part before the first backslash, so "CORP\alice" gives "CORP". A name
        /// without a backslash, or a null value, gives null.
        /// </summary>
        internal string NetworkCredentialsDomain
        {
            get
            {
                if (this.NetworkCredentialsDomainUserName != null)
                {
                    if (this.NetworkCredentialsDomainUserName.Contains("\\"))
                    {
                        return this.NetworkCredentialsDomainUserName.Split('\\').FirstOrDefault();
                    }

                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the part after the first backslash, so "CORP\alice" gives "alice". With no
        /// backslash the whole string is returned, and null gives null. For "a\b\c" only "b" comes
        /// back, because Skip(1) takes the second of the three split parts.
        /// </summary>
        internal string NetworkCredentialsUserName
        {
            get
            {
                if (this.NetworkCredentialsDomainUserName != null)
                {
                    if (this.NetworkCredentialsDomainUserName.Contains("\\"))
                    {
                        return this.NetworkCredentialsDomainUserName.Split('\\').Skip(1).FirstOrDefault();
                    }

                    return this.NetworkCredentialsDomainUserName;
                }

                return null;
            }
        }

        /// <summary>
        /// Both the before-job and after-job commands are optional and are left out of the JSON
        /// when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = "Run_before_backup", ResourceType = typeof(SharedResources))]
        public string CommandToRunBeforeJob { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = "Run_after_backup", ResourceType = typeof(SharedResources))]
        public string CommandToRunAfterJob { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until set. ArchiveStorageValidator checks its Settings
        /// only when they are non-null.
        /// </summary>
        public ArchiveStorage ArchiveStorage { get; set; }
    }
}
