/*
 * Translates column keys from the global projection into output column names through one static
 * read-only table. Every instance shares this table. If a key is added twice to the initializer,
 * Dictionary.Add throws when the type is first used, so each key must stay unique.
 */
#region NameSpace
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using System.Collections.Generic;
#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Globale
{
    /// <summary>
    /// Classe CorrespondanceProjectionsGlobaleColonnes
    /// </summary>
    public class CorrespondanceProjectionsGlobaleColonnes : ICorrespondanceColonnes
	{
        #region Variables privées
        /// <summary>
        /// Dictionnaire qui contient la correspodance entre les valeurs gobales colonnes.
        /// </summary>
		private static readonly Dictionary<string, string> _dict =
			new Dictionary<string, string>()
		{
			{ "AnneeIllustration", "Annee" },
			{ "AgeIllustrationPlusUn", "Age" },
			{ "DureeIllustration", "Duree" },

			{ "PrimeModaleCumulAnnuel", "PrimeAnnuelleVersee" },
			{ "PrimeModaleAssuranceVieCumulAnnuel", "PrimeAssuranceVie" },
			{ "PrimeModaleOSCumulAnnuel", "PrimeOptionSante" },
			{ "PrimeModaleOACumulAnnuel", "PrimeOptionAutonomie" },
			{ "PrimeModaleBaseMGCumulAnnuel", "PrimePrioriteSante" },
			{ "PrimeModaleGRPDCumulAnnuel", "PrimeGRPD" },
			{ "PrimeModaleGAVCumulAnnuel", "PrimeGAV" },
			{ "PrimeModaleGRPCumulAnnuel", "PrimeGRP" },
			{ "PrimeModaleGMGECumulAnnuel", "PrimeGMGE" },
			{ "PrimeCumulativeCumulAnnuel", "PrimeVerseeCumulative" },
			{ "DebourseModalCieCumulAnnuel", "DebourseCompagnie" },
			{ "DebourseModalActionnaireCumulAnnuel", "DebourseActionnaire" },
			{ "SurprimeTotaleCumulAnnuel", "SurprimeTotale" },
			{ "MontantAssuranceVieTotal", "MontantAssuranceVie" },
			{ "MontantAssuranceOSTotal", "MontantAssuranceOS" },
			{ "MontantAssuranceEPITotal", "MontantAssuranceEPI" },
			{ "RenteMensuelleAutonomieTotale", "RenteMensuelleAutonomie" },
			{ "ValeurRachatGarantieTotale", "ValeurRachatGarantie" },
			{ "AssuranceLibereeGarantieTotale", "AssuranceLibereeGarantie" },
			{ "MontantAssuranceMGLieeTotal", "MontantAssuranceMG" },
			{ "RemboursementDesPrimesAuDecesTotal", "RemboursementDesPrimesAuDeces" },
			{ "MontantGAVTotal", "MontantGAV" },
			{ "RemboursementDesPrimesTotal", "RemboursementDesPrimes" },
			{ "PourcentagePrestationSanteTotal", "PourcentagePrestationSante" },
			{ "PrimeModaleGCCumulAnnuel", "PrimeGC" },
			{ "PrimeModaleMMACumulAnnuel", "PrimeMMA" },
			{ "PrimeModaleACCumulAnnuel", "PrimeAC" },
			{ "PrimeModaleMUCumulAnnuel", "PrimeMU" },
			{ "PrimeModaleFRCumulAnnuel", "PrimeFR" },
			{ "PrimeModaleFRECumulAnnuel", "PrimeFRE" },
			{ "PrimeModaleGACumulAnnuel", "PrimeGA" },
			{ "PrimeModaleGAECumulAnnuel", "PrimeGAE" },
			{ "PrimeModaleAECumulAnnuel", "PrimeAE" },
			{ "PrimeModaleEPICumulAnnuel", "PrimeEPI" },
			{ "ReserveTheoriqueTotale", "ReserveTheorique" },
			{ "MNARTotal", "MNAR" },
			{ "CNAPTotal", "CNAP" },
			{ "CNAPCumulatifTotal", "CNAPCumulatif" },
			{ "PrimeDeBasePourCBRTotale", "PrimeDeBasePourCBR" },
			{ "PrimeDeBasePourCBRCumulativeTotale", "PrimeDeBasePourCBRCumulative" },
			{ "CBRTRAD", "CBR" },
			{ "TriAuRachat", "TriAuRachat" },
			{ "TriAuDeces", "TriAuDeces" },
		};
        #endregion

        /// <summary>
        /// Obteni la valeur d'un champ.
        /// </summary>
        /// <param name="clef"></param>
        /// <param name="valeur"></param>
        /// <returns></returns>
        public virtual bool Obtenir(string clef, out string valeur)
		{
			// Returns true and the mapped name for a listed key, for example "CBRTRAD" gives "CBR"
			// and "AgeIllustrationPlusUn" gives "Age". Any other key returns false with valeur set
			// to null. Keys not in this table, such as "CBRTotal", find nothing here. Matching is
			// case-sensitive, and a null clef makes TryGetValue throw ArgumentNullException.
			// Because the method is virtual, a derived class can replace this lookup.
			return _dict.TryGetValue(clef, out valeur);
		}
	}
}
