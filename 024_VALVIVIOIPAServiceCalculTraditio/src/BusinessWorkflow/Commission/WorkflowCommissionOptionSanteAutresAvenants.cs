/*
 * Computes the commission table for one coverage that carries no policy fees and no temporary
 * surcharge. A context is built from the current coverage, and premium rates give the coverage
 * premium. Surcharge rates taken from TauxDeSurprimeNonAllege give the permanent surcharge. The
 * annual and commissionable premiums are then formed from these two columns alone, and commission,
 * bonus and coverage total follow from the commissionable premium.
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
    public class WorkflowCommissionOptionSanteAutresAvenants : Workflow
    {
        public WorkflowCommissionOptionSanteAutresAvenants(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// A new context is made on each call. Only Assures, Tableau and four duration values come
        /// from the coverage data, and the remaining members keep their constructor defaults.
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
            // tauxDePrime must exist before this line and the NonAllege surcharge below, because
            // both read it.
            IColonne tauxCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            IColonne montant = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second argument is null in this workflow. nbrUnite is shared by the premium and
            // the permanent surcharge.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montant, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000M appears inline in CoutAssurance, SurprimePermAn and Commission
            // here. Changing it means editing each call.
            IColonne primeCouv = _formuleHelper.CoutAssurance(tauxCouv, 100000M, nbrUnite, pourcentageAjustementPrime, context);

            //Surprime
            IEnumerable<IColonne> tauxdeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // The first slot carries the NonAllege rates and the second is null.
            IEnumerable<IColonne> tauxdeSurprime = _formuleHelper.TauxDeSurprime(tauxdeSurprimeNonAllege, null, context);
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxdeSurprime, nbrUnite, pourcentageAjustementPrime, context);
            // Unlike the other commission workflows, this one makes no FraisCouverture call.
            // PrimeAnnuelle and PrimeCommissionable below therefore receive null as both their
            // third and fourth arguments.
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            //Prime Annuelle
            _formuleHelper.PrimeAnnuelle(primeCouv, surprimePermAnCouv, null, null, context);

            //Prime Commissionable
            IColonne primeCommissionable = _formuleHelper.PrimeCommissionable(primeCouv, surprimePermAnCouv, null, null, context);

            //Calcul Commission
            IColonne commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000M, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // The bonus percentage is read from donneesCouvs, not from the current coverage, and
            // it is applied to the commission column just computed.
            IColonne commBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);
            // The coverage total combines commission and bonus. Its return value, like
            // PrimeAnnuelle's, is not stored here.
            _formuleHelper.CommissionTotaleCouverture(commission, commBoni, context);
        }
    }
}
