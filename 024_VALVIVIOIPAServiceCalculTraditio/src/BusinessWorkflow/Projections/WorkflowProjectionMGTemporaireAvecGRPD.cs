/*
 * Fills one coverage's projection table along two parallel chains of formula steps, a standard one
 * and a BaseMG one, then combines them into GRPD premiums. Both chains share the units from
 * NbrUnite, the adjustment percentage and the fee amounts; they differ in premium rate, cost of
 * insurance and surcharge. Each step takes values returned by earlier steps, and all steps share
 * one context pointing at the passed table, so the call order has to be kept. The chain ends with
 * modal surcharges, annual cumulations using FacteurFrequence, and RemboursementDesPrimesAuDeces.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Compared with WorkflowProjectionAE, adds surcharge and fee steps, the BaseMG chain and the
    /// GRPD combination, and drops the DateFinPrimes and DateExpiration steps. Each GRPD premium
    /// (annual, monthly, modal) takes the standard premium and its BaseMG counterpart, and only the
    /// modal GRPD result, outPMG, is cumulated per coverage.
    /// </summary>
    public class WorkflowProjectionMGTemporaireAvecGRPD : Workflow
    {
        /// <summary>
        /// The helper goes to the base Workflow, and each step below reaches it through
        /// _formuleHelper.
        /// </summary>
        public WorkflowProjectionMGTemporaireAvecGRPD(IFormulesHelper formuleHelper) : base(formuleHelper) { }
        /// <summary>
        /// Fees come from FraisPoliceBase, FraisPoliceSupplementaire, EstPremiereCouverture and
        /// donneesCouvs.IndicateurFraisDeBase; cumulations use donneesCouvs.FacteurFrequence.
        /// MontantAssurance and MontantAssuranceMG both start from
        /// donneesCouvCourante.MontantAssurance, but only the standard amount feeds NbrUnite, so
        /// the BaseMG costs use the same units. montantAssuranceMG is used only by the final step,
        /// together with the cumulative premium from PrimeCumulativeCumulAnnuelParCouv. The
        /// surcharge rates are derived from tauxDePrime and tauxDePrimeBaseMG, not from their
        /// coverage-rate variants.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context matches the one in WorkflowProjectionAE. PrimeAnnuelle gets cost,
            // permanent surcharge and annual fees; PrimeMensuelle gets the monthly fee and
            // FacteurModal; PrimeModale gets ValeurModale and the modal fee, and the BaseMG
            // premiums receive the same fee values. SurprimePermMod and SurprimeTotaleMod take
            // primeModale and primeModSansSurp, so both must exist first. The literal 100000 goes
            // to six calls: both cost steps, both surcharge steps and the two fee steps. Changing
            // it in one call but not the others would give them different inputs.
            ICalculContext calculContext = new CalculContext() {
                 Assures = donneesCouvCourante.Assures,
                 AgeMinimum = donneesCouvCourante.AgeMinimum,
                 Durees = new DureesProjTemp() {FinProjection = donneesCouvCourante.FinProjection, FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                                                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes, DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime},
                 Tableau = tableau
            };

            //Age(t)
            var age = _formuleHelper.Age(calculContext);
            //Age+1(t)
            _formuleHelper.AgePlusUn(age, calculContext);
            //DateProjection(t)
            var dateProjection = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, calculContext);
            //Annee(t)
            _formuleHelper.Annee(dateProjection, calculContext);
            //Duree(t)
            _formuleHelper.Duree(calculContext);
            //TdPrime(t)
            var tauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            //TdPrimeCou(t)
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, calculContext);
            //TdPrimeBaseMG(t)
            var tauxDePrimeBaseMG = _formuleHelper.TauxDePrimeBaseMG(calculContext);
            //TdPrimeCouBaseMG(t)
            var tauxDePrimeCouvertureBaseMG = _formuleHelper.TauxDePrimeCouvertureBaseMG(tauxDePrimeBaseMG, calculContext);
            //MontantAssurance(t)
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            //MontantAssuranceMG(t)
            var montantAssuranceMG = _formuleHelper.MontantAssuranceMG(donneesCouvCourante.MontantAssurance, calculContext);
            //NbrUnite(t)
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            //PourcentageAjustementPrimeCouv(t)
            var pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            //CoutAssurance(t)
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            //CoutAssuranceModal(t)
            var coutAssuranceModal = _formuleHelper.CoutAssuranceModal(coutAssurance, donneesCouvCourante.ValeurModale, calculContext);
            //CoutAssuranceBaseMG(t)
            var coutAssuranceBaseMG = _formuleHelper.CoutAssuranceBaseMG(tauxDePrimeCouvertureBaseMG, 100000, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            //CoutAssuranceModalBaseMG(t)
            _formuleHelper.CoutAssuranceModalBaseMG(coutAssuranceBaseMG, donneesCouvCourante.ValeurModale, calculContext);
            //TdSurNonAlleg(t)
            var tauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, calculContext);
            //TdSurNonAllegBaseMG(t)
            var tauxDeSurprimeNonAllegeBaseMG = _formuleHelper.TauxDeSurprimeNonAllegeBaseMG(tauxDePrimeBaseMG, calculContext);
            //TdSurprime(t)
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(tauxDeSurprimeNonAllege, null, calculContext);
            //TdSurprimeBaseMG(t)
            var tauxDeSurprimeBaseMG = _formuleHelper.TauxDeSurprimeBaseMG(tauxDeSurprimeNonAllegeBaseMG, null, calculContext);
            //SurprimePermAn(t)
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000, tauxDeSurprime, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            //SurprimePermAnBaseMG(t)
            var surprimePermAnBaseMG = _formuleHelper.SurprimePermAnBaseMG(100000, tauxDeSurprimeBaseMG, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            //SurprimePermAnCouv(t)
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, calculContext);
            //SurprimePermAnCouvBaseMG(t)
            var surprimePermAnCouvBaseMG = _formuleHelper.SurprimePermAnCouvBaseMG(surprimePermAnBaseMG, calculContext);
            //FraisCouv(t)
            var fraisCouverture = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000, donneesCouvCourante.EstPremiereCouverture,
                donneesCouvs.IndicateurFraisDeBase, calculContext);
            //FraisCouvMens(t)
            var fraisCouvertureMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouverture, donneesCouvCourante.FacteurModal, calculContext);
            //FraisCouvModal(t)
            var fraisCouvertureModal = _formuleHelper.FraisCouvertureModal(fraisCouverture, donneesCouvCourante.ValeurModale, calculContext);
            //FraisCouvPrinc(t)
            var fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(donneesCouvCourante.FraisPolicePrincipal, 100000, calculContext);
            //FraisCouvPrincModal(t)
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, calculContext);
            //PrimeModSansSurp(t)
            var primeModSansSurp = _formuleHelper.PrimeModSansSurprime(coutAssuranceModal, fraisCouvertureModal, calculContext);
            //PrimeAnnuelle(t)
            var primeAnnuelle = _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv,  null, fraisCouverture, calculContext);
            //PrimeMensuelle(t)
            var primeMensuelle = _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel, calculContext);
            //PrimeAnnBaseMG(t)
            var primeAnnuelleBaseMG = _formuleHelper.PrimeAnnuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, fraisCouverture, calculContext);
            //PrimeMensBaseMG(t)
            var primeMensuelleBaseMG = _formuleHelper.PrimeMensuelleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.FacteurModal, fraisCouvertureMensuel,  calculContext);
            //PrimeAnnGRPD(t)
            _formuleHelper.PrimeAnnuelleGRPD(primeAnnuelle, primeAnnuelleBaseMG, null, calculContext);
            //PrimeMensGRPD(t)
            _formuleHelper.PrimeMensuelleGRPD(primeMensuelle, primeMensuelleBaseMG, null, calculContext);
            //PrimeMod(t)
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            //PrimeModBaseMG(t)
            var primeModaleBaseMG = _formuleHelper.PrimeModaleBaseMG(coutAssuranceBaseMG, surprimePermAnCouvBaseMG, donneesCouvCourante.ValeurModale, fraisCouvertureModal, calculContext);
            //PrimeModGRPD(t)
            var outPMG = _formuleHelper.PrimeModaleGRPD(primeModale, primeModaleBaseMG, null, calculContext);
            //SurprimePermMod(t)
            var surprimePermMod = _formuleHelper.SurprimePermMod(primeModale, primeModSansSurp, null, calculContext);
            //SurprimeTotMod(t)
            var surprimeTotMod = _formuleHelper.SurprimeTotaleMod(primeModale, primeModSansSurp, calculContext);
            //PrimeCumulative(t)
            _formuleHelper.PrimeCumulative(primeModale, calculContext);
            //COIModalCumulAnnuelParCouv(t)
            _formuleHelper.COIModalCumulAnnuelParCouv(coutAssuranceModal, donneesCouvs.FacteurFrequence, calculContext);
            //FraisCouvPrincModalCumu(t)
            _formuleHelper.FraisCouvertureModalCumulAnnuelParCouv(fraisCouvertureModal, donneesCouvs.FacteurFrequence, calculContext);
            //SurprimePermModCumulAnnuelParCouv(t)
            _formuleHelper.SurprimePermModCumulAnnuelParCouv(surprimePermMod, donneesCouvs.FacteurFrequence, calculContext);
            //SurprimeTotaleModCumulAnnuelParCouv(t)
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouv(surprimeTotMod, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeModaleCumulAnnuelParCouv(t)
            var primeModaleCumulAnnuelParCouv = _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeModBaseMGCumulAnnuelParCouv(t)
            _formuleHelper.PrimeModaleBaseMGCumulAnnuelParCouv(primeModaleBaseMG, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeModGRPDCumulAnnuelParCouv(t)
            _formuleHelper.PrimeModaleGRPDCumulAnnuelParCouv(outPMG, donneesCouvs.FacteurFrequence, calculContext);
            //PrimeCumulAnnuelParCouv(t)
            var primeCumulativeCumulAnnuelParCouv = _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(primeModaleCumulAnnuelParCouv, calculContext);
            //RemboursemtPrimesAuDeces(t)
            _formuleHelper.RemboursementDesPrimesAuDeces(primeCumulativeCumulAnnuelParCouv, montantAssuranceMG, calculContext);
        }
    }
}
