/*
 * Tests JobValidator's rules for names, selections and duplicate paths, and checks that it skips
 * the name rules for file-restore jobs. It also checks that Schedule.GetValidator picks one
 * validator per schedule subclass, and tests the range rules of each schedule kind. Date limits
 * are reported in the fixed Eastern time zone from TimeZoneProvider.
 */
using System.Globalization;
using BackupClient.Core.Jobs;
using BackupClient.Core.Jobs.Schedules;

namespace BackupClient.Core.Tests;

public class JobAndScheduleTests
{
    private readonly TimeZoneProvider timeZone = new TimeZoneProvider();

    [Fact]
    public void JobValidator_ChecksNameSelectionsAndDuplicatePaths()
    {
        var validator = new JobValidator<Job>();

        Assert.True(validator.Validate(Job.Make<Job>("Nightly", @"C:\Data", @"\\server\share\dir")).IsValid);

        // The empty name and the repeated path each give one error, name first. The duplicate
        // error is on Selections itself, not on an item.
        var errors = validator.Validate(Job.Make<Job>("", @"C:\Data", @"C:\Data")).Errors;
        Assert.Equal(new[] { "JobName", "Selections" }, errors.Select(e => e.PropertyName));
        Assert.Equal("'Selections' contains one or more duplicate paths.", errors[1].ErrorMessage);

        // With no paths there is exactly one error, on the empty list.
        var empty = Assert.Single(validator.Validate(Job.Make<Job>("Nightly")).Errors);
        Assert.Equal("The field 'Selections' must contain at least one item.", empty.ErrorMessage);

        // A 50-character name passes and the next test rejects 51, so the limit is 50. An item's
        // path error is keyed by its index, as in Selections[0].Path.
        var badPath = Assert.Single(validator.Validate(Job.Make<Job>(new string('n', 50), "relative")).Errors);
        Assert.Equal("Selections[0].Path", badPath.PropertyName);
        Assert.Equal("'relative' is not a valid Windows or network path.", badPath.ErrorMessage);
    }

    [Fact]
    public void JobValidator_NameRulesSkipFileRestoreJobs()
    {
        Assert.False(new JobValidator<Job>().Validate(Job.Make<Job>(new string('n', 51), @"C:\Data")).IsValid);
        // A file-restore job passes even with a null name.
        Assert.True(new JobValidator<FileRestoreJob>().Validate(Job.Make<FileRestoreJob>(null, @"C:\Data")).IsValid);
    }

    [Theory]
    [InlineData(typeof(NoSchedule), typeof(NoScheduleValidator))]
    [InlineData(typeof(OneTimeSchedule), typeof(OneTimeScheduleValidator))]
    [InlineData(typeof(MinuteSchedule), typeof(MinuteScheduleValidator))]
    [InlineData(typeof(HourlySchedule), typeof(HourlyScheduleValidator))]
    [InlineData(typeof(DailySchedule), typeof(DailyScheduleValidator))]
    [InlineData(typeof(WeeklySchedule), typeof(WeeklyScheduleValidator))]
    [InlineData(typeof(MonthlySchedule), typeof(MonthlyScheduleValidator))]
    public void GetValidator_PicksTheScheduleKindsValidator(Type scheduleType, Type validatorType)
    {
        // Activator builds each kind with its parameterless constructor, and GetValidator chooses
        // by the schedule's runtime type.
        var validator = Schedule.GetValidator((Schedule)Activator.CreateInstance(scheduleType), timeZone);

        Assert.IsType(validatorType, validator);
    }

    [Fact]
    public void StartDateRange_IsReportedInTheUsersTimeZone()
    {
        var culture = CultureInfo.CurrentCulture;
        // The invariant culture fixes the date format in the expected message, and the finally
        // block restores the culture so later tests are unaffected.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // The lower bound is 1 Jan 1970 00:00 UTC, shown as 19:00 on 31 Dec 1969 in New York
            // (UTC-5). The entered 12:00 UTC is earlier and is shown as 07:00.
            var schedule = new WeeklySchedule { IntervalInWeeks = 1, StartDateTime = new DateTime(1969, 12, 31, 12, 0, 0, DateTimeKind.Utc) };

            var error = Assert.Single(Validate(schedule).Errors);

            Assert.Equal(
                "'Start Date Time' must be between 12/31/1969 19:00:00 and 01/18/3001 18:59:59. You entered 12/31/1969 07:00:00.",
                error.ErrorMessage);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Theory]
    [InlineData(0, 0, false)]
    [InlineData(0, 30, true)]
    [InlineData(60, 0, false)]
    public void MinuteSchedule_NeedsMinutesOrSeconds(int minutes, int seconds, bool valid)
    {
        // (0,30) passes and (60,0) fails. When both values are zero, the same message is given for
        // both properties, minutes first.
        var result = Validate(new MinuteSchedule { IntervalInMinutes = minutes, IntervalInSeconds = seconds });

        Assert.Equal(valid, result.IsValid);
        if (minutes == 0 && seconds == 0)
        {
            Assert.Equal(new[] { "IntervalInMinutes", "IntervalInSeconds" }, result.Errors.Select(e => e.PropertyName));
            Assert.All(result.Errors, e => Assert.Equal(
                "Either 'Interval In Minutes' or 'Interval In Seconds' must be between 1 and 59. You entered 0.", e.ErrorMessage));
        }
    }

    [Theory]
    [InlineData(DaysOfWeek.None, false)]
    [InlineData(DaysOfWeek.Monday | DaysOfWeek.Friday, true)]
    [InlineData((DaysOfWeek)128, false)]
    public void DailySchedule_NeedsKnownDays(DaysOfWeek days, bool valid)
    {
        Assert.Equal(valid, Validate(new DailySchedule { IntervalInDays = 1, DaysOfTheWeek = days }).IsValid);
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(0, false)]
    [InlineData(1000, false)]
    public void MaximumRuntime_IsOptionalButBounded(int? minutes, bool valid)
    {
        // A null runtime passes, while 0 and 1000 are both rejected; day 31 is accepted.
        Assert.Equal(valid, Validate(new MonthlySchedule { IntervalInMonths = 1, DayOfMonth = 31, MaximumRuntimeInMinutes = minutes }).IsValid);
    }

    /// <summary>
    /// Validates through a context on the base Schedule type, so one helper serves every schedule
    /// kind.
    /// </summary>
    private FluentValidation.Results.ValidationResult Validate(Schedule schedule) =>
        Schedule.GetValidator(schedule, timeZone).Validate(new ValidationContext<Schedule>(schedule));
}
