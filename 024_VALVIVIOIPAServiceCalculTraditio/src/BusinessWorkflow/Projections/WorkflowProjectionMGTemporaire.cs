/*
 * Fills one projection table for a coverage. It builds a calculation context from the current
 * coverage's data, then calls a fixed sequence of _formuleHelper formulas, each receiving that
 * same context. Most calls take columns returned by earlier calls, so the order follows the data:
 * age and date columns first, then rates, amounts, costs, extra premiums and fees, then premiums,
 * and last the cumulative and per-coverage annual cumulative columns. A standard chain and a
 * BaseMG chain run side by side and share the unit count, adjustment percentage and fee columns.
 * Calls whose result is discarded act only through what they receive, such as the shared context.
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
    /// <summary>
    /// Workflow variant whose CalculerTableau adds BaseMG versions of the rate, cost, extra-premium
    /// and premium formulas next to the standard ones.
    /// </summary>
    public class WorkflowProjectionMGTemporaire : Workflow
    {
        #region constructor

        /// <summary>
        /// The helper is handed to the Workflow base; CalculerTableau reaches every formula through
        /// the inherited _formuleHelper.
        /// </summary>
        public WorkflowProjectionMGTemporaire(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        #endregion

        /// <summary>
        /// From donneesCouvs it reads only IndicateurFraisDeBase and FacteurFrequence; every other
        /// input comes from donneesCouvCourante or from columns computed here. Nothing is returned,
        /// so the results can only be seen through what the helper does with the context and its
        /// Tableau.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // One context is shared by every call below. It carries Assures, AgeMinimum, the
            // tableau and a DureesProjTemp filled from FinProjection, FinProjectionDesTaux,
            // FinPmtDesPrimes and DureeAjustementPrime.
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

            // TauxDePrime returns several rate columns, and TauxDePrimeCouverture turns them into
            // the one coverage rate used for cost. The raw columns are kept because
            // TauxDeSurprimeNonAllege also takes them.
            IEnumerable<IColonne> tauxPGain = _formuleHelper.TauxDePrime(context);
            IColonne tauxCouvColonne = _formuleHelper.TauxDePrimeCouverture(tauxPGain, context);

            // The BaseMG chain repeats these steps from its own rate source. Its results feed only
            // the BaseMG costs and premiums and PrimeModaleBaseMGCumulAnnuelParCouv; the modal
            // extra-premium and cumulative columns below use the standard chain.
            IEnumerable<IColonne> tauxPGainBaseMG = _formuleHelper.TauxDePrimeBaseMG(context);
            IColonne tauxCouvBaseMGColonne = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxPGainBaseMG, context);

            IColonne montantAssuranceColonne = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            IColonne montantAssuranceMGColonne = _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, context);
            // The unit count is built from the standard montantAssuranceColonne, with null as the
            // second amount. It drives both cost chains and both SurprimePermAn variants.
            IColonne nbUniteColonne = _formuleHelper.NbrUnite(montantAssuranceColonne, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentAjustementPrimeCouvColonne = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The same constant 100000 goes to CoutAssurance, SurprimePermAn, FraisCouverture,
            // FraisCouverturePrincipale and the BaseMG counterparts, so changing it in one call
            // alone gives the chains different values. As a trace, a new
            // PourcentageAjustementPrime reaches CoutAssurance and SurprimePermAn, in both chains,
            // through pourcentAjustementPrimeCouvColonne. From there it reaches every modal,
            // annual and monthly premium.
            IColonne coutParMilleAssuranceAvant1000000Colonne = _formuleHelper.CoutAssurance(tauxCouvColonne, new decimal(100000), nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne coutAssuranceModalColonne = _formuleHelper.CoutAssuranceModal(coutParMilleAssuranceAvant1000000Colonne, donneesCouvCourante.ValeurModale, context);
            IColonne coutParMilleAssuranceMGAvant1000000Colonne = _formuleHelper.CoutAssuranceBaseMG(tauxCouvBaseMGColonne, new decimal(100000), nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne coutAssuranceModalMGColonne = _formuleHelper.CoutAssuranceModalBaseMG(coutParMilleAssuranceMGAvant1000000Colonne, donneesCouvCourante.ValeurModale, context);
            IEnumerable<IColonne> tauxPSurprimeNonAlleges = _formuleHelper.TauxDeSurprimeNonAllege(tauxPGain, context);
            IEnumerable<IColonne> tauxPSurprimeNonAllegesBaseMG = _formuleHelper.TauxDeSurprimeNonAllegeBaseMG(tauxPGainBaseMG, context);

            // Only non-allégé extra-premium rates are supplied to TauxDeSurprime and its BaseMG
            // version; the second argument is null.
            IEnumerable<IColonne> tauxPSurprimeColonnes = _formuleHelper.TauxDeSurprime(tauxPSurprimeNonAlleges, null, context);
            IEnumerable<IColonne> tauxPSurprimeBaseMGColonnes = _formuleHelper.TauxDeSurprimeBaseMG(tauxPSurprimeNonAllegesBaseMG, null, context);
            IEnumerable<IColonne> surprimeAnMillier100000Colonnes = _formuleHelper.SurprimePermAn(new decimal(100000), tauxPSurprimeColonnes, nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IEnumerable<IColonne> surprimeAnMillierMG100000Colonnes = _formuleHelper.SurprimePermAnBaseMG(new decimal(100000), tauxPSurprimeBaseMGColonnes, nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne surprimeAnMillier100000CouvColonne = _formuleHelper.SurprimePermAnCouv(surprimeAnMillier100000Colonnes, context);
            IColonne surprimeAnMillierMG100000CouvColonne = _formuleHelper.SurprimePermAnCouvBaseMG(surprimeAnMillierMG100000Colonnes, context);

            // The fee column depends on EstPremiereCouverture and on
            // donneesCouvs.IndicateurFraisDeBase. Its monthly and modal versions are shared by
            // both chains.
            IColonne fraisPoliceCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, new decimal(100000), donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);
            IColonne fraisPoliceCouvMensuelColonne = _formuleHelper.FraisCouvertureMensuel(fraisPoliceCouv, donneesCouvCourante.FacteurModal, context);
            IColonne fraisPoliceModaleCourantColonne = _formuleHelper.FraisCouvertureModal(fraisPoliceCouv, donneesCouvCourante.ValeurModale, context);
            IColonne fraisPolicePrincipal = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, new decimal(100000), context);
            // The results of FraisCouverturePrincipaleModal, PrimeAnnuelle and PrimeAnnuelleBaseMG
            // are not kept; these calls matter only for what they do with the context.
            _formuleHelper.FraisCouverturePrincipaleModal(fraisPolicePrincipal, donneesCouvCourante.ValeurModale, context);
            IColonne primeModaleSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModalColonne, fraisPoliceModaleCourantColonne, context);
            // This workflow builds no temporary extra-premium column, so null goes where T100
            // passes surprimeTempAnMillierCouvColonne.
            _formuleHelper.PrimeAnnuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, fraisPoliceCouv, context);
            IColonne primeMenSansMiseIncluse = _formuleHelper.PrimeMensuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, donneesCouvCourante.FacteurModal, fraisPoliceCouvMensuelColonne, context);

            _formuleHelper.PrimeAnnuelleBaseMG(coutParMilleAssuranceMGAvant1000000Colonne, surprimeAnMillierMG100000CouvColonne, fraisPoliceCouv, context);
            IColonne primeMensuelleSansMiseIncluse = _formuleHelper.PrimeMensuelleBaseMG(coutParMilleAssuranceMGAvant1000000Colonne, surprimeAnMillierMG100000CouvColonne, donneesCouvCourante.FacteurModal, fraisPoliceCouvMensuelColonne, context);

            // The remaining steps build on primeModaleToWorkWith. primeModaleToWorkWithMG is used
            // once, in PrimeModaleBaseMGCumulAnnuelParCouv.
            IColonne primeModaleToWorkWith = _formuleHelper.PrimeModale(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, null, donneesCouvCourante.ValeurModale, fraisPoliceModaleCourantColonne, context);
            IColonne primeModaleToWorkWithMG = _formuleHelper.PrimeModaleBaseMG(coutParMilleAssuranceMGAvant1000000Colonne, surprimeAnMillierMG100000CouvColonne, donneesCouvCourante.ValeurModale, fraisPoliceModaleCourantColonne, context);

            // Both take the modal premium and primeModaleSansSurprime, which is built from modal
            // cost and fees with no extra premium. Null goes where T100 passes its temporary modal
            // extra premium.
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModaleToWorkWith, primeModaleSansSurprime, null, context);
            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModaleToWorkWith, primeModaleSansSurprime, context);

            _formuleHelper.PrimeCumulative(primeModaleToWorkWith, context);

            // Each per-coverage annual cumulative call gets the same donneesCouvs.FacteurFrequence
            // alongside its modal column.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModalColonne, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisPoliceModaleCourantColonne, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, context);
            IColonne primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleToWorkWith, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleToWorkWithMG, donneesCouvs.FacteurFrequence, context);
            // This call takes the column returned by PrimeModaleCumulAnnuelParCouv, so it must
            // stay after it.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, context);
        }
    }
}
