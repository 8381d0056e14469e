/*
 * Provides test implementations of the interfaces the validators use. JobHelper answers every
 * IJobHelper question from settable properties, so a test chooses which rules apply by setting
 * Destination, New and the Required flags. The backup and restore subclasses only add the marker
 * interfaces the validators are typed against. Job.Make builds a job with one selection per path,
 * and Device carries the fields the device validator in the tests checks.
 */
using BackupClient.Core.Devices;
using BackupClient.Core.Jobs;
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Core.Jobs.Settings;
using BackupClient.Core.Providers;

namespace BackupClient.Core.Tests;

public enum Destination { Local, Cloud, AmazonS3, S3Compatible }

public abstract class JobHelper : IJobHelper
{
    public Destination Destination { get; set; }
    /// <summary>
    /// Because New defaults to true, the new-job password and key rules apply unless a test sets it
    /// to false.
    /// </summary>
    public bool New { get; set; } = true;
    public bool RunAsPasswordRequired { get; set; }
    public bool EmailServerPasswordRequired { get; set; }
    public bool EncryptionKeyRequired { get; set; }
    /// <summary>
    /// Defaults to EncryptionType.None, so cloud tests set it to Aes256 when settings use
    /// encryption.
    /// </summary>
    public EncryptionType DeviceEncryption { get; set; }

    public bool IsJobNew() => New;
    public bool RequiresRunAsPassword() => RunAsPasswordRequired;
    public bool RequiresEmailServerPassword() => EmailServerPasswordRequired;
    public bool RequiresEncryptionKey() => EncryptionKeyRequired;
    public bool IsDestinationACloudDevice() => Destination == Destination.Cloud;
    public bool IsNotDestinationACloudDevice() => Destination != Destination.Cloud;
    public bool IsDestinationAnAmazonS3Device() => Destination == Destination.AmazonS3;
    public bool IsAmazonS3CompatibleDevice() => Destination == Destination.S3Compatible;
    public bool IsLocalStorageDevice() => Destination == Destination.Local;
    public EncryptionType GetEncryptionType() => DeviceEncryption;
}

public class BackupJobHelper : JobHelper, IBackupJobHelper
{
}

public class RestoreJobHelper : JobHelper, IRestoreJobHelper
{
}

public class TimeZoneProvider : IUserTimeZoneProvider
{
    /// <summary>
    /// The schedule test expects Eastern times, so 12:00 UTC on 31 Dec 1969 is shown as 07:00.
    /// </summary>
    public TimeZoneInfo UserTimeZoneInfo { get; } = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
}

public class Job : IJob
{
    public string JobName { get; set; }
    public IList<BackupSourceSelection> Selections { get; set; }

    /// <summary>
    /// With no paths the list is empty rather than null; for example, Make&lt;Job&gt;("Nightly")
    /// has zero selections and fails the item-count rule.
    /// </summary>
    public static T Make<T>(string name, params string[] paths) where T : Job, new() =>
        new T { JobName = name, Selections = paths.Select(p => new BackupSourceSelection { Path = p }).ToList() };
}

public class FileRestoreJob : Job, IFileRestoreJob
{
}

public class Device : IHasEncryptionKey
{
    public string EncryptionKey { get; set; }
    public string ConfirmKey { get; set; }
    public string Url { get; set; }
    public string UserName { get; set; }
    public string FileName { get; set; }
    public string Folder { get; set; }
}
