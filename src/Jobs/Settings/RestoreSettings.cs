/*
 * Holds a restore job's settings and validates them with FluentValidation. RestoreSettings refers
 * to its filters, email and run-as parts by base type. RestoreSettingsModelValidator attaches a
 * subtype validator to each part and passes the same IJobHelper on, so nested rules can vary with
 * the job kind. The custom command rules are merged in from CustomCommandsValidator.
 */
using System.ComponentModel.DataAnnotations;
using BackupClient.Core.Attributes;
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Shared.Validation;
using FluentValidation;
using FluentValidation.Validators;
using Newtonsoft.Json;

namespace BackupClient.Core.Jobs.Settings
{
    public class RestoreSettings : Settings, IHasEmailSettings, ICustomCommandsSetting
    {
        public BaseFilters Filters { get; set; }

        public BaseEmailSettings Email { get; set; }

        public SendNotification NotificationCondition { get; set; }

        [Display(Name = "Print log")]
        public bool PrintLog { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RestoreLocation { get; set; }

        public RunAs RunAs { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = "Run before restore")]
        public string CommandToRunBeforeJob { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Display(Name = "Run after restore")]
        public string CommandToRunAfterJob { get; set; }

        /// <summary>
        /// Stays OverwriteAlways unless a caller or the incoming JSON sets another mode.
        /// </summary>
        public OverwriteMode OverwriteMode { get; set; } = OverwriteMode.OverwriteAlways;
    }

    public class RestoreSettingsModelValidator : AbstractValidator<RestoreSettings>
    {
        /// <summary>
        /// When isRestoreLocationRequired is false, the whole RestoreLocation rule is skipped, and
        /// any value, null included, passes.
        /// </summary>
        public RestoreSettingsModelValidator(IJobHelper jobHelper, bool isRestoreLocationRequired = true)
        {
            // Cascade Stop ends at the first failure. An empty location reports only NotEmpty, and
            // a location over 32767 characters is never path-checked.
            When(x => isRestoreLocationRequired, () =>
                RuleFor(x => x.RestoreLocation)
                    .Cascade(CascadeMode.Stop)
                    .NotEmpty().When(x => isRestoreLocationRequired, ApplyConditionTo.CurrentValidator)
                    .MaximumLength(32767)
                    .IsValidWindowsOrNetworkPath()
                    .When(x => isRestoreLocationRequired && !string.IsNullOrEmpty(x.RestoreLocation), ApplyConditionTo.CurrentValidator));

            // SetInheritanceValidator picks a validator by runtime subtype, so only RunAs values
            // of RunAsUserValidator's type are checked here.
            RuleFor(x => x.RunAs).SetInheritanceValidator(x =>
            {
                x.Add(new RunAsUserValidator(jobHelper));
            });

            // NoFilters or null skips this rule. A Filters instance gets FiltersValidator with
            // this job helper, which decides its backup or restore date rules.
            When(x => x.Filters != null && x.Filters is Filters, () =>
                RuleFor(x => x.Filters).SetInheritanceValidator(x =>
                {
                    x.Add(new FiltersValidator(jobHelper));
                }));

            RuleFor(x => x.Email).SetInheritanceValidator(x =>
            {
                x.Add(new SendEmailNotificationsValidator(jobHelper));
            });

            Include(new CustomCommandsValidator<RestoreSettings>());
        }
    }
}
