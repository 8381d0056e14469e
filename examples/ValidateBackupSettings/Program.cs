/*
 * Checks a backup settings JSON file from the command line. It deserializes the file into
 * BackupSettings with Newtonsoft.Json. It then runs BackupSettingsValidator, passing a helper that
 * describes a new job at the named destination and an ArchiveStorageValidator. It prints "valid"
 * or the error report, and the process exits 0 when valid, 1 when not, and 2 on bad arguments.
 */
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Core.Jobs.Settings;
using BackupClient.Shared.Validation;
using Newtonsoft.Json;

string[] kinds = { "local", "cloud", "s3", "s3compatible" };
// The kind must match one of the four strings exactly, since Contains on the array is
// case-sensitive, so "Cloud" gives the usage error and exit code 2.
if (args.Length != 2 || !File.Exists(args[0]) || !kinds.Contains(args[1]))
{
    Console.Error.WriteLine("usage: ValidateBackupSettings <settings.json> <local|cloud|s3|s3compatible>");
    return 2;
}

var settings = JsonConvert.DeserializeObject<BackupSettings>(File.ReadAllText(args[0]));
// The helper asks for no password or key, so only the rules that depend on the destination change
// from run to run.
var result = new BackupSettingsValidator(new NewJobHelper(args[1]), new ArchiveStorageValidator()).Validate(settings);
Console.Write(result.IsValid ? "valid" + Environment.NewLine : result.GetErrorMessages());
return result.IsValid ? 0 : 1;

// The caller's part: a new job whose destination is the kind named on the command line.
internal class NewJobHelper(string destination) : IBackupJobHelper
{
    public bool IsJobNew() => true;
    public bool RequiresRunAsPassword() => false;
    public bool RequiresEmailServerPassword() => false;
    public bool RequiresEncryptionKey() => false;
    /// <summary>
    /// Only the exact string "cloud" counts, and the other destination checks compare the same way.
    /// </summary>
    public bool IsDestinationACloudDevice() => destination == "cloud";
    public bool IsNotDestinationACloudDevice() => destination != "cloud";
    public bool IsDestinationAnAmazonS3Device() => destination == "s3";
    public bool IsAmazonS3CompatibleDevice() => destination == "s3compatible";
    public bool IsLocalStorageDevice() => destination == "local";
    public EncryptionType GetEncryptionType() => EncryptionType.None;
}
