/*
 * Empty abstract base with no members or rules of its own.
 */
namespace BackupClient.Core.Jobs.Settings;

public abstract class Settings
{
}
