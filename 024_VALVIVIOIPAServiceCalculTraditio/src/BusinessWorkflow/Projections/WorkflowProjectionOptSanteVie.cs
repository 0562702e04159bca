/*
 * Fills one projection table for a coverage with a single premium chain and no policy fees. It
 * builds a shared calculation context from the current coverage, then calls _formuleHelper
 * formulas in dependency order, from age and date columns through rates, cost, extra premium and
 * modal premium to the cumulative columns. Where the other projection workflows pass fee columns,
 * this one passes null, and FraisCouvertureModalCumulAnnuelParCouv is not called.
 * MontantAssuranceOS and PrimeModaleOS are the steps specific to this variant.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionOptSanteVie : Workflow
    {
        #region constructor

        /// <summary>
        /// The helper is handed to the Workflow base; every formula below is reached through the
        /// inherited _formuleHelper.
        /// </summary>
        public WorkflowProjectionOptSanteVie(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        #endregion

        /// <summary>
        /// Of donneesCouvs, only FacteurFrequence is read, for the per-coverage annual cumulative
        /// columns.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context is built as in the other projection workflows, with DureesProjTemp
            // durations, and every call below shares it.
            ICalculContext context = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

            IColonne ageColonne = _formuleHelper.Age(context);
            IColonne ageplusunColonne = _formuleHelper.AgePlusUn(ageColonne, context);
            IColonne datePartielleColonne = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, context);
            IColonne anneeColonne = _formuleHelper.Annee(datePartielleColonne, context);
            IColonne dureeColonne = _formuleHelper.Duree(context);

            IEnumerable<IColonne> tauxPGain = _formuleHelper.TauxDePrime(context);
            IColonne tauxCouvColonne = _formuleHelper.TauxDePrimeCouverture(tauxPGain, context);
            IColonne montantAssuranceColonne = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            IColonne montantAssuranceOSColonne = _formuleHelper.MontantAssuranceOS(donneesCouvCourante.MontantAssurance, context);
            // Units come from montantAssuranceColonne and ValeurUnitaire, with no second amount.
            // They feed both CoutAssurance and SurprimePermAn, so a new MontantAssurance changes
            // the cost, the extra premium and every premium built from them.
            IColonne nbUniteColonne = _formuleHelper.NbrUnite(montantAssuranceColonne, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentAjustementPrimeCouvColonne = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            IColonne coutParMilleAssuranceAvant1000000Colonne = _formuleHelper.CoutAssurance(tauxCouvColonne, new decimal(100000), nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne coutAssuranceModalColonne = _formuleHelper.CoutAssuranceModal(coutParMilleAssuranceAvant1000000Colonne, donneesCouvCourante.ValeurModale, context);
            // Only non-allégé extra-premium rates are derived here, from the same raw TauxDePrime
            // columns as the coverage rate. TauxDeSurprime gets null as its second argument.
            IEnumerable<IColonne> tauxPSurprimeNonAlleges = _formuleHelper.TauxDeSurprimeNonAllege(tauxPGain, context);
            IEnumerable<IColonne> tauxPSurprimeColonnes = _formuleHelper.TauxDeSurprime(tauxPSurprimeNonAlleges, null, context);
            IEnumerable<IColonne> surprimeAnMillier100000Colonnes = _formuleHelper.SurprimePermAn(new decimal(100000), tauxPSurprimeColonnes, nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne surprimeAnMillier100000CouvColonne = _formuleHelper.SurprimePermAnCouv(surprimeAnMillier100000Colonnes, context);
            // With no fee column, primeModaleSansSurprime is built from the modal cost alone, with
            // null in the fee position.
            IColonne primeModaleSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModalColonne, null, context);
            // The results of PrimeModSansSurprimeTemp, PrimeAnnuelle and PrimeMensuelle are not
            // kept. The nulls fill the temporary extra-premium and fee positions.
            _formuleHelper.PrimeModSansSurprimeTemp(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, donneesCouvCourante.ValeurModale, null, context);
            _formuleHelper.PrimeAnnuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, null, context);
            _formuleHelper.PrimeMensuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, donneesCouvCourante.FacteurModal, null, context);
            // primeModaleToWorkWith is the base for PrimeModaleOS, both modal extra-premium
            // columns and all cumulative columns.
            IColonne primeModaleToWorkWith = _formuleHelper.PrimeModale(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, donneesCouvCourante.ValeurModale, null, context);
            _formuleHelper.PrimeModaleOS(primeModaleToWorkWith, context);

            // Null goes where T100 passes its temporary modal extra premium.
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModaleToWorkWith, primeModaleSansSurprime, null, context);
            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModaleToWorkWith, primeModaleSansSurprime, context);

            _formuleHelper.PrimeCumulative(primeModaleToWorkWith, context);

            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModalColonne, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, context);
            // Its result feeds PrimeCumulativeCumulAnnuelParCouv on the next line, which must stay
            // after it.
            IColonne primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleToWorkWith, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, context);
        }
    }
}
