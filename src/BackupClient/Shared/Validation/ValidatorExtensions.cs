/*
 * Supplies FluentValidation rule-builder extensions for path, user name, encryption-key and URL
 * properties, plus a formatter that flattens a ValidationResult into text. The path and URL rules
 * delegate to the string extension IsValidWindowsOrNetworkPath and to UrlValidator and attach
 * their message. The user-name and key rules are built inline.
 */
using BackupClient.Core.Common;
using BackupClient.Core.Common.Validation;
using BackupClient.Core.Extensions;
using FluentValidation.Results;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BackupClient.Shared.Validation
{
    public static class ValidatorExtensions
    {
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public static FluentValidation.IRuleBuilderOptions<T, string> IsValidWindowsOrNetworkPath<T>(
            this FluentValidation.IRuleBuilder<T, string> ruleBuilder) =>
            ruleBuilder.Must(path =>
                path.IsValidWindowsOrNetworkPath())
                .WithMessage(UI.Resources.SharedResources.PropertyValueIsNotAValidWindowsOrNetworkPath);

        /// <summary>
        /// The property must equal the object's own EncryptionKey, and the check is skipped while
        /// that key is null or empty. The doubled braces leave {PropertyName} for FluentValidation
        /// to fill, while the key's name is split into words when the message is built.
        /// </summary>
        public static FluentValidation.IRuleBuilderOptions<T, string> MatchesEncryptionKey<T>(
            this FluentValidation.IRuleBuilderInitial<T, string> ruleBuilder)
            where T : Core.Devices.IHasEncryptionKey =>
            ruleBuilder.Equal(x => x.EncryptionKey)
                .When(x => !string.IsNullOrEmpty(x.EncryptionKey))
                .WithMessage(x => $"'{{PropertyName}}' must match '{nameof(Core.Devices.IHasEncryptionKey.EncryptionKey).SplitPascalCase()}'.");

        public static FluentValidation.IRuleBuilderOptions<T, string> IsValidUserNameForLocalDevice<T>(
            this FluentValidation.IRuleBuilder<T, string> ruleBuilder)
        {
            return ruleBuilder.Must(x =>
                {
                    // Empty names pass here, so requiring a value is left to other rules. The
                    // exact lowercase 'none' is reserved, and any one of the listed characters
                    // rejects the name.
                    if (string.IsNullOrEmpty(x))
                        return true;
                    if (x == "none")
                        return false;
                    string expression = @"[/\[\]:""|<>+=;,?%@]";
                    return !Regex.IsMatch(x, expression);
                })
                .WithMessage(UI.Resources.SharedResources
                    .PropertyNameContainsInvalidCharactersOrNoneTheCaseSensitiveNoneIsAReservedWordAndTheFollowingCharactersAreNotAllowed);
        }

        public static FluentValidation.IRuleBuilderOptions<T, string> Url<T>(
            this FluentValidation.IRuleBuilder<T, string> ruleBuilder) =>
            ruleBuilder.SetValidator(new UrlValidator<T>());

        /// <summary>
        /// Each failure becomes three 'Name: value' lines, one each for property name, error code
        /// and message. A result with no errors yields an empty string.
        /// </summary>
        public static string GetErrorMessages(this ValidationResult result)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ValidationFailure failure in result.Errors)
            {
                var errorDict = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Property Name", failure.PropertyName },
                    { "Error Code", failure.ErrorCode },
                    { "Error Message", failure.ErrorMessage }
                };
                sb.AppendLine(string.Join(Environment.NewLine, errorDict.Select(x => x.Key + ": " + x.Value)));
            }

            return sb.ToString();
        }

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
    }
}
