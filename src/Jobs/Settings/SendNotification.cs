/*
 * Declares the SendNotification enum for settings; it names no values.
 */
namespace BackupClient.Core.Jobs.Settings;

public enum SendNotification
{
}
