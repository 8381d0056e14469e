/*
 * One source path chosen for a job, held as a settable string.
 */
namespace BackupClient.Core.Jobs
{
    public class BackupSourceSelection
    {
        public string Path { get; set; }
    }
}
