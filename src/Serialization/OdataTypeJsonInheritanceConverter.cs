/*
 * An NJsonSchema inheritance converter that names subtypes in a "@odata.type" JSON property.
 */
using NJsonSchema.Converters;

namespace BackupClient.Core.Serialization;

public class OdataTypeJsonInheritanceConverter : JsonInheritanceConverter
{
    public OdataTypeJsonInheritanceConverter()
        : base("@odata.type")
    {
    }
}
