/*
 * Repairs an insured's first name and birth-date fields in place, using FluentValidation rule sets
 * whose predicates both test and change the insured. Each predicate returns true when the value is
 * acceptable. When it is not, the predicate rewrites the field, usually from the insured's stored
 * row read through the Common schema context. It then returns false, so a failure is produced
 * carrying the rule's message key and a ValueChange state that describes the insured. Birth-date
 * rules run only when HasDateOfBirth is set, in the order null date, future date, then minimum
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Adjustment.Adjustors
{
    public class InsuredAdjustor : AbstractValidator<Core.Models.Insured>, IAdjustor<Core.Models.Insured>
    {
        /// <summary>
        /// Supplies the database contexts from which the null-date, future-date and empty-name
        /// rules reload the insured's stored values by InsuredId.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;
        public string ConnectionId { get; set; }
        public List<INotification> SyncNotifications { get; set; }
        /// <summary>
        /// Lowest birth date kept; AdjustBirthDateMinimumDBDate uses it both as the bound and as
        /// the replacement for anything earlier.
        /// </summary>
        private readonly DateTime minimumDbDate = new DateTime(1753, 01, 01);

        public InsuredAdjustor(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;

            // Each rule targets the whole insured rather than one property, and
            // OverridePropertyName labels every failure as Insured.
            RuleSet("Insured_FirstName", () => {
                RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(AdjustFirstNameCannotBeEmpty).WithMessage("AdjustFirstNameCannotBeEmpty")
                    .OverridePropertyName("Insured")
                    .WithState(GetInsuredAdjustorState);
            });

            RuleSet("Insured_BirthDate", () => {

                When(i => i.Participant.HasDateOfBirth, () =>
                {
                    RuleFor(i => i)
                        .Cascade(CascadeMode.Continue)
                        .Must(AdjustBirthDateNullDate).WithMessage("AdjustBirthDateNullDate")
                        .OverridePropertyName("Insured")
                        .WithState(GetInsuredAdjustorState);

                    RuleFor(i => i)
                        .Cascade(CascadeMode.Continue)
                        .Must(AdjustBirthDateFutureDate).WithMessage("AdjustBirthDateFutureDate")
                        .OverridePropertyName("Insured")
                        .WithState(GetInsuredAdjustorState);

                    RuleFor(i => i)
                        .Cascade(CascadeMode.Continue)
                        .Must(AdjustBirthDateMinimumDBDate).WithMessage("AdjustBirthDateMinimumDBDate")
                        .OverridePropertyName("Insured")
                        .WithState(GetInsuredAdjustorState);
                });
            });

            // Runs the same three birth-date checks as Insured_BirthDate, differing only in the
            // message keys, so a caller can tell owner-waiver changes apart by message.
            RuleSet("OwnerWaiver_BirthDate", () => {

                When(i => i.Participant.HasDateOfBirth, () =>
                {
                    RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(AdjustBirthDateNullDate).WithMessage("AdjustOwnerWaiverBirthDateNullDate")
                    .OverridePropertyName("Insured")
                    .WithState(GetInsuredAdjustorState);

                    RuleFor(i => i)
                        .Cascade(CascadeMode.Continue)
                        .Must(AdjustBirthDateFutureDate).WithMessage("AdjustOwnerWaiverBirthDateFutureDate")
                        .OverridePropertyName("Insured")
                        .WithState(GetInsuredAdjustorState);

                    RuleFor(i => i)
                        .Cascade(CascadeMode.Continue)
                        .Must(AdjustBirthDateMinimumDBDate).WithMessage("AdjustOwnerWaiverBirthDateMinimumDBDate")
                        .OverridePropertyName("Insured")
                        .WithState(GetInsuredAdjustorState);
                });
            });
        }

        public bool IsApplicable()
        {
            return true;
        }

        /// <summary>
        /// Ignores the group and product code, so this adjustor applies to every product.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        /// <summary>
        /// Builds the state attached to each failure; EntityInfo joins first and last name, then
        /// trims, so a null last name gives "Ann" rather than "Ann ".
        /// </summary>
        private ValidationMessage GetInsuredAdjustorState(Core.Models.Insured insured)
        {
            return new ValidationMessage()
            {
                EntityId = insured.InsuredId,
                EntityType = EntityType.Insured,
                EntityInfo = string.Format("{0} {1}", insured.Participant.FirstName ?? string.Empty, insured.Participant.LastName ?? string.Empty).Trim(),
                Type = ValidationMessageType.ValueChange
            };
        }

        private bool AdjustBirthDateNullDate(Core.Models.Insured insured)
        {
            if (insured.Participant.HasDateOfBirth && insured.Participant.DateOfBirth == null)
            {
                // First throws if no stored row has this InsuredId; Age and HasDateOfBirth are
                // overwritten from storage along with the date itself.
                var newBirthDate = dbContextFactory.Get(SchemaName.Common).Insureds.Where(i => i.InsuredId == insured.InsuredId).Select(i => new { i.Participant.Age, i.Participant.DateOfBirth, i.Participant.HasDateOfBirth}).First();
                insured.Participant.Age = newBirthDate.Age;
                insured.Participant.HasDateOfBirth = newBirthDate.HasDateOfBirth;
                insured.Participant.DateOfBirth = newBirthDate.DateOfBirth;

                // False reports the reload as a value change; with CascadeMode.Continue the later
                // birth-date rules still run on the restored values.
                return false;
            }

            return true;
        }

        private bool AdjustBirthDateFutureDate(Core.Models.Insured insured)
        {
            if (insured.Participant.HasDateOfBirth && insured.Participant.DateOfBirth.HasValue && insured.Participant.DateOfBirth.Value > DateTime.Today)
            {
                var newBirthDate = dbContextFactory.Get(SchemaName.Common).Insureds.Where(i => i.InsuredId == insured.InsuredId).Select(i => new { i.Participant.Age, i.Participant.DateOfBirth, i.Participant.HasDateOfBirth }).First();

                // Example: a birth date of tomorrow, with a stored row lacking a birth date, ends
                // as DateOfBirth null, HasDateOfBirth false and the stored Age, so the
                // minimum-date rule then passes without change.
                insured.Participant.DateOfBirth = null;
                if (newBirthDate.HasDateOfBirth)
                {
                    insured.Participant.HasDateOfBirth = true;
                    insured.Participant.DateOfBirth = newBirthDate.DateOfBirth;
                }
                else
                {
                    insured.Participant.HasDateOfBirth = false;
                    insured.Participant.Age = newBirthDate.Age;
                }

                return false;
            }

            return true;
        }

        private bool AdjustBirthDateMinimumDBDate(Core.Models.Insured insured)
        {
            // A date such as 1700-06-01 becomes 1753-01-01, and the rule reports a change.
            if (insured.Participant.HasDateOfBirth && insured.Participant.DateOfBirth.Value < minimumDbDate)
            {
                insured.Participant.DateOfBirth = minimumDbDate;

                return false;
            }

            return true;
        }


        private bool AdjustFirstNameCannotBeEmpty(Core.Models.Insured insured)
        {
            if (string.IsNullOrWhiteSpace(insured.Participant.FirstName))
            {
                // The stored first name is copied without a check, so it may itself be blank; a
                // missing row makes First throw.
                string firstName = dbContextFactory.Get(SchemaName.Common).Insureds.Where(i => i.InsuredId == insured.InsuredId).Select(i => new { i.Participant.FirstName }).First().FirstName;
                insured.Participant.FirstName = firstName;

                return false;
            }

            return true;
        }
    }
}
