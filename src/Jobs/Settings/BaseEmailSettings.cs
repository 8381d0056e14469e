/*
 * Abstract, memberless root for a job's e-mail setting. Its attributes map discriminators to
 * SendEmailNotifications or NoEmailNotifications for Newtonsoft.Json (through
 * OdataTypeJsonInheritanceConverter, using '#Email.'-prefixed names), for System.Text.Json (bare
 * names) and for DataContract known types.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;

namespace BackupClient.Core.Jobs.Settings
{
    [KnownType(typeof(SendEmailNotifications))]
    [KnownType(typeof(NoEmailNotifications))]
    [Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
    [JsonInheritanceAttribute("#Email.SendEmailNotifications", typeof(SendEmailNotifications))]
    [JsonInheritanceAttribute("#Email.NoEmailNotifications", typeof(NoEmailNotifications))]
    [JsonPolymorphic]
    [JsonDerivedType(typeof(SendEmailNotifications), "SendEmailNotifications")]
    [JsonDerivedType(typeof(NoEmailNotifications), "NoEmailNotifications")]
    public abstract class BaseEmailSettings
    {
    }
}
