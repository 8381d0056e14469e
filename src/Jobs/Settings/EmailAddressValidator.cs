/*
 * Validates a semicolon-separated list of e-mail addresses for SendEmailNotifications. It fails on
 * an empty value or at the first entry the EmailValidation library rejects.
 */
using System.ComponentModel.DataAnnotations;
using EmailValidation;
using FluentValidation;
using FluentValidation.Validators;

namespace BackupClient.Core.Jobs.Settings
{
    internal class EmailAddressValidator : PropertyValidator<SendEmailNotifications, string>
    {
        public override string Name => "EmailAddressValidator";

        public override bool IsValid(ValidationContext<SendEmailNotifications> context, string value)
        {
            if (string.IsNullOrEmpty(value)) {
                return false;
            }

            string[] emailArray = value.Split(';');

            for (int i = 0; i < emailArray.Length; i++) {
                if (EmailValidator.Validate(emailArray[i].Trim()) == false) {
                    return false; // Found an invalid email address.
                }
            }

            return true;
        }

        protected override string GetDefaultMessageTemplate(string errorCode)
        {
            // Looks up a localized message template, falling back to the 'EmailValidator' key.
            return Localized(errorCode, "EmailValidator");
        }
    }
}
