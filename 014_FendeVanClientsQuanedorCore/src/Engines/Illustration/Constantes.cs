/*
 * Gathers the string names used for illustration XML. The region headings place most of them as
 * XPath node or attribute names for global values, product values, coverage details, options and
 * messages. Most values equal the constant's name, but several differ, such as ParentCoverageId,
 * whose value ends in ID. A lookup must therefore use the value, not the name. XML names are
 * case-sensitive, so each value must match the document's spelling exactly.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration
{
    public static class Constantes
    {
        public const string Age = "Age";
        public const string Duree = "Duree";
        public const string MontantAssuranceEPI = "MontantAssuranceEPI";
        public const string MontantAssuranceEPIVS = "MontantAssuranceEPIVS";
        public const string DureeGRPTropElevee = "DureeGRPTropElevee";

        #region XPath noeuds/attributs Valeurs globales
        //Valeurs/Avenant
        public const string ValeursGlobalesAvenants = "Avenants";
        /// <summary>
        /// Singular counterpart of the plural Avenants value above.
        /// </summary>
        public const string ValeursGlobalesAvenant = "Avenant";
        public const string ValeursGlobalesAvenantTypeAvenant = "TypeAvenant";
        /// <summary>
        /// This value differs from the constant's name: the node reads PrimeMensuelleTotaleAvenant,
        /// and the next one reads PrimeAnnuelleTotaleAvenant.
        /// </summary>
        public const string ValeursGlobalesAvenantPrimeMensuelle = "PrimeMensuelleTotaleAvenant";
        public const string ValeursGlobalesAvenantPrimeAnnuelle = "PrimeAnnuelleTotaleAvenant";
        /// <summary>
        /// The constant's name and its value, MontantRenteTotale, differ; refer to the constant as
        /// spelled here.
        /// </summary>
        public const string ValeursGlovalesAvenantMontantRenteTotal = "MontantRenteTotale";
        #endregion

        #region XPath noeuds/attributs Valeurs globales produits
        /// <summary>
        /// The value PrimeAnnuelleTotaleVS ends in Totale, not Total as the constant's name does.
        /// </summary>
        public const string PrimeAnnuelleTotalVS = "PrimeAnnuelleTotaleVS";
        public const string PrimeModaleTotaleVS = "PrimeModaleTotaleVS";
        /// <summary>
        /// Down to DepotMaximumMensuel, the names come in annual and monthly or modal pairs, each
        /// value equal to its constant's name.
        /// </summary>
        public const string PrimeAnnuelle = "PrimeAnnuelle";
        public const string PrimeModale = "PrimeModale";
        public const string DepotAnnuel = "DepotAnnuel";
        public const string DepotMensuel = "DepotMensuel";
        public const string CoutAssuranceAnnuel = "CoutAssuranceAnnuel";
        public const string CoutAssuranceMensuel = "CoutAssuranceMensuel";
        public const string TaxesAnnuelles = "TaxesAnnuelles";
        public const string TaxesMensuelles = "TaxesMensuelles";
        public const string EpargneAnnuelle = "EpargneAnnuelle";
        public const string EpargneMensuelle = "EpargneMensuelle";
        public const string DepotMinimumAnnuel = "DepotMinimumAnnuel";
        public const string DepotMinimumMensuel = "DepotMinimumMensuel";
        public const string DepotMaximumAnnuel = "DepotMaximumAnnuel";
        public const string DepotMaximumMensuel = "DepotMaximumMensuel";
        public const string FondsAccumule = "FondsAccumule";
        public const string IndicateurRMC = "IndicateurRMC";
        #endregion

        #region XPath noeuds/attributs Détail des couvertures protections
        /// <summary>
        /// Company and shareholder amounts again come in annual and monthly pairs, with a
        /// percentage for each party below.
        /// </summary>
        public const string DebourseCompagnieAnnuel = "DebourseCompagnieAnnuel";
        public const string DebourseCompagnieMensuel = "DebourseCompagnieMensuel";
        public const string DebourseActionnaireAnnuel = "DebourseActionnaireAnnuel";
        public const string DebourseActionnaireMensuel = "DebourseActionnaireMensuel";
        public const string PourcentageDebourseCie = "PourcentageDebourseCie";
        public const string PourcentageDebourseActionnaire = "PourcentageDebourseActionnaire";

        public const string SequenceCalcul = "SequenceCalcul";
        public const string OrdreTriProtection = "OrdreTriProtection";
        public const string IndicateurFraisSupplementaire = "IndicateurFraisSupplementaire";
        public const string EstCotationSpeciale = "EstCotationSpeciale";
        public const string RabaisModalTotal = "RabaisModalTotal";
        public const string RabaisAnnuelTotal = "RabaisAnnuelTotal";
        public const string RabaisCumulatif = "RabaisCumulatif";
        /// <summary>
        /// A different name from IndicateurRMC among the product values, so the two are not
        /// interchangeable.
        /// </summary>
        public const string IndicateurRMCCouverture = "IndicateurRMCCouverture";        

        /// <summary>
        /// A bare attribute name, Type, with no qualifier.
        /// </summary>
        public const string Type = "Type";
        #endregion

        #region XPath noeuds/attributs Détail des couvertures options
        public const string OrdreTriOption = "OrdreTriOption";
        public const string IndicateurProduitCapsil = "IndicateurProduitCapsil";
        public const string IndicateurOptionObligatoire= "IndicateurOptionObligatoire";
        #endregion

        #region XPath noeuds/attributs Messages
        /// <summary>
        /// The names in the Messages region, Messages itself included, each equal their constant's
        /// name.
        /// </summary>
        public const string DureeRenouvellementPrimes = "DureeRenouvellementPrimes";
        public const string CodeProtection = "CodeProtection";
        public const string CodePlanSupp = "CodePlanSupp";
        public const string CodePlan = "CodePlan";
        public const string CategorieProduit = "CategorieProduit";
        public const string Bareme = "Bareme";
        public const string VersementForfaitaire= "VersementForfaitaire";
        public const string Messages = "Messages";
        #endregion

        #region Constantes Ume

        //Couverture
        public const string ParentCoverageId = "ParentCoverageID";

        //POIv3
        public const string BenefitPeriod = "BenefitPeriod";
        public const string EliminationPeriod = "EliminationPeriod";
        /// <summary>
        /// The value ElimPeriodAcc is shorter than the constant's name.
        /// </summary>
        public const string EliminationPeriodAcc = "ElimPeriodAcc";
        public const string EmploymentClass = "EmploymentClass"; //Occupation
        public const string PeriodeIndemnisationPartielle = "PeriodeIndemnisationPartielle";
        public const string PeriodeProfessionHabituelle = "PeriodeProfessionHabituelle";
        public const string PeriodePHSommaire = "PeriodePHSommaire";

        //Droit
        public const string CodeSousTable1 = "CodeSousTable1";
        /// <summary>
        /// CodeSousTable1 and CodeSousTable2 form a numbered pair under the Droit heading.
        /// </summary>
        public const string CodeSousTable2 = "CodeSousTable2";
        #endregion
    }
}
