/*
 * Round-trips BackupSettings through Newtonsoft.Json and checks that each nested part is tagged
 * with "@odata.type" in the form #Group.TypeName, so it comes back as the same subclass. It also
 * reads and writes schedules by discriminator, with "@odata.type" in Newtonsoft and with a "$type"
 * holding the bare class name in System.Text.Json.
 */
using BackupClient.Core.Jobs.Schedules;
using BackupClient.Core.Jobs.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackupClient.Core.Tests;

public class JsonTests
{
    [Fact]
    public void BackupSettings_RoundTripWithOdataTypes()
    {
        var settings = new BackupSettings
        {
            RunAs = new RunAsUser { UserName = @"domain\user", Password = "pw" },
            Filters = new Filters { IncludeFiles = "*.doc", IncludeFilesMinimumSizeInBytes = 10 },
            Email = new SendEmailNotifications
            {
                To = "a@example.com",
                EmailServer = new CustomEmailServer { SenderName = "Backup", Port = 587, Authentication = new Authentication { UserName = "mailer", Password = "secret" } },
            },
            Retention = new RetentionWithDays { Period = 7 },
        };

        var json = JsonConvert.SerializeObject(settings);
        var tree = JObject.Parse(json);
        Assert.Equal("#RunAs.RunAsUser", (string)tree["RunAs"]["@odata.type"]);
        Assert.Equal("#Filters.Filters", (string)tree["Filters"]["@odata.type"]);
        Assert.Equal("#Email.SendEmailNotifications", (string)tree["Email"]["@odata.type"]);
        // The custom server's tag is compared with its own OdataType constant rather than a
        // literal.
        Assert.Equal(CustomEmailServer.OdataType, (string)tree["Email"]["EmailServer"]["@odata.type"]);
        Assert.Equal("#EmailServerAuthentication.Authentication", (string)tree["Email"]["EmailServer"]["Authentication"]["@odata.type"]);
        Assert.Equal("#Retention.RetentionWithDays", (string)tree["Retention"]["@odata.type"]);
        // An unset EncryptionKey is left out of the JSON entirely; a null JSON value would give a
        // token, not null.
        Assert.Null(tree["EncryptionKey"]);

        // Deserializing through the discriminators restores each concrete subclass, so the IsType
        // checks below hold.
        var read = JsonConvert.DeserializeObject<BackupSettings>(json);
        Assert.Equal(@"domain\user", Assert.IsType<RunAsUser>(read.RunAs).UserName);
        Assert.Equal(10, Assert.IsType<Filters>(read.Filters).IncludeFilesMinimumSizeInBytes);
        var server = Assert.IsType<CustomEmailServer>(Assert.IsType<SendEmailNotifications>(read.Email).EmailServer);
        Assert.Equal(587, server.Port);
        // The password is written and read back unchanged.
        Assert.Equal("secret", Assert.IsType<Authentication>(server.Authentication).Password);
        Assert.Equal(7, Assert.IsType<RetentionWithDays>(read.Retention).Period);
    }

    [Fact]
    public void Schedules_ReadByDiscriminatorInBothSerializers()
    {
        // Reading through the base Schedule type works because the "@odata.type" value selects
        // WeeklySchedule.
        var weekly = Assert.IsType<WeeklySchedule>(JsonConvert.DeserializeObject<Schedule>("{\"@odata.type\":\"#Schedules.WeeklySchedule\",\"IntervalInWeeks\":3}"));
        Assert.Equal(3, weekly.IntervalInWeeks);
        Assert.Contains("\"@odata.type\":\"#Schedules.DailySchedule\"", JsonConvert.SerializeObject(new DailySchedule()));

        // Serializing with Schedule as the declared type is what makes System.Text.Json write the
        // "$type" discriminator.
        var json = System.Text.Json.JsonSerializer.Serialize<Schedule>(new MonthlySchedule { DayOfMonth = 15 });
        Assert.Contains("\"$type\":\"MonthlySchedule\"", json);
        Assert.Equal(15, Assert.IsType<MonthlySchedule>(System.Text.Json.JsonSerializer.Deserialize<Schedule>(json)).DayOfMonth);
    }
}
