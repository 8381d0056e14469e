/*
 * Tests BackupSettingsValidator for each destination kind and its hand-off of nested parts to
 * their validators. It also covers the encryption key rules, RestoreSettingsModelValidator with
 * and without a required location, and retention periods through ArchiveStorageValidator and the
 * retention validators. FailingProperties returns only the sorted names of failing properties, so
 * assertions do not depend on rule order.
 */
using BackupClient.Core.Jobs.Settings;

namespace BackupClient.Core.Tests;

public class SettingsTests
{
    /// <summary>
    /// Sorting with Order() means expected arrays are written in alphabetical order, not in rule
    /// order.
    /// </summary>
    private static IEnumerable<string> FailingProperties(BackupSettings settings, BackupJobHelper helper) =>
        new BackupSettingsValidator(helper, new ArchiveStorageValidator()).Validate(settings).Errors.Select(e => e.PropertyName).Order();

    [Fact]
    public void BackupSettings_FollowEachDestinationsRules()
    {
        // The same settings break different rules depending on the destination.
        var settings = new BackupSettings
        {
            Compression = true,
            Verification = BackupVerifyMode.None,
            Encryption = EncryptionType.Aes256,
            EncryptionKey = "secret-key",
            Retention = new RetentionWithDays { Period = 7 },
        };

        // At a local destination, compression, Aes256 encryption and no verification are rejected,
        // but the key and days retention pass.
        Assert.Equal(
            new[] { "Compression", "Encryption", "Verification" },
            FailingProperties(settings, new BackupJobHelper { Destination = Destination.Local }));
        // For a cloud destination with an Aes256 device, those three pass. The default
        // BackupEmptyFolders value, a non-empty key and any retention fail.
        Assert.Equal(
            new[] { "BackupEmptyFolders", "EncryptionKey", "Retention" },
            FailingProperties(settings, new BackupJobHelper { Destination = Destination.Cloud, DeviceEncryption = EncryptionType.Aes256 }));
        // Default settings at a local destination give no errors.
        Assert.Empty(FailingProperties(new BackupSettings(), new BackupJobHelper { Destination = Destination.Local }));
        // Cloud passes with compression on, empty folders off, no verification, encryption
        // matching the device and an empty key.
        Assert.Empty(FailingProperties(
            new BackupSettings { Compression = true, BackupEmptyFolders = false, Verification = BackupVerifyMode.None, Encryption = EncryptionType.Aes256, EncryptionKey = "" },
            new BackupJobHelper { Destination = Destination.Cloud, DeviceEncryption = EncryptionType.Aes256 }));
    }

    /// <summary>
    /// On a new job with encryption on, a null or 7-character key fails, 8 and 20 characters pass,
    /// and 21 fails, so the length must be 8 to 20. On an existing job, a null or empty key passes
    /// unless one is required. With encryption off, even a key of valid length is rejected.
    /// </summary>
    [Theory]
    [InlineData(EncryptionType.Aes256, null, true, false, false)]
    [InlineData(EncryptionType.Aes256, null, false, false, true)]
    [InlineData(EncryptionType.Aes256, null, false, true, false)]
    [InlineData(EncryptionType.Aes256, "", false, false, true)]
    [InlineData(EncryptionType.Aes256, "1234567", true, false, false)]
    [InlineData(EncryptionType.Aes256, "12345678", true, false, true)]
    [InlineData(EncryptionType.Aes256, "12345678901234567890", true, false, true)]
    [InlineData(EncryptionType.Aes256, "123456789012345678901", true, false, false)]
    [InlineData(EncryptionType.None, "12345678", true, false, false)]
    public void EncryptionKey_RequiredAndBoundedWhileEncryptionIsOn(EncryptionType encryption, string key, bool isNew, bool keyRequired, bool valid)
    {
        var helper = new BackupJobHelper { Destination = Destination.S3Compatible, New = isNew, EncryptionKeyRequired = keyRequired };
        var settings = new BackupSettings { Encryption = encryption, EncryptionKey = key };

        // Only the EncryptionKey error matters here; other properties may fail as well.
        Assert.Equal(valid, !FailingProperties(settings, helper).Contains("EncryptionKey"));
    }

    [Fact]
    public void BackupSettings_DestinationSpecificRules()
    {
        var cloud = new BackupJobHelper { Destination = Destination.Cloud, DeviceEncryption = EncryptionType.Aes256 };
        var cloudSettings = new BackupSettings { Compression = true, BackupEmptyFolders = false, Verification = BackupVerifyMode.None };
        // Settings left at encryption None, paired with an Aes256 cloud device, give exactly the
        // mismatch error.
        var error = Assert.Single(new BackupSettingsValidator(cloud, new ArchiveStorageValidator()).Validate(cloudSettings).Errors);
        Assert.Equal("'Encryption' must match the device's encryption type when the target destination is a cloud storage device.", error.ErrorMessage);

        var s3 = new BackupJobHelper { Destination = Destination.AmazonS3 };
        // For S3, years retention and the default Append write mode each fail, while Overwrite
        // with no retention passes.
        Assert.Equal(new[] { "Retention", "WriteMode" }, FailingProperties(new BackupSettings { Retention = new RetentionWithYears { Period = 1 } }, s3));
        Assert.Empty(FailingProperties(new BackupSettings { WriteMode = BackupWriteMode.Overwrite }, s3));

        var s3Compatible = new BackupJobHelper { Destination = Destination.S3Compatible };
        // S3-compatible rejects any Filters object, even an empty one, but accepts days retention.
        Assert.Equal(new[] { "Filters" }, FailingProperties(new BackupSettings { Filters = new Filters(), Retention = new RetentionWithDays { Period = 7 } }, s3Compatible));

        var local = new BackupJobHelper { Destination = Destination.Local };
        var credentials = new BackupSettings { WriteMode = BackupWriteMode.Overwrite, NetworkCredentialsDomainUserName = @"domain\user", NetworkCredentialsPassword = "pw" };
        // Locally, both credential fields give errors, and Overwrite fails even though S3 requires
        // it.
        Assert.Equal(new[] { "NetworkCredentialsDomainUserName", "NetworkCredentialsPassword", "WriteMode" }, FailingProperties(credentials, local));
    }

