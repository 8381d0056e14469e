/*
 * Lists the questions validators ask about the job being checked. They cover whether the job is
 * new, which passwords or key it requires, which kind of destination it targets, and the device's
 * encryption type.
 */
using BackupClient.Core.Jobs.Settings;

namespace BackupClient.Core.Jobs.Helpers;

public interface IJobHelper
{
    bool IsJobNew();

    bool RequiresRunAsPassword();

    bool RequiresEmailServerPassword();

    bool RequiresEncryptionKey();

    bool IsDestinationACloudDevice();

    bool IsNotDestinationACloudDevice();

    bool IsDestinationAnAmazonS3Device();

    bool IsAmazonS3CompatibleDevice();

    bool IsLocalStorageDevice();

    EncryptionType GetEncryptionType();
}
