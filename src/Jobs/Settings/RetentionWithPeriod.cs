/*
 * Base for retention kinds measured by a byte Period count.
 */
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public abstract class RetentionWithPeriod : Retention
{
    public byte Period { get; set; }
}
