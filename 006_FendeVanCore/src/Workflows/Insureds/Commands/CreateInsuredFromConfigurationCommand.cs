/*
 * Builds an in-memory Insured and its Participant for a policy by laying explicit command values
 * over defaults from an InsuredConfiguration. Nothing is saved or sent here; the new objects are
 * only returned in the response. Most fields fall back to the configuration when the command
 * leaves them null. The owner flags always come from the configuration, and BasedOnSpouseAge
 * always comes from the command.
 */
using System;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    public class CreateInsuredFromConfigurationCommand : IAsyncRequest<CreateInsuredFromConfigurationCommandResponse>
    {
        public int PolicyId { get; set; }
        public int PortfolioId { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredLastName { get; set; }
        public int? Age { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Must be set, because the handler reads it unconditionally for the starting age and for
        /// most fallbacks; a null configuration throws NullReferenceException.
        /// </summary>
        public InsuredConfiguration InsuredConfiguration { get; set; }
        public bool? BasedOnSpouseAge { get; set; }
        public InsuredType? InsuredType { get; set; }
        public decimal? PermFlatExtra { get; set; }
        public decimal? TempFlatExtra { get; set; }
        public int? TempFlatExtraDuration { get; set; }
        public bool InsuredHasRating { get; set; }
        public int? PermTableRating { get; set; }
        public bool? TobaccoUse { get; set; }
        public UnderwritingClassType? UwClass { get; set; }
    }

    [Bind]
    public class CreateInsuredFromConfigurationCommandHandler : IAsyncRequestHandler<CreateInsuredFromConfigurationCommand, CreateInsuredFromConfigurationCommandResponse>
    {
        [Logging]    
        public async Task<CreateInsuredFromConfigurationCommandResponse> HandleAsync(
            CreateInsuredFromConfigurationCommand command)
        {
            var commandResponse = new CreateInsuredFromConfigurationCommandResponse();

            var age = command.InsuredConfiguration.Age;
            DateTime? dateOfBirth = null;
            // When the command gives only an age, that age replaces the configured one. When it
            // gives a date of birth, with or without an age, the date is used and the age stays
            // the configured one. For example, Age 45 with a date of birth keeps the configuration
            // age, not 45. With neither given, the configuration age is used and the date stays
            // null.
            if (command.Age != null && command.DateOfBirth == null) age = command.Age;
            if (command.Age == null && command.DateOfBirth != null) dateOfBirth = command.DateOfBirth;
            if (command.DateOfBirth != null && command.Age != null) dateOfBirth = command.DateOfBirth;

            var participant = new Participant
            {
                PortfolioId = command.PortfolioId,
                FirstName = command.InsuredFirstName,
                LastName = string.IsNullOrEmpty(command.InsuredLastName) ? string.Empty : command.InsuredLastName,
                DateOfBirth = dateOfBirth,
                HasDateOfBirth = dateOfBirth != null,
                Age = age,
                Gender = string.IsNullOrEmpty(command.Gender) ? command.InsuredConfiguration.Gender : command.Gender
            };

            commandResponse.Insured = new Insured
            {
                PolicyId = command.PolicyId,
                TobaccoUse = command.TobaccoUse ?? command.InsuredConfiguration.TobaccoUse,
                UwClass = command.UwClass ?? command.InsuredConfiguration.UnderwritingClass,
                InsuredType = command.InsuredType ?? command.InsuredConfiguration.InsuredType,
                PermFlatExtra = command.PermFlatExtra ?? command.InsuredConfiguration.PermFlatExtra,
                TempFlatExtra = command.TempFlatExtra ?? command.InsuredConfiguration.TempFlatExtra,
                TempFlatExtraDuration = command.TempFlatExtraDuration ?? command.InsuredConfiguration.TempFlatExtraDuration,
                InsuredHasRating = command.InsuredHasRating ? command.InsuredHasRating : command.InsuredConfiguration.InsuredHasRating,
                PermTableRating = command.PermTableRating ?? command.InsuredConfiguration.PermTableRating,
                IsOwner = command.InsuredConfiguration.IsOwner,
                IsJointOwner = command.InsuredConfiguration.IsJointOwner,
                BasedOnSpouseAge = command.BasedOnSpouseAge,
                Participant = participant
            };

            return commandResponse;
        }
    }

    public class CreateInsuredFromConfigurationCommandResponse : CommandResponse
    {
        public Insured Insured { get; set; }
    }
}
