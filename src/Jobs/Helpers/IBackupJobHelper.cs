/*
 * Marks a job helper as belonging to a backup job and adds no members.
 */
namespace BackupClient.Core.Jobs.Helpers;

public interface IBackupJobHelper : IJobHelper
{
}
