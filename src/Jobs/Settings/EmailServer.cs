/*
 * Abstract, memberless root for the mail server choice, which lets Newtonsoft.Json,
 * System.Text.Json and DataContract serialization pick ObnoLorEmailServer or CustomEmailServer
 * from a discriminator. CustomEmailServer.OdataType repeats the '#EmailServer.' form that
 * Newtonsoft uses.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;

namespace BackupClient.Core.Jobs.Settings
{
    [KnownType(typeof(ObnoLorEmailServer))]
    [KnownType(typeof(CustomEmailServer))]
    [Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
    [JsonInheritanceAttribute("#EmailServer.ObnoLorEmailServer", typeof(ObnoLorEmailServer))]
    [JsonInheritanceAttribute("#EmailServer.CustomEmailServer", typeof(CustomEmailServer))]
    [JsonPolymorphic]
    [JsonDerivedType(typeof(ObnoLorEmailServer), "ObnoLorEmailServer")]
    [JsonDerivedType(typeof(CustomEmailServer), "CustomEmailServer")]
    public abstract class EmailServer
    {
    }
}
