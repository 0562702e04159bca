/*
 * Holds the data shared by the coverages of one calculation: the Xml111 string, the ICouverture
 * list, insured identifiers, frequency, participation, commission, interest and tax settings,
 * projection limits and the current scenario. Each ICouverture method receives it as donneesCouvs,
 * and ICouvertures exposes it as DonneesCouvs. Every member is read-write except TableauColonne.
 */
using System.Collections.Generic;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IDonneesCouvertures
    {
        string Xml111 { get; set; }

        Tableau TableauColonne { get; }

        /// <summary>
        /// Each ICouverture here carries its own IDonneesCouverture, so per-coverage data and
        /// shared data stay in separate objects.
        /// </summary>
        List<ICouverture> ListeCouvertures { get; set; }

        List<string> ListeIdAssures { get; set; }

        bool RabaisPresentSurIllustration { get; set; }
        bool RabaisFraisPresentSurIllustration { get; set; }
        int FrequencePrime { get; set; }
        int OptionParticipation { get; set; }
        decimal TauxInteretCapitalisation { get; set; }
        decimal PourcentageBoni { get; set; }
        int TypeCommission { get; set; }
        bool IndicateurFraisDeBase { get; set; }
        bool IndicateurFraisSupplementaire { get; set; }

        int FinProjectionIllustration { get; set; }

        /// <summary>
        /// Matches the facteurFrequence argument that many CumulAnnuel formulas in IFormules take.
        /// </summary>
        decimal FacteurFrequence { get; set; }
        int NombreMois { get; set; }
        int PlateformeProduit { get; set; }
        bool CalculerTriRachat { get; set; }
        bool CalculerTriDeces { get; set; }
        decimal MontantSupplement { get; set; }
        string DureeGarantieOptionSupplement { get; set; }
        int CodePaiementAbrege { get; set; }
        int TypePaiementAbrege { get; set; }
        int DureePaiementAbrege { get; set; }
        /// <summary>
        /// A List&lt;int&gt; here, while IDureesProjGlobale carries DureeEclipse as a single int.
        /// </summary>
        List<int> DureeEclipse { get; set; }
        int Iteration { get; set; }
        int DureeEclipseSpecifie { get; set; }
        List<int> IgnorerEclipse { get; set; }
        int DureeGarantieSupplement { get; set; }
        int ScenarioEnCours { get; set; }
        List<decimal> TauxInteretSurCapitalisation { get; set; }
        decimal TauxImpot { get; set; }
        int IndicateurCPP { get; set; }
        int ProvincePreneur { get; set; }
        int CodeNbreEnfants { get; set; }
        int SituationFamiliale { get; set; }
        int FinPmtDesPrimesIllustration { get; set; }
    }
}
