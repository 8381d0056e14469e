/*
 * Overwrite policy enum; OverwriteAlways is its single member, with value 0.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum OverwriteMode
{
    OverwriteAlways
}
