/*
 * Root of the schedule hierarchy, wired for polymorphic serialization in three systems and mapped
 * to its validator at runtime. Data contracts learn the subtypes from KnownType. Newtonsoft.Json
 * uses OdataTypeJsonInheritanceConverter with the JsonInheritance strings, which equal each
 * subtype's OdataType constant. System.Text.Json writes the plain class name as its discriminator.
 * Adding a subtype means extending all three attribute lists and GetValidator.
 */
using BackupClient.Core.Serialization;
using BackupClient.Core.Providers;
using FluentValidation;
using Newtonsoft.Json;
using NJsonSchema.Converters;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace BackupClient.Core.Jobs.Schedules;

[KnownType(typeof(NoSchedule))]
[KnownType(typeof(OneTimeSchedule))]
[KnownType(typeof(DailySchedule))]
[KnownType(typeof(HourlySchedule))]
[KnownType(typeof(MinuteSchedule))]
[KnownType(typeof(WeeklySchedule))]
[KnownType(typeof(MonthlySchedule))]
[Newtonsoft.Json.JsonConverter(typeof(OdataTypeJsonInheritanceConverter))]
[JsonInheritance("#Schedules.NoSchedule", typeof(NoSchedule))]
[JsonInheritance("#Schedules.OneTimeSchedule", typeof(OneTimeSchedule))]
[JsonInheritance("#Schedules.DailySchedule", typeof(DailySchedule))]
[JsonInheritance("#Schedules.HourlySchedule", typeof(HourlySchedule))]
[JsonInheritance("#Schedules.MinuteSchedule", typeof(MinuteSchedule))]
[JsonInheritance("#Schedules.WeeklySchedule", typeof(WeeklySchedule))]
[JsonInheritance("#Schedules.MonthlySchedule", typeof(MonthlySchedule))]
[JsonPolymorphic]
[JsonDerivedType(typeof(NoSchedule), nameof(NoSchedule))]
[JsonDerivedType(typeof(OneTimeSchedule), nameof(OneTimeSchedule))]
[JsonDerivedType(typeof(DailySchedule), nameof(DailySchedule))]
[JsonDerivedType(typeof(HourlySchedule), nameof(HourlySchedule))]
[JsonDerivedType(typeof(MinuteSchedule), nameof(MinuteSchedule))]
[JsonDerivedType(typeof(WeeklySchedule), nameof(WeeklySchedule))]
[JsonDerivedType(typeof(MonthlySchedule), nameof(MonthlySchedule))]
public abstract class Schedule
{
    /// <summary>
    /// Picks the validator from the runtime type and builds a new instance on each call. Every case
    /// names a type deriving straight from Schedule or CommonSchedule, so case order does not
    /// matter. Any other subtype throws NotSupportedException.
    /// </summary>
    public static IValidator GetValidator(Schedule schedule, IUserTimeZoneProvider userTimeZoneProvider)
    {
        return schedule switch
        {
            NoSchedule _ => new NoScheduleValidator(),
            OneTimeSchedule _ => new OneTimeScheduleValidator(userTimeZoneProvider),
            MinuteSchedule _ => new MinuteScheduleValidator(userTimeZoneProvider),
            HourlySchedule _ => new HourlyScheduleValidator(userTimeZoneProvider),
            DailySchedule _ => new DailyScheduleValidator(userTimeZoneProvider),
            WeeklySchedule _ => new WeeklyScheduleValidator(userTimeZoneProvider),
            MonthlySchedule _ => new MonthlyScheduleValidator(userTimeZoneProvider),
            _ => throw new NotSupportedException($"Schedule type: {schedule.GetType()}")
        };
    }
}
