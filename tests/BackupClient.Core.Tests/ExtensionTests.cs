/*
 * Tests the string checks for paths, drive and disk specs, text, numbers, e-mail, file names and
 * wildcards. It also tests the rule-builder extensions inside a caller's own AbstractValidator and
 * the layout of the GetErrorMessages text. Finally, it tests how CustomAttributeHelper reads a
 * member and its attributes from a lambda.
 */
using System.ComponentModel.DataAnnotations;
using BackupClient.Core.Common;
using BackupClient.Core.Helpers;
using BackupClient.Core.Helpers.Extensions;
using BackupClient.Core.Jobs.Settings;
using BackupClient.Core.Validation;
using BackupClient.Shared.Validation;

namespace BackupClient.Core.Tests;

public class ExtensionTests
{
    /// <summary>
    /// &lt;JobName&gt; is accepted as a placeholder path segment, but a lone '&lt;' or an empty
    /// '&lt;&gt;' fails. A "Network" prefix on a UNC path passes, while relative paths, '*' and the
    /// empty string fail.
    /// </summary>
    [Theory]
    [InlineData(@"C:\Data", true)]
    [InlineData(@"\\server\share\dir", true)]
    [InlineData(@"Network\\server\share", true)]
    [InlineData(@"C:\<JobName>\x", true)]
    [InlineData(@"\\server\<JobName>", true)]
    [InlineData(@"C:\<bad", false)]
    [InlineData(@"C:\<>\x", false)]
    [InlineData("relative", false)]
    [InlineData(@"C:\a*b", false)]
    [InlineData("", false)]
    public void WindowsOrNetworkPath(string path, bool valid)
    {
        Assert.Equal(valid, path.IsValidWindowsOrNetworkPath());
    }

    [Fact]
    public void DriveLetterAndDiskPartitionPaths()
    {
        Assert.True("D:".IsValidDriveLetterPath());
        // A drive spec is just the letter and colon; a trailing backslash makes it invalid.
        Assert.False(@"D:\".IsValidDriveLetterPath());
        // Accepted disk specs are a number or '*', optionally followed by '.' and another number
        // or '*'; a letter such as in "a.1" fails.
        Assert.All(new[] { "*", "1", "*.*", "1.2", "*.3", "4.*" }, p => Assert.True(p.IsValidDiskAndPartitionPath()));
        Assert.False("a.1".IsValidDiskAndPartitionPath());
    }

    [Fact]
    public void TextNumberEmailAndFileNameChecks()
    {
        Assert.True("Hello world".IsTextValid());
        // Combining accents written as separate code points count as valid text, but '<' and '%'
        // do not.
        Assert.True("Cre\u0300me bru\u0302le\u0301e".IsTextValid());
        Assert.False("a<b".IsTextValid());
        Assert.False("50%".IsTextValid());

        // A thousands separator is accepted in a number, but a letter is not.
        Assert.True("1,234".IsNumberValid());
        Assert.False("12a".IsNumberValid());

        Assert.True("a.b@example.com".IsEmailValid());
        // "a@b" fails because its domain has no dot.
        Assert.False("a@b".IsEmailValid());
        // The list is split on ';' with spaces allowed around entries, and one bad entry fails the
        // whole list.
        Assert.True("a@example.com; b@example.org".AreEmailsValid());
        Assert.False("a@example.com; b".AreEmailsValid());

        Assert.True("report.txt".IsValidWindowsFilename());
        // Reserved device names such as CON are rejected even though they contain only letters.
        Assert.False("CON".IsValidWindowsFilename());
        Assert.False("a|b".IsValidWindowsFilename());
        // Each pattern between ';' separators is checked on its own, so one bad pattern fails the
        // whole string.
        Assert.True("*.doc;*.txt".AreValidWildcards(';'));
        Assert.False("*.doc;a?b".AreValidWildcards(';'));
    }

    /// <summary>
    /// Applies one extension rule per Device property, so each broken property gives one error, in
    /// the order the rules are declared.
    /// </summary>
    private class DeviceValidator : AbstractValidator<Device>
    {
        public DeviceValidator()
        {
            RuleFor(x => x.Url).Url();
            RuleFor(x => x.UserName).IsValidUserNameForLocalDevice();
            RuleFor(x => x.ConfirmKey).MatchesEncryptionKey();
            RuleFor(x => x.FileName).IsValidWindowsFilename();
            RuleFor(x => x.Folder).MaximumLengthWithAppendedDirectory(14, "Backup");
        }
    }

    [Fact]
    public void RuleBuilderExtensions_InACallersValidator()
    {
        var validator = new DeviceValidator();
        // C:\Data plus the appended \Backup is 7 + 7 = 14 characters, exactly the limit.
        var device = new Device { Url = "https://example.com", UserName = "user", EncryptionKey = "key", ConfirmKey = "key", FileName = "a.txt", Folder = @"C:\Data" };
        Assert.True(validator.Validate(device).IsValid);

        // Each property breaks its rule once: ftp is not http(s), 'none' is reserved, the keys
        // differ and ':' is not allowed in a file name. C:\Data\x plus \Backup is 9 + 7 = 16
        // characters, which is over 14.
        var result = validator.Validate(new Device { Url = "ftp://example.com", UserName = "none", EncryptionKey = "key", ConfirmKey = "other", FileName = "a:b", Folder = @"C:\Data\x" });

        Assert.Equal(
            new[]
            {
                "'Url' must be a valid fully-qualified http or https URL.",
                "'User Name' contains invalid characters or 'none' (the case-sensitive 'none' is a reserved word), and the following characters are not allowed: / [ ] : \" | < > + = ; , ? % @",
                "'Confirm Key' must match 'Encryption Key'.",
                "'a:b' is not a valid Windows file name.",
                "The length of 'Folder' must be 14 characters or fewer. You entered 16 characters.",
            },
            result.Errors.Select(e => e.ErrorMessage));
        // Each error is written as Property Name, Error Code and Error Message lines joined with
        // Environment.NewLine. Errors follow one another with no blank line between them.
        Assert.StartsWith(
            string.Join(Environment.NewLine, "Property Name: Url", "Error Code: UrlValidator", "Error Message: 'Url' must be a valid fully-qualified http or https URL.", "Property Name: UserName"),
            result.GetErrorMessages());
    }

    [Fact]
    public void CustomAttributeHelper_ReadsTheMembersAttributes()
    {
        var settings = new BackupSettings();

        // Reads the attributes of the member that the lambda accesses; BackupAccessControlList has
        // exactly one DisplayAttribute.
        var display = Assert.Single(CustomAttributeHelper.GetExpressionCustomAttributes<bool, DisplayAttribute>(() => settings.BackupAccessControlList));
        Assert.Equal("Include access control lists (ACLs)", display.GetName());
        // With an object result, the boolean property is boxed inside the lambda, and the helper
        // still finds Compression through that conversion.
        Assert.Equal(nameof(BackupSettings.Compression), CustomAttributeHelper.GetExpressionMember<object>(() => settings.Compression).Name);
        Assert.Contains(CustomAttributeHelper.GetExpressionCustomAttributes(() => settings.Compression), a => a is DisplayAttribute);
        // A lambda that ends in a method call rather than a member access is rejected with
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => CustomAttributeHelper.GetExpressionMember(() => settings.Compression.ToString()));
    }
}
