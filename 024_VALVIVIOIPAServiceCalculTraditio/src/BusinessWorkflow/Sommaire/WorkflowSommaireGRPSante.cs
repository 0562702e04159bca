/*
 * Fills one coverage's table by chaining formula calls on a shared context. A coverage rate is
 * built from the rate list, a unit count from the coverage amount, and a cost column from rate,
 * units and adjustment. The annual, monthly and modal premiums are derived from that cost, and the
 * modal premium column is then accumulated with the coverage set's frequency factor.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireGRPSante : Workflow
    {
        public WorkflowSommaireGRPSante(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Unlike WorkflowSommaireEPI, neither the illustration end nor the coverage list is
            // placed in the context.
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
            };
            IEnumerable<IColonne> listeTauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(listeTauxDePrime, calculContext);
            IColonne montantAssurance = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, calculContext);
            // The amount column takes the first slot and the second stays null, the reverse of
            // WorkflowSommaireEPI.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // CoutAssurance needs the rate, unit and adjustment columns computed just above, so it
            // must follow them.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            // Surcharge and fee slots stay null, so the premiums rest on the cost column alone.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, calculContext);
            // Only the modal premium is kept, because the accumulation below needs it.
            IColonne montantPrimeModale = _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, calculContext);

            // FacteurFrequence comes from the coverage set, not the current coverage. The
            // formula's name matches the column id that WorkflowSommaireRegle120AvecGRP looks up.
            _formuleHelper.PrimeModaleCumulAnnuelParCouv(montantPrimeModale, donneesCouvs.FacteurFrequence, calculContext);
        }
    }
}
