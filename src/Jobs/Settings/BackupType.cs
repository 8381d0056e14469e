/*
 * Enum of backup kinds; its single member, Full, has value 0 and is the default.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum BackupType
{
    Full
}
