/*
 * Rules for a named run-as account's user name and password.
 */
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Shared.UI.Resources;
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings;

public class RunAsUserValidator : AbstractValidator<RunAsUser>
{
    public RunAsUserValidator(IJobHelper jobHelper)
    {
        RuleFor(x => x.UserName)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .MaximumLength(50)
            .Must(username => !username.EndsWith("\\", StringComparison.Ordinal) && username.Split('\\').Length <= 2)
            .WithMessage(SharedResources.UserName_must_be_in_the_format__user_name__or__domain_name__user_name__);

        // With no cascade set, both the length check and the password rule can report errors.
        RuleFor(x => x.Password)
            .MaximumLength(256)
            .SetValidator(new RunAsUserPasswordValidator(jobHelper));
    }
}
