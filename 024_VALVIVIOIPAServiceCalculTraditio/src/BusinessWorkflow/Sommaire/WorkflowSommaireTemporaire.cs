/*
 * Computes the summary premiums of one coverage with both a permanent and a temporary surcharge
 * and full coverage fees. One context holding the insured, the table and the projection durations
 * is passed to every formula, and Duree runs on it before any other. Rate, units and adjustment
 * percentage give the cost of insurance. The premium rate also feeds the permanent surcharge,
 * while the temporary surcharge comes from its own rate and the units. Fees are split into monthly
 * and modal forms, and the annual, monthly and modal premiums each combine cost, both surcharges
 * and the fee form for their frequency.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireTemporaire : Workflow
    {
        public WorkflowSommaireTemporaire(IFormulesHelper formuleHelper) : base(formuleHelper)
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

            // Its only argument is the context and no result is kept. It runs before every other
            // formula here.
            _formuleHelper.Duree(context);

            // This rate feeds both TauxDePrimeCouverture and TauxDeSurprimeNonAllege.
            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second slot is null, so only the insured amount and ValeurUnitaire are supplied.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000m recurs in SurprimePermAn, FraisCouverture and
            // FraisCouverturePrincipale. Change all of them together.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000m,
                nbrUnite, pourcentageAjustementPrime, context);

            var tauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // The TauxDeSurprimeNonAllege result fills the first slot and the second is null.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(tauxDeSurprimeNonAllege, null, context);

            // The temporary rate takes only the context and is independent of the premium rate.
            var tauxSurprimeTemporaire = _formuleHelper.TauxSurprimeTemporaire(context);
            // Unlike the permanent surcharge, this gets neither the literal amount nor the
            // adjustment percentage, only the rate and the units.
            var surprimeTempAN = _formuleHelper.SurprimeTempAn(tauxSurprimeTemporaire, nbrUnite, context);
            var surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAN, context);

            // Reuses the same units and adjustment percentage as the cost of insurance.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000m, tauxDeSurprime, nbrUnite,
                pourcentageAjustementPrime, context);
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // Combines coverage fee data with IndicateurFraisDeBase from the coverage set.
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
            // The principal-fee modal value is not kept, and no premium below uses principal fees.
            _formuleHelper.FraisCouverturePrincipaleModal(fraisCouverturePrincipale, donneesCouvCourante.ValeurModale,
                context);

            //Primes
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouvertures,
                context);
            // Same cost and surcharges as the annual premium, but with FacteurModal and the
            // monthly fees.
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv,
                donneesCouvCourante.FacteurModal,
                fraisCouverturesMensuel, context);
            // ValeurModale is paired with the modal fees.
            _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv,
                donneesCouvCourante.ValeurModale, fraisCouverturesModal, context);
        }
    }
}
