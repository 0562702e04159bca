/*
 * String keys that name each kind of calculation output. Because they are const, they are built
 * into the code that uses them, so changing a value requires rebuilding that code.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    #region PROPRIÉTÉS

    public class NomBinding
    {       

        public const string Sommaire = "Sommaire";
        public const string Sommaire120Pct = "Sommaire120Pct";
        public const string Projections = "Projections";
        public const string RMC = "RMCPotentiel";
        /// <summary>
        /// The field name and its string differ, so any matching must use the value RMCPotentiel.
        /// </summary>
        public const string Commission = "Commission";
        public const string CommissionDepot = "CommissionDepot";
        public const string Fiscalite = "Fiscalite";
        public const string FiscaliteT1Prefix = "FiscaliteT1-";
        public const string Globale = "Globale";
        public const string GlobalSommaire = "GlobalSommaire";
        /// <summary>
        /// The value is GlobalCumul, spelled without the e that appears in the field name.
        /// </summary>
        public const string GlobaleCumul = "GlobalCumul";
        public const string GlobaleScenario = "GlobaleScenario";
        public const string GlobaleScenarioCumul = "GlobaleScenarioCumul";
        public const string EclipseDePrime = "EclipseDePrime";
        public const string FiscaliteGlobal = "FiscaliteGlobal";
        public const string PrimeAnnuelleModale = "PrimeAnnuelleModale";
    }
    #endregion
}
