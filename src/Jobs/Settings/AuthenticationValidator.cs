/*
 * Validates email-server authentication. The user name is required and at most 50 characters. The
 * password is at most 256 characters and follows the new-or-existing-job password rule.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using BackupClient.Core.Jobs.Helpers;

    using FluentValidation;
    using FluentValidation.Validators;

    public class AuthenticationValidator : AbstractValidator<Authentication>
    {
        public AuthenticationValidator(IJobHelper jobHelper)
        {
            this.RuleFor(x => x.UserName).NotEmpty().MaximumLength(50);
            this.RuleFor(x => x.Password).MaximumLength(256).SetValidator(new AuthenticationPasswordValidator<Authentication>(jobHelper));
        }
    }
}
