/*
 * Tests each settings part's validator on its own: e-mail notifications (addresses, server fields
 * and authentication), the run-as user format and password, and file filters. The filter date and
 * size rules depend on the helper's job kind and destination. Email builds a fully valid
 * notification, and each test breaks one piece of it through optional arguments.
 */
using BackupClient.Core.Jobs.Settings;

namespace BackupClient.Core.Tests;

public class SettingPartsTests
{
    /// <summary>
    /// The defaults give a valid notification with two addresses, port 25, a sender name and a
    /// password.
    /// </summary>
    private static SendEmailNotifications Email(string to = "a@example.com; b@example.org", int port = 25, string senderName = "Backup", string password = "pw") =>
        new SendEmailNotifications
        {
            To = to,
            EmailServer = new CustomEmailServer
            {
                SenderName = senderName,
                SenderEmail = "backup@example.com",
                Address = "smtp.example.com",
                Port = port,
                Authentication = new Authentication { UserName = "mailer", Password = password },
            },
        };

    [Fact]
    public void EmailNotifications_CheckAddressesServerAndAuthentication()
    {
        var validator = new SendEmailNotificationsValidator(new BackupJobHelper());

        Assert.True(validator.Validate(Email()).IsValid);

        // The doubled '@' in the second entry gives a single error for To as a whole.
        var to = Assert.Single(validator.Validate(Email(to: "a@example.com; b@@example.org")).Errors);
        Assert.Equal("'To' is not a valid email address.", to.ErrorMessage);

        // Port 0, an empty sender name and an empty password each fail under their nested path,
        // with server fields before authentication.
        Assert.Equal(
            new[] { "EmailServer.SenderName", "EmailServer.Port", "EmailServer.Authentication.Password" },
            validator.Validate(Email(port: 0, senderName: "", password: "")).Errors.Select(e => e.PropertyName));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Passwords_MayStayEmptyOnAnExistingJobUnlessRequired(bool required)
    {
        // On an existing job (New = false), a missing password passes unless the helper says one
        // is required.
        var helper = new BackupJobHelper { New = false, RunAsPasswordRequired = required, EmailServerPasswordRequired = required };

        Assert.Equal(!required, new SendEmailNotificationsValidator(helper).Validate(Email(password: null)).IsValid);
        Assert.Equal(!required, new RunAsUserValidator(helper).Validate(new RunAsUser { UserName = "user" }).IsValid);
    }

    [Theory]
    [InlineData("user", "pw", true)]
    [InlineData(@"domain\user", "pw", true)]
    [InlineData(@"a\b\c", "pw", false)]
    [InlineData(@"domain\", "pw", false)]
    [InlineData("user", "", false)]
    public void RunAsUser_NeedsUserOrDomainUserAndANewJobsPassword(string userName, string password, bool valid)
    {
        var result = new RunAsUserValidator(new BackupJobHelper()).Validate(new RunAsUser { UserName = userName, Password = password });

        Assert.Equal(valid, result.IsValid);
    }

    [Fact]
    public void Filters_CheckDateOrderAndTheHelpersRules()
    {
        // A minimum modified date later than the maximum gives errors on both ends.
        var modified = new Filters { IncludeFilesMinimumModifiedDateTime = new DateTime(2020, 1, 1), IncludeFilesMaximumModifiedDateTime = new DateTime(2010, 1, 1) };
        Assert.Equal(
            new[] { "IncludeFilesMinimumModifiedDateTime", "IncludeFilesMaximumModifiedDateTime" },
            new FiltersValidator(new RestoreJobHelper { Destination = Destination.Cloud }).Validate(modified).Errors.Select(e => e.PropertyName));

        var created = new Filters { IncludeFilesMinimumCreatedDateTime = new DateTime(1960, 1, 1) };
        // A 1960 creation date is out of range for a backup. A restore at the default Local
        // destination rejects the filter outright, while a cloud restore accepts it.
        var backup = Assert.Single(new FiltersValidator(new BackupJobHelper()).Validate(created).Errors);
        Assert.StartsWith("'Include Files Minimum Created Date Time' must be between", backup.ErrorMessage);
        var restore = Assert.Single(new FiltersValidator(new RestoreJobHelper()).Validate(created).Errors);
        Assert.Equal("'Include Files Minimum Created Date Time' must be empty.", restore.ErrorMessage);
        Assert.True(new FiltersValidator(new RestoreJobHelper { Destination = Destination.Cloud }).Validate(created).IsValid);

        // In a local restore, excluding attributes gives an error, and a minimum size of 10 above
        // a maximum of 5 flags both sizes.
        var sizes = new Filters { IncludeFilesMinimumSizeInBytes = 10, IncludeFilesMaximumSizeInBytes = 5, ExcludeFileAttributes = FileAttributes.Hidden };
        Assert.Equal(
            new[] { "ExcludeFileAttributes", "IncludeFilesMinimumSizeInBytes", "IncludeFilesMaximumSizeInBytes" },
            new FiltersValidator(new RestoreJobHelper()).Validate(sizes).Errors.Select(e => e.PropertyName));
    }
}
