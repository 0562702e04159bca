/*
 * Holds the data shared by every coverage in one calculation: the coverage list, illustration
 * options, payment frequency, interest and tax settings, and policyholder details. Components
 * reach the coverages through ListeCouvertures and read shared keys such as PlateformeProduit from
 * here. The illustration premium payment end is derived lazily from the coverages and cached on
 * first read.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// Classe regroupant les données du calcul génériques à toutes les couvertures.
    /// (De 53 à 58, dans PDTR3001S.MDL)
    /// </summary>
    public class DonneesCouvertures : IDonneesCouvertures
    {
        /// <summary>
        /// -1 means not yet computed, and any negative value makes the getter compute it again.
        /// </summary>
        private int _finPmtDesPrimesIllustration = -1;

        public const int NombreMois1Ans = 12; // CONSTANTE_12
        public const int Nombre1Mois = 1; // CONSTANTE_1
        public const int FacteurFrequenceAnnuelle = 1; // CONSTANTE_01
        /// <summary>
        /// The annual and monthly factors, 1 and 12, are constants. The FacteurFrequence property
        /// is set separately and is not derived from them in this class.
        /// </summary>
        public const int FacteurFrequenceMensuelle = 12;

        public string Xml111 { get; set; }
        public Tableau TableauColonne { get; set; }
        /// <summary>
        /// Searched by IDCouverture and CouvertureParentID to pair base and linked coverages.
        /// </summary>
        public List<ICouverture> ListeCouvertures { get; set; }
        public List<string> ListeIdAssures { get; set; }
        public bool RabaisPresentSurIllustration { get; set; }
        public bool RabaisFraisPresentSurIllustration { get; set; }
        public int FrequencePrime { get; set; }
        public int OptionParticipation { get; set; }
        public decimal TauxInteretCapitalisation { get; set; }
        public decimal PourcentageBoni { get; set; }
        public int TypeCommission { get; set; }
        public bool IndicateurFraisDeBase { get; set; }
        public bool IndicateurFraisSupplementaire { get; set; }
        public int FinProjectionIllustration { get; set; }
        public decimal FacteurFrequence { get; set; }
        public int NombreMois { get; set; }
        /// <summary>
        /// Passed as the first key to the factory when workflows are resolved per coverage.
        /// </summary>
        public int PlateformeProduit { get; set; }
        public bool CalculerTriRachat { get; set; }
        public bool CalculerTriDeces { get; set; }
        public decimal MontantSupplement { get; set; }
        public string DureeGarantieOptionSupplement { get; set; }
        public int CodePaiementAbrege { get; set; }
        public int TypePaiementAbrege { get; set; }
        public int DureePaiementAbrege { get; set; }
        public List<int> DureeEclipse { get; set; }
        public List<int> IgnorerEclipse { get; set; }
        public int Iteration { get; set; }
        public int DureeEclipseSpecifie { get; set; }
        public int DureeGarantieSupplement { get; set; }
        public int ScenarioEnCours { get; set; }

        /// <summary>
        /// Est le tableau des taux d intérêt sur capitalisation 1 à 9 provenant du dossier.
        /// (De 32 à 40, dans PDTR3001S.MDL)
        /// </summary>
        public List<decimal> TauxInteretSurCapitalisation { get; set; }

        public decimal TauxImpot { get; set; }
        public int IndicateurCPP { get; set; }
        /// <summary>
        /// Copied with CodeNbreEnfants into the adjustment rate query.
        /// </summary>
        public int ProvincePreneur { get; set; }
        public int CodeNbreEnfants { get; set; }
        public int SituationFamiliale { get; set; }

        /// <summary>
        /// Fin de projection sur les Illustrations
        /// </summary>
        /// <returns>Dss2Polisse correspond à  Private Function dtPmt </returns>        
        public int FinPmtDesPrimesIllustration
        {
            get
            {
                // The result is cached, so coverages added or changed after the first read are not
                // reflected until a negative value is assigned. Example: coverages that end
                // premium payment at 20 and 65 give 65.
                if (_finPmtDesPrimesIllustration < 0)
                {
                    // Coverages with a null DonneesCouvCourante are skipped; if none remain, Max
                    // on the empty sequence throws InvalidOperationException.
                    _finPmtDesPrimesIllustration = ListeCouvertures.Where(x => x.DonneesCouvCourante != null).Max(y => y.DonneesCouvCourante.FinPmtDesPrimes);
                }
                return _finPmtDesPrimesIllustration;
            }
            set { _finPmtDesPrimesIllustration = value; }
        }


        /// <summary>
        /// All list properties start empty, so callers can add coverages, insured IDs and rates
        /// straight away.
        /// </summary>
        public DonneesCouvertures()
        {
            TableauColonne = new Tableau();
            ListeCouvertures = new List<ICouverture>();
            ListeIdAssures = new List<string>();
            TauxInteretSurCapitalisation = new List<decimal>();
            DureeEclipse = new List<int>();
            IgnorerEclipse = new List<int>();
        }
    }
}
