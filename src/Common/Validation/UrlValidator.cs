/*
 * Validates that a string is an absolute http or https URL for the Url rule.
 */
using System;
using FluentValidation.Validators;

namespace BackupClient.Core.Common.Validation
{
    public class UrlValidator<T> : IPropertyValidator<T, string>
    {
#pragma warning disable CS1591
        public string Name => "UrlValidator";
#pragma warning restore CS1591

        public bool IsValid(FluentValidation.ValidationContext<T> context, string value)
        {
            // Null, empty or whitespace fails, so a Url rule also rejects missing values. Beyond
            // that, a relative path or an ftp address fails too.
            if (string.IsNullOrWhiteSpace(value))
                return false;

            return Uri.TryCreate(value, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public string GetDefaultMessageTemplate(string errorCode)
        {
            return "'{PropertyName}' must be a valid fully-qualified http or https URL.";
        }
    }
}
