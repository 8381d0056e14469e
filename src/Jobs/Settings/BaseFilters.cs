/*
 * Abstract, memberless root for a job's filter setting, which lets Newtonsoft.Json,
 * System.Text.Json and DataContract serialization resolve Filters or NoFilters from a
 * discriminator. The two JSON libraries use differently formed names.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;

namespace BackupClient.Core.Jobs.Settings
{
    [KnownType(typeof(Filters))]
    [KnownType(typeof(NoFilters))]
    [Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
    [JsonInheritanceAttribute("#Filters.Filters", typeof(Filters))]
    [JsonInheritanceAttribute("#Filters.NoFilters", typeof(NoFilters))]
    [JsonPolymorphic]
    [JsonDerivedType(typeof(Filters), "Filters")]
    [JsonDerivedType(typeof(NoFilters), "NoFilters")]
    public abstract class BaseFilters
    {
   
    }
}
