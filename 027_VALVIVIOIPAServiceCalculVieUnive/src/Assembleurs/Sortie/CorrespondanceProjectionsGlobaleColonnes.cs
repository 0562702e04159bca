/*
 * Maps internal illustration column names to output column names through a fixed static table that
 * every instance shares. Obtenir answers from that table alone. A known key yields true and its
 * output name. An unknown key yields false and a null name, so callers must check the result
 * before using the name.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    /// <summary>
    /// Ne supporte pas la notion de génération donc utilise des clés manquantes.
    /// </summary>
    public class CorrespondanceProjectionsGlobaleColonnes : ICorrespondanceColonnes
    {
        /// <summary>
        /// Keys compare with the default case-sensitive comparer, so a key that differs only in
        /// letter case finds nothing. The suffixes _1, _2 and _3 select the base case and two
        /// scenarios. For example, ValeurDeRachatDuFondsPlusCTVUCumulAnnuel_1 gives
        /// ValeurRachatFondsPlusCT, _2 gives ValeurRachatFondsPlusCTScenario1 and _3 gives
        /// ValeurRachatFondsPlusCTScenario2. Keys without a suffix, such as DureeIllustrationVU,
        /// have a single entry. A repeated key in this initializer throws when the type is first
        /// used, so each added entry must be new. One value joins two output names with a semicolon
        /// and is returned as that one string.
        /// </summary>
        private static readonly Dictionary<string, string> _dict =
            new Dictionary<string, string>
            {
                { "AnneeIllustrationVU", "Annee" },
                { "AgeIllustrationPlusUnVU", "Age" },
                { "DureeIllustrationVU", "Duree" },
                { "VersementDeBaseVUCumulAnnuel", "Depot" },
                { "VersementForfaitaireVUCumulAnnuel", "VersementForfaitaire" },
                { "VersementTotalVUCumulAnnuel", "VersementTotal" },
                { "VersementDeBaseDansPoliceVUCumulAnnuel_1", "VUDepot" },
                { "VersementForfaitaireDansPoliceVUCumulAnnuel_1", "VUVersementForfaitaire" },
                { "VersementTotalDansPoliceVUCumulAnnuel_1", "VUPrimeTotaleAnnualisee" },
                { "VersementTotalCumulatifDansPoliceVUCumulAnnuel_1", "VUPrimeTotaleCumulative" },
                { "BeneficePayableAuDecesVUCumulAnnuel_1", "BeneficePayableAuDeces;BeneficePayableAuDecesScenarioBase" },
                { "MontantAssuranceVieTotalVUCumulAnnuel", "MontantAssuranceVie" },
                { "FondsAccumuleFinVUCumulAnnuel_1", "Fonds" },
                { "EpargneVUCumulAnnuel_1", "Epargne" },
                { "RevenuInvestissementVUCumulAnnuel_1", "RevenuInvestissement" },

                { "FraisRachatVUCumulAnnuel_1", "FraisRachatFonds" },
                { "ValeurDeRachatDuFondsVUCumulAnnuel_1", "ValeurRachatFonds" },

                { "DeductionMensuelleCOICouvertureTotalVUCumulAnnuel", "CoutAssurance" },
                { "DeductionMensuelleCOIAssVieTotalVUCumulAnnuel", "CoutAssuranceVie" },
                { "DeductionMensuelleSurprimeTotaleVUCumulAnnuel", "Surprime" },
                { "CoutGCTotalVUCumulAnnuel", "CoutGarantiesComplementaires" },
                { "CoutMMATotalVUCumulAnnuel", "CoutMMA" },
                { "CoutACTotalVUCumulAnnuel", "CoutAC" },
                { "CoutGATotalVUCumulAnnuel", "CoutGA" },
                { "CoutGAETotalVUCumulAnnuel", "CoutGAE" },
                { "CoutVMITotalVUCumulAnnuel", "CoutVMI" },
                { "MontantTaxeTotalVUCumulAnnuel_1", "Taxes" },

                { "VersementMinimumVUCumulAnnuel", "DepotMinimum" },
                { "PrimeMaximaleAnnuelleVUCumulAnnuel_1", "DepotMaximum" },
                { "FondsAccumulePolicePreTestVUCumulAnnuel_1", "FondsAccumulePreTest" },

                { "PTEMaxVUCumulAnnuel_1", "FondsAccumulePTEReel" },
                { "EspaceFiscalDisponibleVUCumulAnnuel_1", "EspaceFiscalDisponible" },

                { "ReserveTheoriqueTotaleVUCumulAnnuel", "ReservePrescriteTotale" },
                { "MNARTotalVUCumulAnnuel", "MNAR" },
                { "CNAPTotalVUCumulAnnuel", "CNAP" },
                { "CNAPCumulatifTotalVUCumulAnnuel", "CNAPCumulatif" },


                { "VersementDeBasePourCBRVUCumulAnnuel_1", "VersementBaseCBR" },
                { "VersementDeBasePourCBRCumulatifVUCumulAnnuel_1", "VersementBaseCBRCumulatif" },
                { "CBRVUCumulAnnuel_1", "CBR" },
                { "MontantImposableFondsSiRachatTotalVUCumulAnnuel_1", "MontantImposableFondsSiRachatTotal" },

                { "VersementDeBaseDansCTVUCumulAnnuel_1", "CTDepot" },
                { "VersementForfaitaireDansCTVUCumulAnnuel_1", "CTVersementForfaitaire" },
                { "VersementTotalDansCTVUCumulAnnuel_1", "CTVersementTotal" },

                { "TransfertPoliceVersCTVUCumulAnnuel_1", "TransfertPoliceVersCT" },
                { "VersementCTVersPoliceVUCumulAnnuel_1", "TransfertCTVersPolice" },
                { "FondsAccumuleCTVUCumulAnnuel_1", "CompteTransitoire" },
                { "RetraitBrutVUCumulAnnuel_1", "RetraitBrut" },
                { "FraisRachatRetraitVUCumulAnnuel_1", "FraisRachatRetrait" },
                { "RetraitNetVUCumulAnnuel_1", "RetraitNet" },
                { "MontantImposableSurRetraitEtOuTransfertVersCTVUCumulAnnuel_1", "MontantImposableRetraitCT" },
                { "MontantImposableSurRevenuInteretCTVUCumulAnnuel_1", "MontantImposableRevenuCT" },
                { "ImpotSurRetraitEtOuTransfertVersCTVUCumulAnnuel_1", "ImpotRetraitCT" },
                { "ImpotSurRevenuInteretCTVUCumulAnnuel_1", "ImpotRevenuCT" },
                { "ImpotTotalVUCumulAnnuel_1", "ImpotTotal" },

                { "TauxRendementAnnuelIllustVU_1", "TauxRendement" },
                { "TauxImpositionVU", "TauxImposition" },
                { "TriAuRachatVU_1", "TriAuRachat" },
                { "TriAuDecesVU_1", "TriAuDeces" },

                { "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel_1", "ValeurRachatFondsPlusCT" },
                { "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel_2", "ValeurRachatFondsPlusCTScenario1" },
                { "BeneficePayableAuDecesVUCumulAnnuel_2", "BeneficePayableAuDecesScenario1" },
                { "ValeurDeRachatDuFondsPlusCTVUCumulAnnuel_3", "ValeurRachatFondsPlusCTScenario2" },
                { "BeneficePayableAuDecesVUCumulAnnuel_3", "BeneficePayableAuDecesScenario2" },
                { "FondsAccumuleCTVUCumulAnnuel_2", "CompteTransitoireScenario1" },
                { "FondsAccumuleCTVUCumulAnnuel_3", "CompteTransitoireScenario2" }
            };

        /// <summary>
        /// Correspond à la clé de dictionnaire ou l’interface devait acceder pour obtenir la valeur correspondant à la clé demandée.
        /// </summary>
        /// <param name="clef">Valeur interne</param>
        /// <param name="valeur">Valeur à sortir par une interface</param>
        /// <returns>Est-ce que la correspondance a été trouvée?</returns>
        public virtual bool Obtenir(string clef, out string valeur)
        {
            // TryGetValue does not throw for a missing key, but it throws ArgumentNullException
            // for a null clef. Because the method is virtual, a subclass can replace the lookup
            // while this table stays private.
            return _dict.TryGetValue(clef, out valeur);
        }
    }
}
