/*
 * FluentValidation rules for one selection: the path must be non-empty, and because the cascade
 * stops at the first failure, only a non-empty path is then checked as a Windows or network path,
 * giving one error rather than two.
 */
using BackupClient.Shared.Validation;
using FluentValidation;

namespace BackupClient.Core.Jobs
{
    public class BackupSourceSelectionValidator : AbstractValidator<BackupSourceSelection>
    {
        public BackupSourceSelectionValidator()
        {
            RuleFor(x => x.Path)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .IsValidWindowsOrNetworkPath();
        }
    }
}
