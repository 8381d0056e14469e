/*
 * Limits the before-job and after-job commands to 256 characters for any ICustomCommandsSetting
 * type, so a settings validator can Include these rules.
 */
using FluentValidation;

namespace BackupClient.Core.Jobs.Settings
{
    public class CustomCommandsValidator<T> : AbstractValidator<T> where T : ICustomCommandsSetting
    {
        public CustomCommandsValidator()
        {
            RuleFor(x => x.CommandToRunBeforeJob)
                .MaximumLength(256);

            RuleFor(x => x.CommandToRunAfterJob)
                .MaximumLength(256);
        }
    }
}
