/*
 * Settable commands to run before and after a job, held as plain strings.
 */
namespace BackupClient.Core.Jobs.Settings;

public interface ICustomCommandsSetting
{
    string CommandToRunBeforeJob { get; set; }

    string CommandToRunAfterJob { get; set; }
}
