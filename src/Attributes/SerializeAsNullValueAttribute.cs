/*
 * Declares a marker attribute with no members that can be placed only on properties.
 */
namespace BackupClient.Core.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class SerializeAsNullValueAttribute : Attribute
{
}
