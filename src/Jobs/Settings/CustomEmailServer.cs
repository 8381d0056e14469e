/*
 * Holds the settings for a user-defined mail server. The Display attributes pull localized labels
 * from SharedResources, and CustomEmailServerValidator enforces the ranges and required fields.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BackupClient.Core.Jobs.Settings
{
    public class CustomEmailServer : EmailServer
    {
        /// <summary>
        /// Matches the '#EmailServer.CustomEmailServer' discriminator that EmailServer declares for
        /// Newtonsoft.Json.
        /// </summary>
        public const string OdataType = "#EmailServer.CustomEmailServer";

        /// <summary>
        /// Null strings are left out of Newtonsoft.Json output. The numeric and boolean properties
        /// below carry no such setting and are always written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Sender_Name), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public string SenderName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Sender_Email_Address), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public string SenderEmail { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Server_Address), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public string Address { get; set; }

        /// <summary>
        /// A plain int that defaults to 0, which falls outside the validator's 1–65535 range, so an
        /// unset port fails validation.
        /// </summary>
        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Server_Port), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public int Port { get; set; }

        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Enable_SSL), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public bool? SSL { get; set; }

        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Retry_Count), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public int? MaximumNumberOfRetries { get; set; }

        [Display(Name = nameof(Shared.UI.Resources.SharedResources.Timeout__Seconds_), ResourceType = typeof(Shared.UI.Resources.SharedResources))]
        public int? TimeoutInSeconds { get; set; }

        /// <summary>
        /// Serialized polymorphically as Authentication or NoAuthentication through the attributes
        /// on EmailServerAuthentication.
        /// </summary>
        public EmailServerAuthentication Authentication { get; set; }
    }
}
