/*
 * Decides whether an empty email-server password is acceptable. Any non-empty value passes. An
 * empty one fails for a new job. For an existing job it fails only when the job helper reports
 * that the server requires a password.
 */
namespace BackupClient.Core.Jobs.Settings
{
    using BackupClient.Core.Jobs.Helpers;

    using FluentValidation;
    using FluentValidation.Validators;

    public class AuthenticationPasswordValidator<T> : IPropertyValidator<Authentication, string>
    {
        private readonly IJobHelper jobHelper;

        public AuthenticationPasswordValidator(IJobHelper jobHelper)
        {
            this.jobHelper = jobHelper;
        }

        public string Name => "AuthenticationPasswordValidator";

        public bool IsValid(ValidationContext<Authentication> context, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return true;
            }

            if (this.jobHelper.IsJobNew())
            {
                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }

                return true;
            }

            // An existing job reaching this point has no password entered, which passes unless the
            // helper says one is required.
            if (this.jobHelper.RequiresEmailServerPassword())
            {
                return false;
            }

            return true;
        }

        public string GetDefaultMessageTemplate(string errorCode)
        {
            return "'Password' must not be empty.";
        }
    }
}
