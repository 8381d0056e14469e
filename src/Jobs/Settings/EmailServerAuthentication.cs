/*
 * Abstract, memberless root for mail server authentication. It maps discriminators to
 * Authentication or NoAuthentication for Newtonsoft.Json ('#EmailServerAuthentication.' names),
 * for System.Text.Json (bare names) and for DataContract known types.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;

namespace BackupClient.Core.Jobs.Settings
{
    [KnownType(typeof(Authentication))]
    [KnownType(typeof(NoAuthentication))]
    [Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
    [JsonInheritanceAttribute("#EmailServerAuthentication.Authentication", typeof(Authentication))]
    [JsonInheritanceAttribute("#EmailServerAuthentication.NoAuthentication", typeof(NoAuthentication))]
    [JsonPolymorphic]
    [JsonDerivedType(typeof(Authentication), "Authentication")]
    [JsonDerivedType(typeof(NoAuthentication), "NoAuthentication")]
    public abstract class EmailServerAuthentication
    {
    }
}
