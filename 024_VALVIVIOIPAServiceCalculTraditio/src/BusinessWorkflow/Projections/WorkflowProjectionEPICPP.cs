/*
 * Builds the full EPI projection of one coverage by running its table through a long chain of
 * formula-helper calls. CalculerTableau first fills a context with the insured persons, the
 * minimum age, five projection durations, the coverage's table and the list of all coverages. It
 * then computes age, date, year and duration, and the rate columns for both the coverage and the
 * Cie side. Next come the insured amounts, unit counts and insurance costs, and from those the
 * annual, monthly and modal premiums, the Cie outlays and the shareholder outlays. It ends with
 * the EPI premium and the cumulative accumulations. Most steps take columns returned by earlier
 * ones.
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
    /// Runs two parallel chains. One starts from TauxDePrime and MontantAssuranceEPI, the other
    /// from TauxDePrimeCie and MontantAssuranceEPICie. Both use the same premium-adjustment column.
    /// They meet in the Actionnaire outlays, each of which takes a premium column and the matching
    /// Cie outlay column.
    /// </summary>
    public class WorkflowProjectionEPICPP : Workflow
    {
        /// <summary>
        /// Only hands the helper to the Workflow base. Every input arrives through CalculerTableau.
        /// </summary>
        public WorkflowProjectionEPICPP(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// NbrUnite and NbrUniteCie receive null as the first argument and the EPI amount as the
        /// second, the reverse of WorkflowProjectionGRP, which passes its amount first. The cost
        /// steps pass the constant 100000 along with rate, units and adjustment. Several premium
        /// calls pass null for column arguments. Monthly premium and outlay use FacteurModal, and
        /// modal ones use ValeurModale. The accumulations use donneesCouvs.FacteurFrequence, which
        /// comes from the coverage set rather than from this coverage. The annual accumulation's
        /// returned column feeds the cumulative accumulation.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Besides this coverage's data, the context carries FinProjectionIllustration and the
            // coverage list taken from donneesCouvs, which the GRP workflow leaves unset. This
            // makes the other coverages available to the formulas through Listescouvertures.
            var context = new CalculContext
            {
                // Données générales
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,

                // Durée des projections des couvertures
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },

                // Tableau de la couverture
                Tableau = tableau,

                // Liste des tableaux des couvertures
                Listescouvertures = donneesCouvs.ListeCouvertures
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

            // Taux de prime Cie
            IEnumerable<IColonne> tauxPrimeCieColonnes = _formuleHelper.TauxDePrimeCie(context);

            // Taux de prime unitaire Cie
            var tauxPrimeUnitaireCieColonne = _formuleHelper.TauxDePrimeCouvertureCie(tauxPrimeCieColonnes, context);

            // Montant d'assurance
            var mntAssuranceColonne = _formuleHelper.MontantAssuranceEPI(context);

            // Montant d'assurance Cie
            var mntAssuranceCieColonne = _formuleHelper.MontantAssuranceEPICie(context);

            // Nbr d'unite
            var nbrUniteColonne = _formuleHelper.NbrUnite(null, mntAssuranceColonne, donneesCouvCourante.ValeurUnitaire, context);

            // Nbr d'unite Cie
            var nbrUniteCieColonne = _formuleHelper.NbrUniteCie(null, mntAssuranceCieColonne, donneesCouvCourante.ValeurUnitaire, context);

            //Ajustement prime
            var ajustementPrimeColonne = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);

            // Cout d'assurance
            var coutAssuranceColonne = _formuleHelper.CoutAssurance(tauxDePrimeUnitaireColonne, 100000, nbrUniteColonne, ajustementPrimeColonne, context);

            // Cout d'assurance Cie
            var coutAssuranceCieColonne = _formuleHelper.CoutAssuranceCie(tauxPrimeUnitaireCieColonne, 100000, nbrUniteCieColonne, ajustementPrimeColonne, context);

            // Prime annuelle
            var primeAnnuelleColonne = _formuleHelper.PrimeAnnuelle(coutAssuranceColonne, null, null, null, context);

            // Prime mensuelle
            var primeMensuelleColonne = _formuleHelper.PrimeMensuelle(coutAssuranceColonne, null, null, donneesCouvCourante.FacteurModal, null, context);

            // Debourse annuel Cie
            var debourseAnnuelCieColonne = _formuleHelper.DebourseAnnuelCie(coutAssuranceCieColonne, null, null, context);

            // Debourse mensuel Cie
            var debourseMensuelCieColonne = _formuleHelper.DebourseMensuelCie(coutAssuranceCieColonne, null, donneesCouvCourante.FacteurModal, null, context);

            // Debourse annuel Actionnaire
            _formuleHelper.DebourseAnnuelActionnaire(primeAnnuelleColonne, debourseAnnuelCieColonne, context);

            // Debourse mensuel Actionnaire
            _formuleHelper.DebourseMensuelActionnaire(primeMensuelleColonne, debourseMensuelCieColonne, context);

            // Prime modale
            var primeModaleColonne = _formuleHelper.PrimeModale(coutAssuranceColonne, null, null, donneesCouvCourante.ValeurModale, null, context);

            // Debourse modal Cie
            var debourseModalCieColonne = _formuleHelper.DebourseModalCie(coutAssuranceCieColonne, null, donneesCouvCourante.ValeurModale, null, context);

            // Debourse modal Actionnaire
            _formuleHelper.DebourseModalActionnaire(primeModaleColonne, debourseModalCieColonne, context);

            // Prime modale EPI
            var primeModaleEPIColonne = _formuleHelper.PrimeModaleEPI(primeModaleColonne, context);

            // Prime cumulative
            _formuleHelper.PrimeCumulative(primeModaleColonne, context);

            // Prime modale cumulée annuelle
            var primeModaleCumulAnnuelParCouvColonne = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleColonne, donneesCouvs.FacteurFrequence, context);

            // Prime modale EPI cumulée annuelle
            _formuleHelper.PrimeModaleEPICumulAnnuelParCouv(primeModaleEPIColonne, donneesCouvs.FacteurFrequence, context);

            // Prime cumulative cumulée annuelle
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouvColonne, context);
            #endregion
        }
    }
}
