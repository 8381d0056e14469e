/*
 * Encryption choice; None is the default, and cloud destinations compare it with the device's
 * type.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum EncryptionType
{
    None,
    Aes256
}
