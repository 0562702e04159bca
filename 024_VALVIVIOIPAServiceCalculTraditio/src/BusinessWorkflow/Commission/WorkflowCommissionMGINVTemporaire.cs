/*
 * Computes the commission table for one coverage. It builds a fresh context from the coverage data
 * and then runs a fixed chain of formula-helper calls. Premium rates produce the coverage premium,
 * and surcharge rates taken from TauxDeSurprimeNonAllege produce the permanent surcharge. Policy
 * fees are added to both. This workflow has no temporary surcharge, so the annual-premium and
 * commissionable-premium calls get null in that slot. The commissionable premium then drives
 * commission, bonus and the coverage total, and each step takes earlier results as arguments,
 * which fixes the order.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Commission
{
    public class WorkflowCommissionMGINVTemporaire : Workflow
    {
        public WorkflowCommissionMGINVTemporaire(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// The context is rebuilt on every call, so nothing carries over between coverages. Durees
        /// copies four duration values from the current coverage. Listescouvertures and AgeMinimum
        /// keep the defaults set by the constructor.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            #region Initialisation Context
            ICalculContext context = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                Tableau = tableau,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                }
            };
            #endregion
            //Prime
            IEnumerable<IColonne> tauxDePrime = _formuleHelper.TauxDePrime(context);
            // tauxDePrime is used twice: here for the coverage rate and below as the input to
            // TauxDeSurprimeNonAllege. It therefore has to be computed before both.
            IColonne tauxCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            IColonne montant = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second argument is null in this workflow. The unit count then feeds
            // CoutAssurance, SurprimePermAn and nothing else here.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montant, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000M recurs in four calls in this method as an inline value, not a
            // shared constant, so each occurrence has to be edited on its own.
            IColonne primeCouv = _formuleHelper.CoutAssurance(tauxCouv, 100000M, nbrUnite, pourcentageAjustementPrime, context);

            //Surprime
            IEnumerable<IColonne> tauxdeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // Only the NonAllege rates are passed, and the second surcharge slot is null.
            IEnumerable<IColonne> tauxdeSurprime = _formuleHelper.TauxDeSurprime(tauxdeSurprimeNonAllege, null, context);
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxdeSurprime, nbrUnite, pourcentageAjustementPrime, context);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            //Frais
            IColonne fraisCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);

            //Prime Annuelle
            _formuleHelper.PrimeAnnuelle(primeCouv, surprimePermAnCouv, null, fraisCouv, context);

            //Prime Commissionable
            IColonne primeCommissionable = _formuleHelper.PrimeCommissionable(primeCouv, surprimePermAnCouv, null, fraisCouv, context);

            //Calcul Commission
            IColonne commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000M, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // PourcentageBoni comes from donneesCouvs, the coverage set, rather than from the
            // current coverage. The bonus is built from the commission column computed just above.
            IColonne commBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);
            // Neither this last call nor PrimeAnnuelle above has its result kept in a local.
            _formuleHelper.CommissionTotaleCouverture(commission, commBoni, context);
        }
    }
}
