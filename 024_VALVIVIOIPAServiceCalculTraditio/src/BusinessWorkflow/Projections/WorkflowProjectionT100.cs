/*
 * Fills one projection table for a coverage. It adds a temporary extra premium to the permanent
 * one and takes the permanent extra-premium rates from the allégé rates. A shared calculation
 * context is built from the current coverage, then _formuleHelper formulas run in dependency
 * order: age and dates, rate and units, cost, the temporary and permanent extra-premium chains,
 * policy fees, premiums, modal extra premiums and cumulative columns. The temporary extra premium
 * reaches the annual, monthly and modal premiums and is split out again as SurprimeTempMod, which
 * in turn feeds SurprimePermMod.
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
    /// Variant that passes surprimeTempAnMillierCouvColonne in the slot the other projection
    /// workflows leave null.
    /// </summary>
    public class WorkflowProjectionT100 : Workflow
    {
        #region constructor

        /// <summary>
        /// The helper is handed to the Workflow base; every formula below is reached through the
        /// inherited _formuleHelper.
        /// </summary>
        public WorkflowProjectionT100(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        #endregion

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The shared context is built as in the other projection workflows, with
            // DureesProjTemp durations.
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
            IColonne montantAssuranceVieColonne = _formuleHelper.MontantAssuranceVie(donneesCouvCourante.MontantAssurance, context);
            // The unit column feeds CoutAssurance, SurprimePermAn and SurprimeTempAn. Unlike the
            // permanent path, the temporary path receives neither the constant 100000 nor the
            // adjustment percentage.
            IColonne nbUniteColonne = _formuleHelper.NbrUnite(montantAssuranceColonne, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentAjustementPrimeCouvColonne = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            IColonne coutParMilleAssuranceAvant1000000Colonne = _formuleHelper.CoutAssurance(tauxCouvColonne, new decimal(100000), nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne coutAssuranceModalColonne = _formuleHelper.CoutAssuranceModal(coutParMilleAssuranceAvant1000000Colonne, donneesCouvCourante.ValeurModale, context);
            // Here the permanent extra-premium rates come only from TauxDeSurprimeAllege, passed
            // as the second argument of TauxDeSurprime with null first. This is the reverse of the
            // other projection workflows.
            IEnumerable<IColonne> tauxPSurpAllegeColonnes = _formuleHelper.TauxDeSurprimeAllege(context);
            IEnumerable<IColonne> tauxPSurprimeColonnes = _formuleHelper.TauxDeSurprime(null, tauxPSurpAllegeColonnes, context);

            // The temporary chain runs in three steps: its own rates, then per-year amounts from
            // the units, then one coverage column used by the premiums and by
            // PrimeModSansSurprimePerm.
            IEnumerable<IColonne> tauxPSurprimeTempColonnes = _formuleHelper.TauxSurprimeTemporaire(context);
            IEnumerable<IColonne> surprimeTempAnMillierColonnes = _formuleHelper.SurprimeTempAn(tauxPSurprimeTempColonnes, nbUniteColonne, context);
            IColonne surprimeTempAnMillierCouvColonne = _formuleHelper.SurprimeTempAnCouv(surprimeTempAnMillierColonnes, context);

            IEnumerable<IColonne> surprimeAnMillier100000Colonnes = _formuleHelper.SurprimePermAn(new decimal(100000), tauxPSurprimeColonnes, nbUniteColonne, pourcentAjustementPrimeCouvColonne, context);
            IColonne surprimeAnMillier100000CouvColonne = _formuleHelper.SurprimePermAnCouv(surprimeAnMillier100000Colonnes, context);

            // Fees depend on EstPremiereCouverture and donneesCouvs.IndicateurFraisDeBase. The
            // monthly version goes to PrimeMensuelle, and the modal one goes to every modal
            // premium.
            IColonne fraisPoliceCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, new decimal(100000), donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);
            IColonne fraisPoliceCouvMensuelColonne = _formuleHelper.FraisCouvertureMensuel(fraisPoliceCouv, donneesCouvCourante.FacteurModal, context);
            IColonne fraisPoliceModaleCourantColonne = _formuleHelper.FraisCouvertureModal(fraisPoliceCouv, donneesCouvCourante.ValeurModale, context);
            IColonne fraisPolicePrincipal = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, new decimal(100000), context);
            _formuleHelper.FraisCouverturePrincipaleModal(fraisPolicePrincipal, donneesCouvCourante.ValeurModale, context);
            IColonne primeModaleSansSurprime = _formuleHelper.PrimeModSansSurprime(coutAssuranceModalColonne, fraisPoliceModaleCourantColonne, context);
            // PrimeModSansSurprimePerm receives the temporary extra-premium column, and
            // PrimeModSansSurprimeTemp receives the permanent one. SurprimeTempMod takes
            // primeModaSansSurprimeTotMille.
            IColonne modSansSurprimeTempParMille = _formuleHelper.PrimeModSansSurprimePerm(coutParMilleAssuranceAvant1000000Colonne, surprimeTempAnMillierCouvColonne, donneesCouvCourante.ValeurModale, fraisPoliceModaleCourantColonne, context);
            IColonne primeModaSansSurprimeTotMille = _formuleHelper.PrimeModSansSurprimeTemp(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, donneesCouvCourante.ValeurModale, fraisPoliceModaleCourantColonne, context);
            // The annual, monthly and modal premiums each take both extra-premium columns, so a
            // change to TauxSurprimeTemporaire reaches all three.
            _formuleHelper.PrimeAnnuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, surprimeTempAnMillierCouvColonne, fraisPoliceCouv, context);
            _formuleHelper.PrimeMensuelle(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, surprimeTempAnMillierCouvColonne, donneesCouvCourante.FacteurModal, fraisPoliceCouvMensuelColonne, context);

            IColonne primeModaleToWorkWith = _formuleHelper.PrimeModale(coutParMilleAssuranceAvant1000000Colonne, surprimeAnMillier100000CouvColonne, surprimeTempAnMillierCouvColonne, donneesCouvCourante.ValeurModale, fraisPoliceModaleCourantColonne, context);
            _formuleHelper.PrimeModaleAssuranceVie(primeModaleToWorkWith, context);

            // SurprimeTempMod must run before SurprimePermMod, which takes its result as the third
            // argument. SurprimeTotaleMod uses only the modal premium and primeModaleSansSurprime.
            IColonne surprimeTempMod = _formuleHelper.SurprimeTempMod(primeModaleToWorkWith, primeModaSansSurprimeTotMille, context);
            IColonne surprimePermMod = _formuleHelper.SurprimePermMod(primeModaleToWorkWith, primeModaleSansSurprime, surprimeTempMod, context);
            IColonne surprimeTotaleMod = _formuleHelper.SurprimeTotaleMod(primeModaleToWorkWith, primeModaleSansSurprime, context);

            _formuleHelper.PrimeCumulative(primeModaleToWorkWith, context);

            // Each per-coverage annual cumulative call gets donneesCouvs.FacteurFrequence.
            // SurprimeTempModCumulAnnuelParCouv is called only in this variant.
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModalColonne, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisPoliceModaleCourantColonne, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimeTempModCumulAnnuelParCouv(surprimeTempMod, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleMod, donneesCouvs.FacteurFrequence, context);
            IColonne primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModaleToWorkWith, donneesCouvs.FacteurFrequence, context);
            // This call must stay after PrimeModaleCumulAnnuelParCouv, whose result it takes.
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, context);
        }
    }
}
