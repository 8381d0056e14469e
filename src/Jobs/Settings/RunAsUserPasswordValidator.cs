/*
 * Decides whether an empty RunAsUser password is acceptable, using the job state that IJobHelper
 * reports.
 */
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Shared.UI.Resources;
using FluentValidation;
using FluentValidation.Validators;

namespace BackupClient.Core.Jobs.Settings;

internal class RunAsUserPasswordValidator : PropertyValidator<RunAsUser, string>
{
    private readonly IJobHelper jobHelper;

    public RunAsUserPasswordValidator(IJobHelper jobHelper)
    {
        this.jobHelper = jobHelper;
    }

    public override string Name => nameof(RunAsUserPasswordValidator);

    /// <summary>
    /// Any non-empty value passes. An empty one fails for a new job, and fails for an existing job
    /// only when RequiresRunAsPassword returns true.
    /// </summary>
    public override bool IsValid(ValidationContext<RunAsUser> context, string? value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            return true;
        }

        if (jobHelper.IsJobNew())
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return true;
        }

        if (jobHelper.RequiresRunAsPassword())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reuses FluentValidation's localized NotEmptyValidator text, trimmed, as the default message.
    /// </summary>
    protected override string GetDefaultMessageTemplate(string errorCode) => Localized(errorCode, "NotEmptyValidator").Trim();
}
