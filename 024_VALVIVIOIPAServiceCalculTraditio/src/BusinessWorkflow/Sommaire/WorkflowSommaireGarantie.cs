/*
 * Fills one coverage's table with the same chain as the health-group summary, without the final
 * accumulation step. Rate columns become a coverage rate, and the coverage amount becomes a unit
 * count. Rate, units and adjustment give a cost column. That cost column alone feeds the annual,
 * monthly and modal premiums, differing only in the modal value passed.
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
    public class WorkflowSommaireGarantie : Workflow
    {
        public WorkflowSommaireGarantie(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // The context carries the coverage's insured, its duration bounds and the target
            // table. No coverage list is given, so nothing here reads other coverages.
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
            // The amount column goes first and the second slot is null, as in the other non-EPI
            // summaries.
            var nbrUnite = _formuleHelper.NbrUnite(montantAssurance, null, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentageAjustementPrimeCouv = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // Each step uses columns returned by the earlier ones, so the order of these calls
            // matters.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000M, nbrUnite, pourcentageAjustementPrimeCouv, calculContext);
            // Null surcharge and fee slots mean the premiums come from cost alone. Their returned
            // columns are not kept.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, calculContext);
            _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, calculContext);
        }
    }
}
