/*
 * Rules for notification e-mail settings, covering recipients, subject length and the server.
 */
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Core.Validation;
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings;

public class SendEmailNotificationsValidator : AbstractValidator<SendEmailNotifications>
{
    public SendEmailNotificationsValidator(IJobHelper jobHelper)
    {
        RuleFor(x => x.To)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .MaximumLength(128)
            .OneOrMoreEmailAddresses();

        // The When condition covers only the address-list check, so an empty CC passes, while the
        // length limit always applies.
        RuleFor(x => x.CC)
            .Cascade(CascadeMode.Stop)
            .MaximumLength(128)
            .OneOrMoreEmailAddresses()
            .When(x => !string.IsNullOrEmpty(x.CC), ApplyConditionTo.CurrentValidator);

        RuleFor(x => x.Subject).MaximumLength(30000);

        // The inheritance validator applies CustomEmailServerValidator only when EmailServer's
        // runtime type is the one that validator targets; other server subtypes get no rules here.
        RuleFor(x => x.EmailServer).SetInheritanceValidator(x => x.Add(new CustomEmailServerValidator(jobHelper)));
    }
}
