/*
 * Holds email-server authentication as a user name and a password, each with a localized display
 * name. The password is marked SerializeAsNullValue and is left out of the JSON when null.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using System.ComponentModel.DataAnnotations;

    using BackupClient.Core.Attributes;
    using BackupClient.Shared.UI.Resources;

    using Newtonsoft.Json;

    public class Authentication : EmailServerAuthentication
    {
        public const string OdataType = "#EmailServerAuthentication.Authentication";

        [Display(Name = "User_name", ResourceType = typeof(SharedResources))]
        public string UserName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [SerializeAsNullValue]
        [Display(Name = "Password", ResourceType = typeof(SharedResources))]
        public string Password { get; set; }
    }
}
