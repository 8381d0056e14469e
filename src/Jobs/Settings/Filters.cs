/*
 * Defines the file filters a job can carry and the FluentValidation rules for them. NoFilters
 * carries no criteria. Filters holds optional name patterns, created/modified/accessed date
 * bounds, size bounds and attributes to exclude, and each one is omitted from JSON when null.
 * FiltersValidator is built with an IJobHelper and picks which date rules apply from that helper's
 * type, so one Filters object can pass for one job kind and fail for another.
 */
using System;
using System.IO;
using BackupClient.Core.Attributes;
using BackupClient.Core.Jobs.Helpers;
using BackupClient.Shared.Validation;
using FluentValidation;
using Newtonsoft.Json;

namespace BackupClient.Core.Jobs.Settings
{
    /// <summary>
    /// Carries no filter criteria. RestoreSettingsModelValidator skips filter validation when a
    /// job's Filters is of this type.
    /// </summary>
    public class NoFilters : BaseFilters
    {
        public const string OdataType = "#Filters.NoFilters";
    }

    public class Filters : BaseFilters
    {
        public const string OdataType = "#Filters.Filters";
        
        /// <summary>
        /// Every property is nullable and dropped from the serialized JSON when null. The range and
        /// cross-checks in FiltersValidator only run once a bound has a value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IncludeFiles { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ExcludeFiles { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMinimumCreatedDateTime { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMaximumCreatedDateTime { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMinimumModifiedDateTime { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMaximumModifiedDateTime { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMinimumAccessedDateTime { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IncludeFilesMaximumAccessedDateTime { get; set; }
        
        /// <summary>
        /// Sizes are decimal, and the validator accepts them only from 0 to one below
        /// long.MaxValue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IncludeFilesMinimumSizeInBytes { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IncludeFilesMaximumSizeInBytes { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FileAttributes? ExcludeFileAttributes { get; set; }
    }

    public class FiltersValidator : AbstractValidator<Filters>
    {
        /// <summary>
        /// The conditions below capture jobHelper, so its type fixes which rule groups this
        /// instance uses, while IsLocalStorageDevice is asked again on each validation.
        /// </summary>
        public FiltersValidator(IJobHelper jobHelper)
        {
            // The length limit is 3 * 1024 = 3072 characters per pattern string.
            RuleFor(x => x.IncludeFiles).MaximumLength(3 * 1024);
            RuleFor(x => x.ExcludeFiles).MaximumLength(3 * 1024);

            // Created and accessed date bounds get range and order checks only for backup job
            // helpers; other helper types meet only the emptiness rules below for those fields.
            When(x => jobHelper is IBackupJobHelper,
                () =>
                {
                    When(x => x.IncludeFilesMinimumCreatedDateTime.HasValue, () =>
                        RuleFor(x => x.IncludeFilesMinimumCreatedDateTime)
                            .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7)));
                    
                    // Each bound pair is checked from both sides. With min 2020-05-01 and max
                    // 2020-01-01, the min fails LessThanOrEqualTo and the max fails
                    // GreaterThanOrEqualTo, so there is one error per property.
                    When(x => x.IncludeFilesMaximumCreatedDateTime.HasValue, () =>
                    {
                        RuleFor(x => x.IncludeFilesMinimumCreatedDateTime)
                            .LessThanOrEqualTo(x => x.IncludeFilesMaximumCreatedDateTime);
                        
                        RuleFor(x => x.IncludeFilesMaximumCreatedDateTime)
                            .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7));
                    });
                    
                    When(x => x.IncludeFilesMinimumCreatedDateTime.HasValue, () =>
                        RuleFor(x => x.IncludeFilesMaximumCreatedDateTime)
                            .GreaterThanOrEqualTo(x => x.IncludeFilesMinimumCreatedDateTime));
                    
                    When(x => x.IncludeFilesMinimumAccessedDateTime.HasValue, () =>
                        RuleFor(x => x.IncludeFilesMinimumAccessedDateTime)
                            .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7)));
                    
                    When(x => x.IncludeFilesMaximumAccessedDateTime.HasValue, () =>
                    {
                        RuleFor(x => x.IncludeFilesMinimumAccessedDateTime)
                            .LessThanOrEqualTo(x => x.IncludeFilesMaximumAccessedDateTime);
                        
                        RuleFor(x => x.IncludeFilesMaximumAccessedDateTime)
                            .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7));
                    });
                    
                    When(x => x.IncludeFilesMinimumAccessedDateTime.HasValue, () =>
                        RuleFor(x => x.IncludeFilesMaximumAccessedDateTime)
                            .GreaterThanOrEqualTo(x => x.IncludeFilesMinimumAccessedDateTime));
                });

            // For a restore to a local storage device, the created bounds, accessed bounds and
            // excluded attributes must all be null, so any value set there fails.
            When(x => jobHelper is IRestoreJobHelper && jobHelper.IsLocalStorageDevice(),
                () =>
                {
                    RuleFor(x => x.IncludeFilesMinimumCreatedDateTime).Empty();
                    RuleFor(x => x.IncludeFilesMaximumCreatedDateTime).Empty();
                    RuleFor(x => x.IncludeFilesMinimumAccessedDateTime).Empty();
                    RuleFor(x => x.IncludeFilesMaximumAccessedDateTime).Empty();
                    RuleFor(x => x.ExcludeFileAttributes).Empty();
                });
            
            // Modified date bounds use the same inclusive 1970-01-01 to 2038-01-18 19:14:07 range
            // and two-sided order checks, but they apply to every helper type.
            When(x => x.IncludeFilesMinimumModifiedDateTime.HasValue, () =>
                RuleFor(x => x.IncludeFilesMinimumModifiedDateTime)
                    .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7)));

            When(x => x.IncludeFilesMaximumModifiedDateTime.HasValue, () =>
            {
                RuleFor(x => x.IncludeFilesMinimumModifiedDateTime)
                    .LessThanOrEqualTo(x => x.IncludeFilesMaximumModifiedDateTime);
                
                RuleFor(x => x.IncludeFilesMaximumModifiedDateTime)
                    .InclusiveBetween(new DateTime(1970, 1, 1), new DateTime(2038, 1, 18, 19, 14, 7));
            });

            When(x => x.IncludeFilesMinimumModifiedDateTime.HasValue, () =>
                RuleFor(x => x.IncludeFilesMaximumModifiedDateTime)
                    .GreaterThanOrEqualTo(x => x.IncludeFilesMinimumModifiedDateTime));
            
            // Size bounds also apply to every helper type, and the upper limit 9223372036854775806
            // is long.MaxValue minus one.
            When(x => x.IncludeFilesMinimumSizeInBytes.HasValue,
                () => RuleFor(x => x.IncludeFilesMinimumSizeInBytes)
                    .InclusiveBetween(0, 9223372036854775806));

            When(x => x.IncludeFilesMaximumSizeInBytes.HasValue,
                () =>
                {
                    RuleFor(x => x.IncludeFilesMinimumSizeInBytes).LessThanOrEqualTo(x => x.IncludeFilesMaximumSizeInBytes);
                    RuleFor(x => x.IncludeFilesMaximumSizeInBytes).InclusiveBetween(0, 9223372036854775806);
                });
            
            When(x => x.IncludeFilesMinimumSizeInBytes.HasValue,
                () => RuleFor(x => x.IncludeFilesMaximumSizeInBytes)
                    .GreaterThanOrEqualTo(x => x.IncludeFilesMinimumSizeInBytes));
        }
    }
}
