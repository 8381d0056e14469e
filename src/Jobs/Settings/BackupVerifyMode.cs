/*
 * Verification modes: None is 0 and so the default, and Quick is 1.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum BackupVerifyMode
{
    None,
    Quick
}