    [Fact]
    public void BackupSettings_HandNestedPartsToTheirValidators()
    {
        var settings = new BackupSettings
        {
            RunAs = new RunAsUser { UserName = @"a\b\c", Password = "pw" },
            Filters = new Filters { IncludeFiles = new string('*', 3 * 1024 + 1) },
            Email = new SendEmailNotifications { To = "not-an-address", EmailServer = new ObnoLorEmailServer() },
            CommandToRunAfterJob = new string('x', 257),
            ArchiveStorage = new ArchiveStorage { Settings = new ArchiveStorageSetting { Retention = new RetentionWithMonths() } },
        };

        // Nested errors carry dotted paths from the parent property. IncludeFiles at 3 * 1024 + 1
        // = 3073 characters, a 257-character command, and months retention with its unset Period
        // each fail.
        Assert.Equal(
            new[] { "ArchiveStorage.Settings.Retention.Period", "CommandToRunAfterJob", "Email.To", "Filters.IncludeFiles", "RunAs.UserName" },
            FailingProperties(settings, new BackupJobHelper { Destination = Destination.Local }));
    }

    [Theory]
    [InlineData(@"C:\Restore", true, true)]
    [InlineData("relative", true, false)]
    [InlineData("", true, false)]
    [InlineData("", false, true)]
    public void RestoreLocation_IsAPathWhenRequired(string location, bool required, bool valid)
    {
        // When not required, an empty location passes; when required, the location must be a valid
        // Windows or network path.
        var result = new RestoreSettingsModelValidator(new RestoreJobHelper(), required).Validate(new RestoreSettings { RestoreLocation = location });

        Assert.Equal(valid, result.IsValid);
    }

    [Fact]
    public void RestoreSettings_HandNestedPartsToTheirValidators()
    {
        var settings = new RestoreSettings
        {
            RestoreLocation = @"C:\Restore",
            RunAs = new RunAsUser { UserName = @"domain\", Password = "pw" },
            Filters = new Filters { IncludeFilesMinimumAccessedDateTime = new DateTime(2020, 1, 1) },
            Email = new SendEmailNotifications { To = "a@example.com", CC = "bad", EmailServer = new ObnoLorEmailServer() },
            CommandToRunBeforeJob = new string('x', 257),
        };

        var errors = new RestoreSettingsModelValidator(new RestoreJobHelper()).Validate(settings).Errors;

        // RestoreSettings hands the same parts to their validators; here a minimum accessed date
        // on a local restore and a bad CC address each give an error.
        Assert.Equal(new[] { "CommandToRunBeforeJob", "Email.CC", "Filters.IncludeFilesMinimumAccessedDateTime", "RunAs.UserName" }, errors.Select(e => e.PropertyName).Order());
        // The run-as format message appears verbatim, with no property name inserted.
        Assert.Contains(errors, e => e.ErrorMessage == "UserName must be in the format 'user name' or 'domain name\\user name'.");
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    [InlineData(99, true)]
    [InlineData(100, false)]
    public void RetentionPeriod_IsBetween1And99(byte period, bool valid)
    {
        // The period is a byte: 0 and 100 fail while 1 and 99 pass, for years, days and months
        // alike.
        var storage = new ArchiveStorage { Settings = new ArchiveStorageSetting { Retention = new RetentionWithYears { Period = period } } };

        Assert.Equal(valid, new ArchiveStorageValidator().Validate(storage).IsValid);
        Assert.Equal(valid, new RetentionWithDaysValidator().Validate(new RetentionWithDays { Period = period }).IsValid);
        Assert.Equal(valid, new RetentionWithMonthsValidator().Validate(new RetentionWithMonths { Period = period }).IsValid);
    }

    [Fact]
    public void InfiniteOrMissingRetention_NeedsNoPeriod()
    {
        var validator = new ArchiveStorageValidator();

        // InfiniteRetention, a null Retention and a null Settings each pass
        // ArchiveStorageValidator.
        Assert.True(validator.Validate(new ArchiveStorage { Settings = new ArchiveStorageSetting { Retention = new InfiniteRetention() } }).IsValid);
        Assert.True(validator.Validate(new ArchiveStorage { Settings = new ArchiveStorageSetting() }).IsValid);
        Assert.True(validator.Validate(new ArchiveStorage()).IsValid);
    }
}
