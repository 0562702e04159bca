/*
 * Projects one GRP coverage on its own table. CalculerTableau fills a context from the coverage's
 * data and runs the formula helper in dependency order. It goes from age, projection date, year
 * and duration, through premium rates, insured amount, unit count and premium adjustment, to the
 * insurance cost. From that cost it derives a modal cost and the annual, monthly and modal
 * premiums. It then builds the GRP modal premium and the annual cumulative columns for cost and
 * premium.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Unlike the EPI workflow, it has a single chain with no Cie side or outlays. The insured
    /// amount comes directly from donneesCouvCourante.MontantAssurance, and a modal cost column is
    /// built and then accumulated.
    /// </summary>
    public class WorkflowProjectionGRP : Workflow
    {
        /// <summary>
        /// Only hands the helper to the Workflow base. Every input arrives through CalculerTableau.
        /// </summary>
        public WorkflowProjectionGRP(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// The results of PrimeAnnuelle and PrimeMensuelle are not kept. Only the modal premium
        /// column feeds later steps, both the GRP premium and the annual accumulation. That
        /// accumulation's returned column is the input of the cumulative accumulation.
        /// CoutAssuranceModal and PrimeModale both receive ValeurModale, the monthly premium uses
        /// FacteurModal, and both accumulations use donneesCouvs.FacteurFrequence. The first
        /// argument to NbrUnite is the amount and the second is null.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Sets four projection durations and the coverage's own table. Unlike the EPI
            // workflow, it leaves FinProjectionIllustration and Listescouvertures unset.
            var context = new CalculContext
            {
                // Données générales
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,

                // Durée des projetions des couvertures
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },

                // Tableau de la couverture
                Tableau = tableau
            };

            #region Formules
            // Age assure
            var ageColonne = _formuleHelper.Age(context);

            // Age assure ajuste
            _formuleHelper.AgePlusUn(ageColonne, context);

            // Date projection
            var dateProjectionColonne = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, context);

            // Annee
            _formuleHelper.Annee(dateProjectionColonne, context);

            // Duree de la couverture
            _formuleHelper.Duree(context);

            // Taux de prime
            IEnumerable<IColonne> tauxDePrimeColonnes = _formuleHelper.TauxDePrime(context);

            // Taux de prime unitaire
            var tauxDePrimeUnitaireColonne = _formuleHelper.TauxDePrimeCouverture(tauxDePrimeColonnes, context);

            // Montant d'assurance
            var mntAssuranceColonne = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);

            // Nbr d'unite
            var nbrUniteColonne = _formuleHelper.NbrUnite(mntAssuranceColonne, null, donneesCouvCourante.ValeurUnitaire, context);

            //Ajustement prime
            var ajustementPrimeColonne = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);

            // Cout d'assurance
            var coutAssuranceColonne = _formuleHelper.CoutAssurance(tauxDePrimeUnitaireColonne, 100000, nbrUniteColonne, ajustementPrimeColonne, context);

            // Cout d'assurance modal
            var coutModaleColonne = _formuleHelper.CoutAssuranceModal(coutAssuranceColonne, donneesCouvCourante.ValeurModale, context);

            // Prime annuelle
            _formuleHelper.PrimeAnnuelle(coutAssuranceColonne, null, null, null, context);

            // Prime mensuelle
            _formuleHelper.PrimeMensuelle(coutAssuranceColonne, null, null, donneesCouvCourante.FacteurModal, null, context);

            // Prime modale
            var primeModaleColonne = _formuleHelper.PrimeModale(coutAssuranceColonne, null, null, donneesCouvCourante.ValeurModale, null, context);

            // Prime modale GRP
            _formuleHelper.PrimeModaleGRP(primeModaleColonne, context);

            // Cout modal cumulé annuelle par couverture
            _formuleHelper.COIModalCumulAnnuelParCouv(coutModaleColonne, donneesCouvs.FacteurFrequence, context);

            // Prime modale cumulée annuelle
            var primeModaleCumulAnnuelParCouvColonne = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleColonne, donneesCouvs.FacteurFrequence, context);

            // Prime cumulative cumulée annuelle
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouvColonne, context);
            #endregion
        }
    }
}
