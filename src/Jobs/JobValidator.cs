/*
 * Validates jobs. A job name of 1 to 50 characters is required except on file-restore jobs. The
 * selection list must be non-null, non-empty and free of duplicate paths. Each selection is also
 * checked by BackupSourceSelectionValidator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BackupClient.Shared.UI.Resources;
using FluentValidation;
using FluentValidation.Validators;

namespace BackupClient.Core.Jobs
{
    public class JobValidator<T> : AbstractValidator<T> where T : class, IJob
    {
        public JobValidator()
        {
            RuleFor(x => x.JobName).NotEmpty().MaximumLength(50).When(x => !(x is IFileRestoreJob));
            // Cascade Stop ends the chain at the first failure, so the count check and the
            // duplicate-path check run only on a non-null list.
            RuleFor(x => x.Selections).Cascade(CascadeMode.Stop).NotNull().Must(coll => coll.Count > 0)
                .WithMessage(SharedResources.The_field__Selections__must_contain_at_least_one_item_).SetValidator(new UniqueSelectionPathValidator<T>());
            RuleForEach(x => x.Selections).SetValidator(new BackupSourceSelectionValidator());
        }
    }

    public class UniqueSelectionPathValidator<T> : IPropertyValidator<T, IList<BackupSourceSelection>> where T : IJob
    {
        public string Name => "UniqueSelectionPathValidator";

        public bool IsValid(ValidationContext<T> context, IList<BackupSourceSelection> value)
        {
            // Paths compare with default string equality, so three selections with two equal paths
            // give 2 distinct against 3 and fail.
            var distinctCount = value.Select(x => x.Path).Distinct().Count();
            var originalCount = value.Count();
            if (distinctCount != originalCount)
            {
                return false;
            }

            return true;
        }

        public string GetDefaultMessageTemplate(string errorCode)
        {
            return SharedResources.__PropertyName___contains_one_ore_more_duplicate_paths_;
        }
    }
}
