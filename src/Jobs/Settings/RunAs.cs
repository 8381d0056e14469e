/*
 * Abstract base naming the account a job runs under, either the logged-in user or a named user. It
 * is registered for DataContract, Newtonsoft.Json and System.Text.Json polymorphism, and the
 * JsonInheritance strings equal each subtype's OdataType.
 */
using BackupClient.Core.Serialization;
using Newtonsoft.Json;
using NJsonSchema.Converters;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

[KnownType(typeof(RunAsLoggedInUser))]
[KnownType(typeof(RunAsUser))]
[Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
[JsonInheritance("#RunAs.RunAsLoggedInUser", typeof(RunAsLoggedInUser))]
[JsonInheritance("#RunAs.RunAsUser", typeof(RunAsUser))]
[JsonPolymorphic]
[JsonDerivedType(typeof(RunAsLoggedInUser), nameof(RunAsLoggedInUser))]
[JsonDerivedType(typeof(RunAsUser), nameof(RunAsUser))]
public abstract class RunAs
{
}
