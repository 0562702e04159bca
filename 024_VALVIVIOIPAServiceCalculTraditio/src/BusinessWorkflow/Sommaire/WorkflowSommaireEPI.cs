/*
 * Fills one coverage's table through a fixed chain of formula calls that all share one context.
 * Rate columns are reduced to a coverage rate, an amount column gives the unit count, and rate,
 * units and adjustment percentage are combined into a cost column. That cost column feeds the
 * annual, monthly and modal premium calls. The order matters because each call takes columns
 * returned by earlier ones.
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
    public class WorkflowSommaireEPI : Workflow
    {
        public WorkflowSommaireEPI(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Only this workflow also puts FinProjectionIllustration and the coverage list from
            // donneesCouvs into the context; the other summary workflows here leave them unset.
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    FinProjectionIllustration = donneesCouvs.FinProjectionIllustration,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
                Listescouvertures = donneesCouvs.ListeCouvertures
            };
            // The rate list feeds TauxDePrimeCouverture, whose single column then feeds
            // CoutAssurance, so these calls can't be reordered.
            IEnumerable<IColonne> listeTauxDePrime = _formuleHelper.TauxDePrime(calculContext);
            IColonne tauxDePrimeCouverture = _formuleHelper.TauxDePrimeCouverture(listeTauxDePrime, calculContext);
            IColonne montantAcquisitionEPI = _formuleHelper.MontantAssuranceEPI(calculContext);
            // The column from MontantAssuranceEPI goes in the second slot with null in the first.
            // The other summary workflows do the reverse: a MontantAssurance column first and null
            // second.
            IColonne nbrUnite = _formuleHelper.NbrUnite(null, montantAcquisitionEPI, donneesCouvCourante.ValeurUnitaire, calculContext);
            IColonne pourcentagePolice = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, calculContext);
            // The same 100000M literal is passed to CoutAssurance in each summary workflow here,
            // so they stay identical only if changed together.
            IColonne coutAssurance = _formuleHelper.CoutAssurance(tauxDePrimeCouverture, 100000M, nbrUnite, pourcentagePolice, calculContext);
            // The slots that WorkflowSommaireINVAccMal fills with its surcharge and fee columns
            // get null here. The three premium calls differ only in the modal value passed: none,
            // FacteurModal or ValeurModale. Their returned columns are not kept.
            _formuleHelper.PrimeAnnuelle(coutAssurance, null, null, null, calculContext);
            _formuleHelper.PrimeMensuelle(coutAssurance, null, null, donneesCouvCourante.FacteurModal, null, calculContext);
            _formuleHelper.PrimeModale(coutAssurance, null, null, donneesCouvCourante.ValeurModale, null, calculContext);
        }
    }
}
