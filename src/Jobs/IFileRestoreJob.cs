/*
 * Marks a job as a file-restore job; tests show that its name rules are skipped.
 */
namespace BackupClient.Core.Jobs
{
    public interface IFileRestoreJob : IJob
    {
    }
}
