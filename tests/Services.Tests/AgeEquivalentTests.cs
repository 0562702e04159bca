/*
 * Runs AgeEquivalent.ObtenirAgeEquivalent on joint last-to-die illustrations built in place. With
 * two insured it yields a single equivalent age and sex. With three it yields a message code
 * instead.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Garantie.BusinessWorkflow;
using VALVIVIO.IPA.Service.Garantie.Entities;
using VALVIVIO.IPA.Service.Garantie.Types;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 037's equivalent-age rule on an illustration built here.
    /// </summary>
    public class AgeEquivalentTests
    {
        [Fact]
        public void LastToDie_CombinesTwoInsuredThroughTheTables()
        {
            // A new AgeEquivalent is built with no dependencies, so the tables it reads belong to
            // the class itself.
            IAgeEquivalent ageEquivalent = new AgeEquivalent();
            var illustration = new Illustration
            {
                CodePlanProtection = 1037411110,
                NomProduit = "T100",
                TypeProtection = CoverageLivesType.JointLastToDie,
                ListeAssure = new List<Assure>
                {
                    new Assure { Sexe = Enums.Sexe.Homme, Age = 40, StatutFumeur = false },
                    new Assure { Sexe = Enums.Sexe.Femme, Age = 41, StatutFumeur = false }
                }
            };

            // The result stands for one fictitious insured who replaces the couple.
            AssureEquivalent resultat = ageEquivalent.ObtenirAgeEquivalent(illustration);

            // Adjusted ages 40 (man, +0) and 39 (woman, -2); a gap of 1 gives -7 on the younger
            // one: 32, with no final adjustment for last-to-die.
            Assert.Equal(32, resultat.Age);
            // The result is male even though the 32 comes from the woman's adjusted 39, because 39
            // - 7 = 32.
            Assert.Equal(Enums.Sexe.Homme, resultat.Sexe);
        }

        [Fact]
        public void MoreThanTwoInsuredForLastToDie_IsRefused()
        {
            IAgeEquivalent ageEquivalent = new AgeEquivalent();
            // Same plan and product as the first test, with a third insured added. Smoker status
            // is left at its default.
            var illustration = new Illustration
            {
                CodePlanProtection = 1037411110,
                NomProduit = "T100",
                TypeProtection = CoverageLivesType.JointLastToDie,
                ListeAssure = new List<Assure>
                {
                    new Assure { Sexe = Enums.Sexe.Homme, Age = 40 },
                    new Assure { Sexe = Enums.Sexe.Femme, Age = 41 },
                    new Assure { Sexe = Enums.Sexe.Femme, Age = 42 }
                }
            };

            AssureEquivalent resultat = ageEquivalent.ObtenirAgeEquivalent(illustration);

            // Only the message code is checked. The age returned alongside it is not part of the
            // rule being tested.
            Assert.Equal("0001", resultat.codeMessage);
        }
    }
}
