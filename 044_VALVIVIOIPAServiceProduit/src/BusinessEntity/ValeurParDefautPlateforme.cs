/*
 * Holds one set of default coverage values: lives type, premium and term periods, product code,
 * coverage and transaction types, an amount, start and end age mnemonics and three yes/no options.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity
{
    public class ValeurParDefautPlateforme : IValeurParDefautPlateforme
    {
        public CoverageLivesType CoverageLivesType { get; set; }
        public int InitialGuaranteedPremiumPeriod { get; set; }
        public int LevelTermPeriod { get; set; }
        public CoverageProductCode CodeProduit { get; set; }
        public string ShorName { get; set; }
        public CoverageType typeProtection { get; set; }
        public CaseTransactionType typeTransaction { get; set; }
        /// <summary>
        /// Nullable, unlike the other enum values here, so having no transaction subtype stays
        /// distinct from every defined one.
        /// </summary>
        public CaseTransactionSubType? SubType { get; set; }
        public Decimal Amount { get; set; }
        public MnemonicAge MnemonicStartAge { get; set; }
        public MnemonicAge MnemonicEndAge { get; set; }
        public Boolean RenewalProtectionBenefit { get; set; }
        public Boolean EarlyCoverageTermination { get; set; }
        public Boolean IPA_OffrePreferentielle { get; set; }
    }
}
