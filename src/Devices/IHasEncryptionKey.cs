/*
 * Exposes a read-only encryption key string for objects that carry one.
 */
namespace BackupClient.Core.Devices;

public interface IHasEncryptionKey
{
    string EncryptionKey { get; }
}
