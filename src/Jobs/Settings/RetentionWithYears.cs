/*
 * Retention whose Period counts years, identified by its OdataType.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public class RetentionWithYears : RetentionWithPeriod
{
    public const string OdataType = "#Retention.RetentionWithYears";
}
