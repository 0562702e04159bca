using System.Linq;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FluentValidation;
using Xunit;

namespace Quanedor.Tests
{
    public class ValidatorTests
    {
        /// <summary>
        /// A case saved without a name breaks the save rule set of 014's portfolio validator: the
        /// failure carries the message key and, as its state, the case it was raised on.
        /// </summary>
        [Fact]
        public void Case_without_a_name_fails_the_save_rule_set()
        {
            var illustration = new IPAPortfolioEx { PortfolioId = 12, Name = "  " };

            var result = new PortfolioValidator().Validate(illustration, o => o.IncludeRuleSets("PortFolioHasDescriptionValueSave"));

            var failure = Assert.Single(result.Errors);
            Assert.Equal("CaseNameIsEmpty", failure.ErrorMessage);
            var state = Assert.IsType<ValidationMessage>(failure.CustomState);
            Assert.Equal(12, state.EntityId);
            Assert.Equal(EntityType.Portfolio, state.EntityType);
        }

        /// <summary>
        /// The limit is on the name's length: 100 characters pass, 101 fail.
        /// </summary>
        [Fact]
        public void Case_name_longer_than_100_characters_fails_save_as()
        {
            var validator = new PortfolioValidator();

            var atLimit = validator.Validate(new IPAPortfolioEx { Name = new string('a', 100) }, o => o.IncludeRuleSets("PortFolioHasDescriptionValueSaveAs"));
            var overLimit = validator.Validate(new IPAPortfolioEx { Name = new string('a', 101) }, o => o.IncludeRuleSets("PortFolioHasDescriptionValueSaveAs"));

            Assert.True(atLimit.IsValid);
            Assert.Equal("CaseNameIsEmpty", overLimit.Errors.Single().ErrorMessage);
        }
    }
}
