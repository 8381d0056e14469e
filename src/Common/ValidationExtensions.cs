/*
 * Checks strings in path formats: disk/partition selectors, drive letters, and Windows or UNC
 * paths that may hold angle-bracket variables. The Windows path check first normalises its input
 * by removing a Network prefix or text before an inner UNC start. It then turns the variables into
 * plain text before one case-insensitive pattern match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BackupClient.Core.Common
{
    using Validation;
    public static class ValidationExtensions
    {
        /// <summary>
        /// Accepts a star or a number, alone or as two such parts joined by one character, e.g.
        /// '*', '3', '2.1' or '*.4'.
        /// </summary>
        public static bool IsValidDiskAndPartitionPath(this string path) =>
            Regex.IsMatch(path, @"^(\*.\*|\*.\d+|\*|\d+|\d+.\*|\d+.\d+)$");

        public static bool IsValidDriveLetterPath(this string path) =>
            Regex.IsMatch(path, @"^[A-Za-z]:$");

        public static bool IsValidWindowsOrNetworkPath(this string path, bool supportCustomPathVariables = true)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            var driveLetterExpn = @"^[a-zA-Z]:\\";
            var windowsPathExpn = @"^(?:[a-z]:|\\\\[^`~!@#\$%\^&\*\(\)=+_\[\]\{\}\\\|;:'"",<>/\?]+\\[^""/[\]:\|<>+=;\,\?\*]+)(?:[^:\*\?""<>\|\r\n\(\)@#\$%\^&=+\[\]\{\}]+)*$";
            var localPath = path;

            // 'Network\\srv\share' becomes '\\srv\share'. Other text before an inner '\\', as in
            // 'x\\srv\share', is cut away, but a path starting with a drive letter is left as is.
            if (localPath.StartsWith($@"{Paths.Network}\", System.StringComparison.Ordinal))
            {
                localPath = localPath.Substring(Paths.Network.Length);
            }
            else if (!localPath.StartsWith(@"\\", System.StringComparison.Ordinal) && localPath.IndexOf(@"\\", System.StringComparison.Ordinal) >= 0 && !Regex.IsMatch(localPath, driveLetterExpn))
            {
                var pos = localPath.IndexOf(@"\\", System.StringComparison.Ordinal);
                localPath = localPath.Substring(pos);
            }

            if (supportCustomPathVariables)
            {
                // Brackets must pair up and none may be empty. A leading variable gets a 'c:\'
                // prefix, so '<Dir>\x' is checked as 'c:\Dir\x'. A UNC path holding a variable
                // gets filler folders so its share part still matches.
                if (!IsBalancedExpression(localPath, '<', '>'))
                    return false;

                if (localPath.Contains("<>"))
                    return false;

                if (localPath.IndexOf(@"<", System.StringComparison.Ordinal) == 0)
                {
                    localPath = "c:\\" + localPath;
                }

                if (localPath.IndexOf(@"\\", System.StringComparison.Ordinal) == 0 && localPath.IndexOf(@"<", System.StringComparison.Ordinal) > 0)
                {
                    localPath += "o\\o\\"; //the path is too short so add something at the end
                }

                localPath = localPath.Replace("<", string.Empty);
                localPath = localPath.Replace(">", string.Empty);
                // Drops '<>' from the pattern's excluded-character sets, alongside stripping the
                // brackets from the path.
                windowsPathExpn = windowsPathExpn.Replace("<>", string.Empty);
            }

            return Regex.IsMatch(localPath, windowsPathExpn, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Only the stack's depth matters. A closer with nothing open fails, as does an opener left
        /// at the end, so '&lt;a&lt;b&gt;&gt;' passes and '&gt;&lt;' does not.
        /// </summary>
        private static bool IsBalancedExpression(string str, char open, char close) // Using Stack<int>
        {
            var brackets = new Stack<int>(str.Length);

            for (var i = 0; i < str.Length; i++)
            {
                var c = str[i];
                if (c == open)
                    brackets.Push(i);
                else if (c == close)
                {
                    if (brackets.Count == 0)
                    {
                        return false;
                    }
                    else
                    {
                        _ = brackets.Pop();
                    }
                }
            }

            if (brackets.Count > 0)
                return false;

            return true;
        }
    }
}
