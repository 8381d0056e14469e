/*
 * Chooses between appending and overwriting; Append is 0 and so the default.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum BackupWriteMode
{
    Append,
    Overwrite
}
