/*
 * Abstract base for retention policies, registered for three serializers. Newtonsoft reads the
 * "#Retention.*" discriminator through OdataTypeJsonInheritanceConverter. System.Text.Json uses
 * the class name as its discriminator, and KnownType lists the subtypes for data contract
 * serialization. A new subtype needs an entry in all three lists.
 */
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;

namespace BackupClient.Core.Jobs.Settings
{
    [Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
    [JsonInheritance("#Retention.RetentionWithYears", typeof(RetentionWithYears))]
    [JsonInheritance("#Retention.RetentionWithMonths", typeof(RetentionWithMonths))]
    [JsonInheritance("#Retention.RetentionWithDays", typeof(RetentionWithDays))]
    [JsonInheritance("#Retention.InfiniteRetention", typeof(InfiniteRetention))]
    [JsonPolymorphic]
    [JsonDerivedType(typeof(RetentionWithYears), nameof(RetentionWithYears))]
    [JsonDerivedType(typeof(RetentionWithMonths), nameof(RetentionWithMonths))]
    [JsonDerivedType(typeof(RetentionWithDays), nameof(RetentionWithDays))]
    [JsonDerivedType(typeof(InfiniteRetention), nameof(InfiniteRetention))]
    [KnownType(typeof(RetentionWithYears))]
    [KnownType(typeof(RetentionWithMonths))]
    [KnownType(typeof(RetentionWithDays))]
    [KnownType(typeof(InfiniteRetention))]
    public abstract class Retention
    {
    }
}
