/*
 * Checks a custom mail server's sender, address, port, retry and timeout limits, and passes its
 * authentication object to AuthenticationValidator according to its subtype.
 */
using BackupClient.Core.Jobs.Helpers;
using FluentValidation;
using BackupClient.Shared.UI.Resources;
using EmailValidation;

namespace BackupClient.Core.Jobs.Settings
{
    public class CustomEmailServerValidator : AbstractValidator<CustomEmailServer> {

        public CustomEmailServerValidator(IJobHelper jobHelper) {

            RuleFor(x => x.SenderName)
                .NotEmpty()
                .MaximumLength(50);

            // Cascade stop means an empty or over-long address reports one error, and the library
            // format check only sees non-empty values of up to 128 characters.
            RuleFor(x => x.SenderEmail)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .MaximumLength(128)
                .Must(x => EmailValidator.Validate(x))
                    .WithMessage("'{PropertyName}' is not a valid email address.");

            RuleFor(x => x.Address)
                .NotEmpty()
                .MaximumLength(50);

            RuleFor(x => x.Port)
                .InclusiveBetween(1, 65535);

            RuleFor(x => x.MaximumNumberOfRetries)
                .InclusiveBetween(1, 5);

            RuleFor(x => x.TimeoutInSeconds)
                .InclusiveBetween(1, 30);

            // Only the Authentication subtype is checked; NoAuthentication has no registered
            // validator and passes.
            RuleFor(x => x.Authentication) // Email server authentication.
                .SetInheritanceValidator(x =>
                    x.Add(new AuthenticationValidator(jobHelper)));
        }
    }
}
