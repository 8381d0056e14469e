/*
 * Retention whose Period counts months, identified by its OdataType.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public class RetentionWithMonths : RetentionWithPeriod
{
    public const string OdataType = "#Retention.RetentionWithMonths";
}
