/*
 * Gives a job's name and its list of source selections, both read-only here.
 */
using System.Collections.Generic;

namespace BackupClient.Core.Jobs
{
    public interface IJob
    {
        string JobName { get; }

        IList<BackupSourceSelection> Selections { get; }
    }
}
