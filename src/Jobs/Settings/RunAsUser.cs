/*
 * Named account for running a job, with display names for both fields taken from SharedResources.
 */
using BackupClient.Core.Attributes;
using BackupClient.Shared.UI.Resources;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public class RunAsUser : RunAs
{
    public const string OdataType = "#RunAs.RunAsUser";

    [Display(Name = nameof(SharedResources.UserName), ResourceType = typeof(SharedResources))]
    public string UserName { get; set; } = null!;

    /// <summary>
    /// Newtonsoft.Json omits Password when it is null instead of writing a null value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [SerializeAsNullValue]
    [Display(Name = nameof(SharedResources.Password), ResourceType = typeof(SharedResources))]
    public string Password { get; set; } = null!;
}
