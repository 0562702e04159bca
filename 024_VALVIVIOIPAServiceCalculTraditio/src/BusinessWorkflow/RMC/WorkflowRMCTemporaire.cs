/*
 * Computes the no-discount premiums of a temporary RMC coverage, adding a surcharge chain and fee
 * columns to the usual RMC sequence. After building the context and finding its columns, it
 * derives the base rate, the coverage rate, the unit count from MontantAssurance and the insurance
 * cost. It then derives a surcharge from the base rate and the lightened-surcharge columns. Cost,
 * surcharge and fee columns go to the annual and modal premium helpers, and the modal result feeds
 * the final cumulative step.
 */
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.RMC
{
    public class WorkflowRMCTemporaire : Workflow, IWorkflowRMC
    {
        public WorkflowRMCTemporaire(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
                Listescouvertures = donneesCouvs.ListeCouvertures
            };

            var MontantAssuranceColumn = tableau.ColonneElements.Find(c => c.Id == "MontantAssurance");
            var PourcentageAjustementPrimeCouvColumn = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            // FindAll gathers every column with this Id, possibly none. Unlike the single-column
            // lookups around it, the whole list goes to the surcharge-rate helper.
            var SurPrimeAllegeColumn = tableau.ColonneElements.FindAll(c => c.Id == "TauxDeSurprimeAllege");
            var SurprimeTempAnCouvColumn = tableau.ColonneElements.Find(c => c.Id == "SurprimeTempAnCouv");
            // There are two fee columns: FraisCouverture goes to the annual premium call and
            // FraisCouvertureModal to the modal one.
            var FraisCouvColumn = tableau.ColonneElements.Find(c => c.Id == "FraisCouverture");
            var FraisCouvertureModalColumn = tableau.ColonneElements.Find(c => c.Id == "FraisCouvertureModal");
            var PrimeAnnuelleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            var PrimeModaleColumn = tableau.ColonneElements.Find(c => c.Id == "PrimeModale");

            var taux = _formuleHelper.TauxDePrimeSansRabais(calculContext);
            var tauxDePrimeCouv = _formuleHelper.TauxDePrimeCouvertureSansRabais(taux, calculContext);
            var NbrUnite = _formuleHelper.NbrUniteRMC(MontantAssuranceColumn, null, donneesCouvCourante.ValeurUnitaire, calculContext);             
            var coutAssurance = _formuleHelper.CoutAssuranceSansRabais(tauxDePrimeCouv, 100000, NbrUnite, PourcentageAjustementPrimeCouvColumn, calculContext);
            // The surcharge chain starts from the base rate taux, not from the coverage rate used
            // for the cost.
            var surprimeAlleg = _formuleHelper.TauxDeSurprimeNonAllegeSansRabais(taux, calculContext);
            var surprimeSansRabais = _formuleHelper.TauxDeSurprimeSansRabais(surprimeAlleg, SurPrimeAllegeColumn, calculContext);
            // This uses the same 100000 constant, unit count and adjustment column as the cost
            // helper, with the surcharge rate in place of the coverage rate.
            var surprimeTempAn = _formuleHelper.SurprimePermAnSansRabais(100000, surprimeSansRabais, NbrUnite, PourcentageAjustementPrimeCouvColumn, calculContext);
            var surprimeTempCouv = _formuleHelper.SurprimePermAnCouvSansRabais(surprimeTempAn, calculContext);
            // The surcharge result and the SurprimeTempAnCouv column fill the positions that the
            // other RMC workflows leave null.
            _formuleHelper.PrimeAnnuelleSansRabais(coutAssurance, surprimeTempCouv, SurprimeTempAnCouvColumn, FraisCouvColumn, PrimeAnnuelleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            // The modal call takes the same cost and surcharge inputs plus ValeurModale and the
            // modal fee column, and its result is the one passed to the cumulative step.
            var primeModal = _formuleHelper.PrimeModaleSansRabais(coutAssurance, surprimeTempCouv, SurprimeTempAnCouvColumn, donneesCouvCourante.ValeurModale, FraisCouvertureModalColumn, PrimeModaleColumn, donneesCouvCourante.IndicateurRMCPotentiel, donneesCouvs.RabaisPresentSurIllustration, donneesCouvCourante.ExclusionExoInv, calculContext);
            _formuleHelper.PrimeModaleCumulAnnuelSansRabaisParCouv(primeModal, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
