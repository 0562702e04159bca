/*
 * Projects a whole-life coverage by packing the current coverage's insured persons, minimum age,
 * projection durations and the target table into one CalculContext, then calling the inherited
 * formula helper in a fixed order. Most calls take values returned by earlier calls, so the
 * sequence runs from age and dates to rates, units, costs, surcharges, fees, premiums, surrender
 * values and yearly totals. Reordering any call whose inputs come from an earlier one will not
 * compile or will use the wrong inputs. The method returns nothing. Several calls, such as
 * AgePlusUn and Annee, have their results dropped here, so their effect can only come through the
 * arguments they receive, including the context that carries the table.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Whole-life variant of Workflow; only CalculerTableau is overridden.
    /// </summary>
    public class WorkflowProjectionVieEntiere : Workflow
    {
        /// <summary>
        /// The helper is handed to the base class, which exposes it as _formuleHelper.
        /// </summary>
        public WorkflowProjectionVieEntiere(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// donneesCouvCourante supplies per-coverage inputs, while donneesCouvs supplies
        /// policy-wide ones such as IndicateurFraisDeBase and FacteurFrequence.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The same context object is passed to every helper call, so every formula sees the
            // same durations, insured persons and target table.
            var calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau
            };

#region Liste des appels pour le BC Projection vie entiere, dans l'ordre d'exécution

            // Age must come first because AgePlusUn takes its result.
            var age = this._formuleHelper.Age(calculContext);
            this._formuleHelper.AgePlusUn(age, calculContext);
            // The projection date starts from the coverage effective date, and Annee is derived
            // from it.
            var dateProjection = this._formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            this._formuleHelper.Annee(dateProjection, calculContext);
            var duree = this._formuleHelper.Duree(calculContext);
            // The premium rate is computed in two steps, and only the per-coverage rate feeds
            // CoutAssurance.
            var tauxDePrimeCouv = this._formuleHelper.TauxDePrime(calculContext);
            var tauxDePrimeCouverture = this._formuleHelper.TauxDePrimeCouverture(tauxDePrimeCouv, calculContext);
            // Both amounts start from the same coverage amount, but only montantAssurance goes on
            // to NbrUnite and AssuranceLibereeGarantie.
            var montantAssurance = this._formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            var montantAssuranceVie = this._formuleHelper.MontantAssuranceVie(donneesCouvCourante.MontantAssurance, calculContext);
            // The unit count scales the cost of insurance, both surcharges and the surrender
            // values further down.
            var nbrUnite = this._formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            var pourcentageAjustementPrimeCouv = this._formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            var coutAssurance = this._formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            var coutAssuranceModal = this._formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculContext);
            var tauxDeSurprimeAllegeCouv = this._formuleHelper.TauxDeSurprimeAllege(calculContext);
            // The first argument is passed as null, so the rate rests on the lightened surcharge
            // rate alone.
            var tauxDeSurprime = this._formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllegeCouv, calculContext);
            var surprimeTemporaireAn = this._formuleHelper.TauxSurprimeTemporaire(calculContext);
            // The temporary surcharge is built from its yearly rate times units, then carried to a
            // per-coverage amount.
            var surprimeTempAn = this._formuleHelper.SurprimeTempAn(surprimeTemporaireAn, nbrUnite, calculContext);
            var surprimeTempAnCouv = this._formuleHelper.SurprimeTempAnCouv(surprimeTempAn, calculContext);
            // The permanent surcharge uses the same constant, units and adjustment percentage as
            // CoutAssurance.
            var surprimePermAn = this._formuleHelper.SurprimePermAn(100000, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            var surprimePermAnCouv = this._formuleHelper.SurprimePermAnCouv(surprimePermAn, calculContext);
            // Coverage fees depend on whether this is the first coverage and on the policy-wide
            // base-fee indicator.
            var fraisCouverturePoliceDeBase = this._formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, calculContext);
            var fraisCouvertureMensuel = this._formuleHelper.FraisCouvertureMensuel(fraisCouverturePoliceDeBase, donneesCouvCourante.FacteurModal, calculContext);
            var fraisCouvertureModal = this._formuleHelper.FraisCouvertureModal(fraisCouverturePoliceDeBase, donneesCouvCourante.ValeurModale, calculContext);
            var fraisCouverturePolicePrincipali = this._formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, calculContext);
            var fraisCouverturePolicePrincipaliModal = this._formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePolicePrincipali, donneesCouvCourante.ValeurModale, calculContext);
            var primeModSansSurprimeCouv = this._formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculContext);
            // The inputs are crossed on purpose: the premium without the permanent surcharge
            // receives only the temporary surcharge, and the one without the temporary surcharge
            // receives only the permanent surcharge.
            var primeModSansSurprimePermCouv = this._formuleHelper.PrimeModSansSurprimePerm(coutAssurance, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            var primeModSansSurprimeTempCouv = this._formuleHelper.PrimeModSansSurprimeTemp(coutAssurance, surprimePermAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            // Annual, monthly and modal premiums share cost and surcharges but take annual,
            // monthly and modal fees respectively.
            var primeAnnuelle = this._formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouverturePoliceDeBase, calculContext);
            var primeMensuelle = this._formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);
            var primeModale = this._formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            var primeModaleAssuranceVie = this._formuleHelper.PrimeModaleAssuranceVie(primeModale, calculContext);
            // The temporary modal surcharge is computed before the permanent one because
            // SurprimePermMod takes it as an input.
            var surprimeTempModCouv = this._formuleHelper.SurprimeTempMod(primeModale, primeModSansSurprimeTempCouv, calculContext);
            var surprimePermModCouv = this._formuleHelper.SurprimePermMod(primeModale, primeModSansSurprimeCouv, surprimeTempModCouv, calculContext);
            var surprimeTotaleModCouv = this._formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurprimeCouv, calculContext);
            // This cumulative premium is built from primeModale directly, unlike
            // primeCumulativeCumCouv below.
            var primeCumulativeCouv = this._formuleHelper.PrimeCumulative(primeModale, calculContext);
            var tauxDePrimeUniqueNetteAnnuel = this._formuleHelper.TauxDePrimeUniqueNetteAnnuel(donneesCouvCourante.TauxDePrimeUniqueNetteAssure, calculContext);
            var tauxDeValeurRachatAnnuel = this._formuleHelper.TauxDeValeurRachatAnnuel(donneesCouvCourante.TauxDeValeurRachatAssure, calculContext);
            // The plain surrender value feeds the paid-up insurance, while the display version
            // feeds the final percentage.
            var valeurRachatGarantieCouvTemp = this._formuleHelper.ValeurRachatGarantie(tauxDeValeurRachatAnnuel, 100000, nbrUnite, calculContext);
            var valeurRachatGarantieCouv = this._formuleHelper.ValeurRachatGarantieAffichage(tauxDeValeurRachatAnnuel, 100000, nbrUnite, calculContext);
            var assuranceLibereeGarantieCouv = this._formuleHelper.AssuranceLibereeGarantie(valeurRachatGarantieCouvTemp, tauxDePrimeUniqueNetteAnnuel, 100000, 1000, montantAssurance, calculContext);
            // Each yearly total applies donneesCouvs.FacteurFrequence to the matching modal amount
            // computed above.
            var coutAssuranceModalCumCouv = this._formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculContext);
            var fraisCouvertureModalCumCouv = this._formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculContext);
            var surprimeTempModCumCouv = this._formuleHelper.SurprimeTempModCumulAnnuelParCouv(surprimeTempModCouv, donneesCouvs.FacteurFrequence, calculContext);
            var surprimePermModCumCouv = this._formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermModCouv, donneesCouvs.FacteurFrequence, calculContext);
            var surprimeTotaleModCumCouv = this._formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotaleModCouv, donneesCouvs.FacteurFrequence, calculContext);
            var primeModaleCumCouv = this._formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            // This value is built from the yearly modal premium total, not from
            // primeCumulativeCouv.
            var primeCumulativeCumCouv = this._formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumCouv, calculContext);
            // The final ratio depends on both the display surrender value and the yearly
            // cumulative premium, so it must come last.
            var valeurRachatEnPctPrimeCumulativeCouv = this._formuleHelper.ValeurRachatEnPctPrimeCumulative(valeurRachatGarantieCouv, primeCumulativeCumCouv, calculContext);

            #endregion
        }
    }
}
