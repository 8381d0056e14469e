/*
 * Gives settings a settable Email part typed as BaseEmailSettings.
 */
namespace BackupClient.Core.Jobs.Settings;

public interface IHasEmailSettings
{
    BaseEmailSettings Email { get; set; }
}
