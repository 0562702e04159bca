/*
 * Translates column keys into output column names for the participant-level global projection,
 * using one static read-only table shared by all instances. Most series appear four times, with
 * the suffixes _1 through _4. Each of these keys is written as an interpolated string such as
 * $"{"MNARPAR"}_2", which evaluates to the plain text "MNARPAR_2". The output name usually drops a
 * "PAR" or "Totale" part of the key, for example "ReserveTheoriqueTotalePAR_4" gives
 * "ReserveTotale_4" and "T1_3" gives "AssuranceTemporaire1an_3". A few unsuffixed keys also
 * appear, such as "CBRTotal" mapping to "CBR". Keys must stay unique, because a repeated key makes
 * Dictionary.Add throw when the type is first used.
 */
#region NameSpace
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using System.Collections.Generic;
#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Globale
{
    /// <summary>
    /// Classe CorrespondanceProjectionsGlobaleParticipantColonnes
    /// </summary>
    public class CorrespondanceProjectionsGlobaleParticipantColonnes : ICorrespondanceColonnes
	{
        #region Variables privées
        /// <summary>
        /// Correspondance des colonnes et des champs
        /// </summary>
        private static readonly Dictionary<string, string> _dict =
			new Dictionary<string, string>()
		{
			{ "AnneeIllustration", "Annee" },
			{ "AgeIllustrationPlusUn", "Age" },
			{ "DureeIllustration", "Duree" },

			{ "MontantAssuranceVieTotal", "MontantAssuranceVie" },
			{ "MontantAssuranceVieGarantiTotal", "MontantAssuranceBaseGaranti" },
			{ "MontantAssuranceOSTotal", "MontantAssuranceOS" },
			{ "MontantAssuranceEPITotal", "MontantAssuranceEPI" },
			{ "ValeurRachatGarantieTotale", "ValeurRachatGarantie" },
			{ "AssuranceLibereeGarantieTotale", "AssuranceLibereeGarantie" },

			{ $"{"PrimeAnnuelleVerseePAR"}_1", "PrimeAnnuelleVersee_1" },
			{ $"{"PrimeAnnuelleVerseePAR"}_2", "PrimeAnnuelleVersee_2" },
			{ $"{"PrimeAnnuelleVerseePAR"}_3", "PrimeAnnuelleVersee_3" },
			{ $"{"PrimeAnnuelleVerseePAR"}_4", "PrimeAnnuelleVersee_4" },
			{ $"{"SurprimeTotalePAR"}_1", "SurprimeTotale_1" },
			{ $"{"SurprimeTotalePAR"}_2", "SurprimeTotale_2" },
			{ $"{"SurprimeTotalePAR"}_3", "SurprimeTotale_3" },
			{ $"{"SurprimeTotalePAR"}_4", "SurprimeTotale_4" },
			{ $"{"ParticipationsAnnuelles"}_1", "ParticipationsAnnuelles_1" },
			{ $"{"ParticipationsAnnuelles"}_2", "ParticipationsAnnuelles_2" },
			{ $"{"ParticipationsAnnuelles"}_3", "ParticipationsAnnuelles_3" },
			{ $"{"ParticipationsAnnuelles"}_4", "ParticipationsAnnuelles_4" },
			{ $"{"PrimeOuvrantDroitAuxParticipations"}_1", "PrimeOuvrantDroitAuxParticipations_1" },
			{ $"{"PrimeOuvrantDroitAuxParticipations"}_2", "PrimeOuvrantDroitAuxParticipations_2" },
			{ $"{"PrimeOuvrantDroitAuxParticipations"}_3", "PrimeOuvrantDroitAuxParticipations_3" },
			{ $"{"PrimeOuvrantDroitAuxParticipations"}_4", "PrimeOuvrantDroitAuxParticipations_4" },
			{ $"{"ParticipationsVerseesEnEspece"}_1", "ParticipationsVerseesEnEspece_1" },
			{ $"{"ParticipationsVerseesEnEspece"}_2", "ParticipationsVerseesEnEspece_2" },
			{ $"{"ParticipationsVerseesEnEspece"}_3", "ParticipationsVerseesEnEspece_3" },
			{ $"{"ParticipationsVerseesEnEspece"}_4", "ParticipationsVerseesEnEspece_4" },

			{ $"{"PrimePayeeParParticipationsTotale"}_1", "PrimePayeeParParticipations_1" },
			{ $"{"PrimePayeeParParticipationsTotale"}_2", "PrimePayeeParParticipations_2" },
			{ $"{"PrimePayeeParParticipationsTotale"}_3", "PrimePayeeParParticipations_3" },
			{ $"{"PrimePayeeParParticipationsTotale"}_4", "PrimePayeeParParticipations_4" },
			{ $"{"PrimePayableClient"}_1", "PrimePayableClient_1" },
			{ $"{"PrimePayableClient"}_2", "PrimePayableClient_2" },
			{ $"{"PrimePayableClient"}_3", "PrimePayableClient_3" },
			{ $"{"PrimePayableClient"}_4", "PrimePayableClient_4" },
			{ $"{"PrimePayableClientCumulative"}_1", "PrimePayableClientCumulative_1" },
			{ $"{"PrimePayableClientCumulative"}_2", "PrimePayableClientCumulative_2" },
			{ $"{"PrimePayableClientCumulative"}_3", "PrimePayableClientCumulative_3" },
			{ $"{"PrimePayableClientCumulative"}_4", "PrimePayableClientCumulative_4" },

			{ $"{"T1"}_1", "AssuranceTemporaire1an_1" },
			{ $"{"T1"}_2", "AssuranceTemporaire1an_2" },
			{ $"{"T1"}_3", "AssuranceTemporaire1an_3" },
			{ $"{"T1"}_4", "AssuranceTemporaire1an_4" },
			{ $"{"BAL"}_1", "BonificationAssuranceLiberee_1" },
			{ $"{"BAL"}_2", "BonificationAssuranceLiberee_2" },
			{ $"{"BAL"}_3", "BonificationAssuranceLiberee_3" },
			{ $"{"BAL"}_4", "BonificationAssuranceLiberee_4" },
			{ $"{"BeneficePayableAuDeces"}_1", "BeneficePayableAuDeces_1" },
			{ $"{"BeneficePayableAuDeces"}_2", "BeneficePayableAuDeces_2" },
			{ $"{"BeneficePayableAuDeces"}_3", "BeneficePayableAuDeces_3" },
			{ $"{"BeneficePayableAuDeces"}_4", "BeneficePayableAuDeces_4" },
			{ $"{"ParticipationsCapitalisees"}_1", "ParticipationsCapitalisees_1" },
			{ $"{"ParticipationsCapitalisees"}_2", "ParticipationsCapitalisees_2" },
			{ $"{"ParticipationsCapitalisees"}_3", "ParticipationsCapitalisees_3" },
			{ $"{"ParticipationsCapitalisees"}_4", "ParticipationsCapitalisees_4" },
			{ $"{"ValeurRachatParticipationsCapitalisees"}_1", "ValeurRachatParticipationsCapitalisees_1" },
			{ $"{"ValeurRachatParticipationsCapitalisees"}_2", "ValeurRachatParticipationsCapitalisees_2" },
			{ $"{"ValeurRachatParticipationsCapitalisees"}_3", "ValeurRachatParticipationsCapitalisees_3" },
			{ $"{"ValeurRachatParticipationsCapitalisees"}_4", "ValeurRachatParticipationsCapitalisees_4" },
			{ $"{"ValeurRachatBAL"}_1", "ValeurRachatBAL_1" },
			{ $"{"ValeurRachatBAL"}_2", "ValeurRachatBAL_2" },
			{ $"{"ValeurRachatBAL"}_3", "ValeurRachatBAL_3" },
			{ $"{"ValeurRachatBAL"}_4", "ValeurRachatBAL_4" },
			{ $"{"ValeurRachatTotale"}_1", "ValeurRachatTotale_1" },
			{ $"{"ValeurRachatTotale"}_2", "ValeurRachatTotale_2" },
			{ $"{"ValeurRachatTotale"}_3", "ValeurRachatTotale_3" },
			{ $"{"ValeurRachatTotale"}_4", "ValeurRachatTotale_4" },
			{ $"{"ValeurRachatTotaleEnPctPrimeCumulative"}_1", "ValeurRachatTotaleEnPctPrimeCumulative_1" },
			{ $"{"ValeurRachatTotaleEnPctPrimeCumulative"}_2", "ValeurRachatTotaleEnPctPrimeCumulative_2" },
			{ $"{"ValeurRachatTotaleEnPctPrimeCumulative"}_3", "ValeurRachatTotaleEnPctPrimeCumulative_3" },
			{ $"{"ValeurRachatTotaleEnPctPrimeCumulative"}_4", "ValeurRachatTotaleEnPctPrimeCumulative_4" },
			{ "PrimeModaleMMACumulAnnuel", "PrimeMMA" },
			{ "PrimeModaleACCumulAnnuel", "PrimeAC" },
			{ "PrimeModaleMUCumulAnnuel", "PrimeMU" },
			{ "PrimeModaleFRCumulAnnuel", "PrimeFR" },
			{ "PrimeModaleFRECumulAnnuel", "PrimeFRE" },
			{ "PrimeModaleGACumulAnnuel", "PrimeGA" },
			{ "PrimeModaleGAECumulAnnuel", "PrimeGAE" },
			{ "PrimeModaleAECumulAnnuel", "PrimeAE" },
			{ "PrimeModaleEPICumulAnnuel", "PrimeEPI" },
			{ "PrimeModaleGCCumulAnnuel", "PrimeGC" },
			{ "PrimeCumulativeCumulAnnuel", "PrimeVerseeCumulative" },
			{ "MNARTotal", "MNAR" },
			{ "CNAPTotal", "CNAP" },
			{ "CNAPCumulatifTotal", "CNAPCumulatif" },
			{ "PrimeDeBasePourCBRTotale", "PrimeDeBasePourCBR" },
			{ "PrimeDeBasePourCBRCumulativeTotale", "PrimeDeBasePourCBRCumulative" },
			{ "CBRTotal", "CBR" },

			{ $"{"TriAuRachatPAR"}_1", "TriAuRachat_1" },
			{ $"{"TriAuRachatPAR"}_2", "TriAuRachat_2" },
			{ $"{"TriAuRachatPAR"}_3", "TriAuRachat_3" },
			{ $"{"TriAuRachatPAR"}_4", "TriAuRachat_4" },
			{ $"{"TriAuDecesPAR"}_1", "TriAuDeces_1" },
			{ $"{"TriAuDecesPAR"}_2", "TriAuDeces_2" },
			{ $"{"TriAuDecesPAR"}_3", "TriAuDeces_3" },
			{ $"{"TriAuDecesPAR"}_4", "TriAuDeces_4" },
			{ $"{"ReserveTheoriqueTotalePAR"}_1", "ReserveTotale_1" },
			{ $"{"ReserveTheoriqueTotalePAR"}_2", "ReserveTotale_2" },
			{ $"{"ReserveTheoriqueTotalePAR"}_3", "ReserveTotale_3" },
			{ $"{"ReserveTheoriqueTotalePAR"}_4", "ReserveTotale_4" },
			{ $"{"MNARPAR"}_1", "MNAR_1" },
			{ $"{"MNARPAR"}_2", "MNAR_2" },
			{ $"{"MNARPAR"}_3", "MNAR_3" },
			{ $"{"MNARPAR"}_4", "MNAR_4" },
			{ $"{"CNAPPAR"}_1", "CNAP_1" },
			{ $"{"CNAPPAR"}_2", "CNAP_2" },
			{ $"{"CNAPPAR"}_3", "CNAP_3" },
			{ $"{"CNAPPAR"}_4", "CNAP_4" },
			{ $"{"CNAPCumulatifPAR"}_1", "CNAPCumulatif_1" },
			{ $"{"CNAPCumulatifPAR"}_2", "CNAPCumulatif_2" },
			{ $"{"CNAPCumulatifPAR"}_3", "CNAPCumulatif_3" },
			{ $"{"CNAPCumulatifPAR"}_4", "CNAPCumulatif_4" },

			{ $"{"DispositionSurParticipations"}_1", "DispositionSurParticipations_1" },
			{ $"{"DispositionSurParticipations"}_2", "DispositionSurParticipations_2" },
			{ $"{"DispositionSurParticipations"}_3", "DispositionSurParticipations_3" },
			{ $"{"DispositionSurParticipations"}_4", "DispositionSurParticipations_4" },
			{ $"{"CBRPAR"}_1", "CBR_1" },
			{ $"{"CBRPAR"}_2", "CBR_2" },
			{ $"{"CBRPAR"}_3", "CBR_3" },
			{ $"{"CBRPAR"}_4", "CBR_4" },
			{ $"{"InteretSurParticipationsCapitalisees"}_1", "InteretSurParticipationsCapitalisees_1" },
			{ $"{"InteretSurParticipationsCapitalisees"}_2", "InteretSurParticipationsCapitalisees_2" },
			{ $"{"InteretSurParticipationsCapitalisees"}_3", "InteretSurParticipationsCapitalisees_3" },
			{ $"{"InteretSurParticipationsCapitalisees"}_4", "InteretSurParticipationsCapitalisees_4" },
			{ $"{"ImpotSurInteretDesParticipationsCapitalisees"}_1", "ImpotSurInteretDesParticipationsCapitalisees_1" },
			{ $"{"ImpotSurInteretDesParticipationsCapitalisees"}_2", "ImpotSurInteretDesParticipationsCapitalisees_2" },
			{ $"{"ImpotSurInteretDesParticipationsCapitalisees"}_3", "ImpotSurInteretDesParticipationsCapitalisees_3" },
			{ $"{"ImpotSurInteretDesParticipationsCapitalisees"}_4", "ImpotSurInteretDesParticipationsCapitalisees_4" },
			{ $"{"PartieImposableDesParticipations"}_1", "PartieImposableDesParticipations_1" },
			{ $"{"PartieImposableDesParticipations"}_2", "PartieImposableDesParticipations_2" },
			{ $"{"PartieImposableDesParticipations"}_3", "PartieImposableDesParticipations_3" },
			{ $"{"PartieImposableDesParticipations"}_4", "PartieImposableDesParticipations_4" },
			{ $"{"ImpotSurParticipations"}_1", "ImpotSurParticipations_1" },
			{ $"{"ImpotSurParticipations"}_2", "ImpotSurParticipations_2" },
			{ $"{"ImpotSurParticipations"}_3", "ImpotSurParticipations_3" },
			{ $"{"ImpotSurParticipations"}_4", "ImpotSurParticipations_4" },
			{ $"{"PartieImposableAuRachat"}_1", "PartieImposableAuRachat_1" },
			{ $"{"PartieImposableAuRachat"}_2", "PartieImposableAuRachat_2" },
			{ $"{"PartieImposableAuRachat"}_3", "PartieImposableAuRachat_3" },
			{ $"{"PartieImposableAuRachat"}_4", "PartieImposableAuRachat_4" },
			{ $"{"ImpotPayableAuRachat"}_1", "ImpotPayableAuRachat_1" },
			{ $"{"ImpotPayableAuRachat"}_2", "ImpotPayableAuRachat_2" },
			{ $"{"ImpotPayableAuRachat"}_3", "ImpotPayableAuRachat_3" },
			{ $"{"ImpotPayableAuRachat"}_4", "ImpotPayableAuRachat_4" },
			{ $"{"ValeurRachatTotaleApresImpot"}_1", "ValeurRachatTotaleApresImpot_1" },
			{ $"{"ValeurRachatTotaleApresImpot"}_2", "ValeurRachatTotaleApresImpot_2" },
			{ $"{"ValeurRachatTotaleApresImpot"}_3", "ValeurRachatTotaleApresImpot_3" },
			{ $"{"ValeurRachatTotaleApresImpot"}_4", "ValeurRachatTotaleApresImpot_4" },
		};
        #endregion

        /// <summary>
        /// Obtenir la valeur d'un champ.
        /// </summary>
        /// <param name="clef"></param>
        /// <param name="valeur"></param>
        /// <returns></returns>
        public virtual bool Obtenir(string clef, out string valeur)
		{
			// Returns true and the mapped name only for an exact, case-sensitive match.
			// "TriAuDecesPAR_1" gives "TriAuDeces_1", while "TriAuDecesPAR_5" or "TriAuDecesPAR"
			// without a suffix returns false with valeur set to null. A null clef makes
			// TryGetValue throw ArgumentNullException. Because the method is virtual, a derived
			// class can replace this lookup.
			return _dict.TryGetValue(clef, out valeur);
		}
	}
}
