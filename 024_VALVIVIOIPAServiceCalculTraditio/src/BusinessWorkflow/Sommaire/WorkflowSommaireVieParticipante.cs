/*
 * Computes the annual and monthly summary premiums of one coverage; no modal premium or cumulation
 * is produced. A context holding the insured, the table and the projection durations is passed to
 * every formula. The cost of insurance comes from rate, units and adjustment percentage, the
 * permanent surcharge rate from TauxDeSurprimeAllege, and a temporary surcharge from its own rate
 * and the units. Coverage fees are computed once and converted to a monthly form.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireVieParticipante : Workflow
    {
        public WorkflowSommaireVieParticipante(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // Only Assures, Tableau and Durees are set, and no Duree call runs before the
            // formulas.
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

            // Here this rate feeds only TauxDePrimeCouverture, because the surcharge rate comes
            // from TauxDeSurprimeAllege.
            var tauxDePrime = _formuleHelper.TauxDePrime(context);
            var tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            var montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second slot is null, so only the insured amount and ValeurUnitaire are supplied.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, context);
            var pourcentageAjustementPrime =
                _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            var coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000m,
                nbrUnite, pourcentageAjustementPrime, context);

            // Takes only the context. Its result goes into the second slot of TauxDeSurprime, and
            // the first slot is null.
            var tauxDeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(context);
            var tauxDeSurprime = _formuleHelper.TauxDeSurprime(null, tauxDeSurprimeAllege, context);

            // The temporary surcharge uses the units but not the adjustment percentage or the
            // literal amount.
            var tauxSurprimeTemporaire = _formuleHelper.TauxSurprimeTemporaire(context);
            var surprimeTempAN = _formuleHelper.SurprimeTempAn(tauxSurprimeTemporaire, nbrUnite, context);
            var surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAN, context);

            // The literal 100000m is shared with CoutAssurance and FraisCouverture.
            var surprimePermAn = _formuleHelper.SurprimePermAn(100000m, tauxDeSurprime, nbrUnite,
                pourcentageAjustementPrime, context);
            var surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // Mixes coverage fee data with IndicateurFraisDeBase from the coverage set.
            var fraisCouvertures = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase,
                donneesCouvCourante.FraisPoliceSupplementaire, 100000m,
                donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);
            // Only the monthly fee form is derived, because only the monthly premium needs a
            // converted fee.
            var fraisCouverturesMensuel =
                _formuleHelper.FraisCouvertureMensuel(fraisCouvertures, donneesCouvCourante.FacteurModal, context);

            //Primes
            _formuleHelper.PrimeAnnuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv, fraisCouvertures, context);
            // The last step: the monthly premium combines cost, both surcharges, FacteurModal and
            // the monthly fees.
            _formuleHelper.PrimeMensuelle(coutAssurance, surprimePermAnCouv, surprimeTempAnCouv,
                donneesCouvCourante.FacteurModal,
                fraisCouverturesMensuel, context);
        }
    }
}
