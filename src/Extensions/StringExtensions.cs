/*
 * Inserts a space wherever a lower-case letter or digit is followed by an upper-case letter, so
 * "IntervalInMinutes" becomes "Interval In Minutes".
 */
using System.Text.RegularExpressions;

namespace BackupClient.Core.Extensions;

public static class StringExtensions
{
    public static string SplitPascalCase(this string value) =>
        Regex.Replace(value, "(?<=[a-z0-9])(?=[A-Z])", " ");
}
