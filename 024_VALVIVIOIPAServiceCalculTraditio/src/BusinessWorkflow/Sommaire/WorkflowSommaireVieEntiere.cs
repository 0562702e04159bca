/*
 * Computes the summary premiums of one coverage from a chain of formula calls sharing one context:
 * the insured, the table and the projection durations. Duree runs first on that context. The cost
 * of insurance is built from rate, units and adjustment percentage. The permanent surcharge rate
 * comes from TauxDeSurprimeAllege, not from the premium rate, and a temporary surcharge is derived
 * from its own rate and the units. Coverage fees are split into monthly and modal forms, and all
 * three premiums combine cost, both surcharges and the matching fee form.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireVieEntiere : Workflow
    {
        public WorkflowSommaireVieEntiere(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // Only Assures, Tableau and Durees are set on the context.
            var context = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                }
            };

            // Takes only the context, keeps no result, and precedes every other formula in this
            // method.
            _formuleHelper.Duree(context);

            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000m is shared with SurprimePermAn and both fee formulas. Keep these
            // values in step.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000m,
                nbrUnite, pourcentageAjustementPrime, context);

            // Takes only the context, so here the surcharge rate does not depend on tauxDePrime.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(context);
            // The first slot is null and the TauxDeSurprimeAllege result fills the second.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, context);

            // The temporary surcharge is built only from its rate and the units, then passed
            // through SurprimeTempAnCouv.
            var tauxSurprimeTemporaire = _formuleHelper.TauxSurprimeTemporaire(context);
            var surprimeTempAN = _formuleHelper.SurprimeTempAn(tauxSurprimeTemporaire, nbrUnite, context);
            var surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAN, context);

            // Uses the same units and adjustment percentage as the cost of insurance.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000m, tauxDeSurprime, nbrUnite,
                pourcentageAjustementPrime, context);
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // FraisCouverture mixes coverage data with IndicateurFraisDeBase from the coverage
            // set. Its result is reused three ways: as is, monthly and modal.
            var fraisCouvertures = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase,
                donneesCouvCourante.FraisPoliceSupplementaire, 100000m,
                donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);
            var fraisCouverturesMensuel = _formuleHelper.FraisCouvertureMensuel(fraisCouvertures,
                donneesCouvCourante.FacteurModal, context);
            var fraisCouverturesModal = _formuleHelper.FraisCouvertureModal(fraisCouvertures,
                donneesCouvCourante.ValeurModale, context);
            //Frais principaux...
            var fraisCouverturePrincipale = _formuleHelper.FraisCouverturePrincipale(
                donneesCouvCourante.FraisPolicePrincipal, 100000m, context);
            // The modal principal-fee value is not kept, and no premium below receives principal
            // fees.
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale,
                context);

            //Primes
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouvertures,
                context);
            // Same cost and surcharges as the annual premium, with FacteurModal and the monthly
            // fees.
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv,
                donneesCouvCourante.FacteurModal,
                fraisCouverturesMensuel, context);
            // ValeurModale goes with the modal fees, and no result is kept.
            _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv,
                donneesCouvCourante.ValeurModale, fraisCouverturesModal, context);
        }
    }
}
