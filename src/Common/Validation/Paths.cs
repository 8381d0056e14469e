/*
 * Holds prefix names that path checks match against, such as Network.
 */
namespace BackupClient.Core.Common.Validation
{
    public class Paths
    {
        public const string Network = "Network";
        public const string Tape = "Tape";
    }
}
