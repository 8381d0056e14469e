/*
 * E-mail notification settings: the server, the recipient lists, the subject and whether to attach
 * log files. Newtonsoft.Json leaves out To, CC and Subject when they are null, and To and CC get
 * localized display names.
 */
using BackupClient.Shared.UI.Resources;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Settings;

public class SendEmailNotifications : BaseEmailSettings
{
    public const string OdataType = "#Email.SendEmailNotifications";

    public EmailServer EmailServer { get; set; } = null!;

    public bool AttachLogFiles { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [Display(Name = nameof(SharedResources.To), ResourceType = typeof(SharedResources))]
    public string To { get; set; } = null!;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [Display(Name = nameof(SharedResources.Cc), ResourceType = typeof(SharedResources))]
    public string CC { get; set; } = null!;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Subject { get; set; } = null!;
}
