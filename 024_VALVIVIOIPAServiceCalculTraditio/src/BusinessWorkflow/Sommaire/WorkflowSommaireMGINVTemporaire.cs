/*
 * Computes the summary premiums of one coverage as a chain of formula calls sharing one context
 * that holds the insured, the table and the projection durations. Each result is handed to the
 * next step: premium rate and insured units lead to the cost of insurance, the premium rate also
 * yields the permanent surcharge, and the coverage fees are split into monthly and modal forms. No
 * temporary surcharge is computed, so that slot of every premium call is null. The modal premium
 * is then cumulated per coverage with the frequency factor of the coverage set.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireMGINVTemporaire : Workflow
    {
        public WorkflowSommaireMGINVTemporaire(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // Only Assures, Tableau and Durees are set. The durations omit
            // FinProjectionIllustration, and AgeMinimum and the coverage list are left as
            // CalculContext defaults them.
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

            // One premium rate feeds both TauxDePrimeCouverture and, further down,
            // TauxDeSurprimeNonAllege.
            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second slot is null, so only the insured amount and ValeurUnitaire are supplied.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000m recurs in SurprimePermAn, FraisCouverture and
            // FraisCouverturePrincipale. Changing it in one call alone would give these formulas
            // different values.
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000m,
                nbrUnite, pourcentageAjustementPrime, context);

            var tauxDeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // The TauxDeSurprimeNonAllege result goes in the first slot, with null in the second.
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(tauxDeSurprimeNonAllege, null, context);

            var surprimePermAn = _formuleHelper.SurprimePermAn(100000m, tauxDeSurprime, nbrUnite,
                pourcentageAjustementPrime, context);
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // Mixes the coverage's fee data with IndicateurFraisDeBase from the coverage set. The
            // result is used as is for the annual premium and converted for the other two.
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
            var fraisCouverturePricipaleTableau = _formuleHelper.FraisCouverturePrincipaleModal(
                fraisCouverturePrincipale, donneesCouvCourante.ValeurModale, context);
            //Primes
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, null, fraisCouvertures, context);
            // Each premium gets the same cost and permanent surcharge, plus only the fee form
            // matching its frequency: annual fees, monthly fees with FacteurModal, or modal fees
            // with ValeurModale.
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, null,
                donneesCouvCourante.FacteurModal, fraisCouverturesMensuel, context);
            // Only the modal premium is kept, because the cumulation below needs it.
            var primeModale = _formuleHelper.PrimeModale(coutAssurance, surprimePermAnCouv, null,
                donneesCouvCourante.ValeurModale, fraisCouverturesModal, context);
            // FacteurFrequence is read from the coverage set, not from the current coverage.
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(primeModale, donneesCouvs.FacteurFrequence, context);
        }
    }
}
