/*
 * Supplies the user's time zone, in which schedule date ranges are reported.
 */
namespace BackupClient.Core.Providers;

public interface IUserTimeZoneProvider
{
    TimeZoneInfo UserTimeZoneInfo { get; }
}
