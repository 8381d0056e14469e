/*
 * Marks a job helper as belonging to a restore job and adds no members.
 */
namespace BackupClient.Core.Jobs.Helpers;

public interface IRestoreJobHelper : IJobHelper
{
}
