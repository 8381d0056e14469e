/*
 * String checks for user input: character classes, culture-aware integers, e-mail addresses and
 * address lists, and Windows file names, the last reused for each piece of a delimited wildcard
 * list.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace BackupClient.Core.Helpers.Extensions;

public static class ValidationExtensions
{
    public const string EmailExpression = "^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*\\s*$";

    public static bool IsTextValid(this string inputText)
    {
        // An empty string passes because All is true when there are no elements; NonSpacingMark
        // admits combining accents.
        return inputText.All(
            x =>
                char.IsWhiteSpace(x) || char.IsLetterOrDigit(x)
                || CharUnicodeInfo.GetUnicodeCategory(x) == UnicodeCategory.NonSpacingMark);
    }

    public static bool IsNumberValid(this string inputNumber)
    {
        var isValid = true;
        // Group separators of both cultures are stripped, so "1,234" under en-US becomes "1234"
        // before parsing; decimals still fail because the target is int.
        inputNumber = inputNumber.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty);
        inputNumber = inputNumber.Replace(CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator, string.Empty);
        if (!int.TryParse(inputNumber, out var value))
        {
            isValid = false;
        }

        return isValid;
    }

    public static bool IsEmailValid(this string inputEmail)
    {
        return Regex.IsMatch(inputEmail, ValidationExtensions.EmailExpression);
    }

    public static bool AreEmailsValid(this string inputEmails)
    {
        return Regex.IsMatch(inputEmails, @"^(\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*\s*[;]?\s*\b)*$");
    }

    /// <summary>
    /// The lookahead rejects reserved device names, with or without an extension (CON, con.txt,
    /// COM1), and any name starting with a dot, ignoring case; CONSOLE passes because the name must
    /// end right after the reserved word or its extension.
    /// </summary>
    public static bool IsValidWindowsFilename(this string fileName)
    {
        // https://docs.microsoft.com/en-us/windows/win32/fileio/naming-a-file#naming-conventions
        // The codepoints for the invalid char ranges are:
        // \x00-\x1F  ... C0 control codes
        // \\ ... backslash
        // ?  ... question mark
        // :  ... colon
        // \" ... straight quote
        // ;  ... semicolon
        // |  ... pipe
        // /  ... forward slash
        return Regex.IsMatch(
            fileName,
            @"^(?!^(PRN|AUX|CLOCK\$|NUL|CON|COM\d|LPT\d|\..*)(\..+)?$)[^\x00-\x1f\\?:\"";|/]+$",
            RegexOptions.IgnoreCase);
    }

    public static bool AreValidWildcards(this string wildcards, char delimiter)
    {
        // An empty piece, as in "*.txt;;*.log" or after a trailing delimiter, fails because the
        // file-name pattern needs at least one character; '*' is allowed but '?' is not.
        return wildcards.Split(delimiter)
            .All(w => w.IsValidWindowsFilename());
    }
}
