/*
 * Computes the commission table for one coverage that has both a permanent and a temporary
 * surcharge. Premium rates give the coverage premium, and surcharge rates taken from
 * TauxDeSurprimeNonAllege give the permanent surcharge. TauxSurprimeTemporaire yields one set of
 * temporary rates, which is split into two branches, one for the annual premium and one for the
 * commissionable premium. Policy fees are added to both premiums. Commission, bonus and the
 * coverage total then follow from the commissionable premium, in an order fixed by the arguments
 * each call needs.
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
    public class WorkflowCommissionTemporaire : Workflow
    {
        public WorkflowCommissionTemporaire(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// The context is rebuilt per call. Durees takes FinProjection, FinProjectionDesTaux,
        /// FinPmtDesPrimes and DureeAjustementPrime from the current coverage.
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
            // tauxDePrime feeds both this coverage rate and the NonAllege surcharge, so it is
            // computed first.
            IColonne tauxCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            IColonne montant = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second argument is null here. nbrUnite is reused by the premium, both temporary
            // surcharge branches and the permanent surcharge.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montant, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000M is repeated inline in four calls of this method rather than held
            // in one constant.
            IColonne primeCouv = _formuleHelper.CoutAssurance(tauxCouv, 100000M, nbrUnite, pourcentageAjustementPrime, context);

            //Surprime
            IEnumerable<IColonne> tauxdeSurprimeNonAllege = _formuleHelper.TauxDeSurprimeNonAllege(tauxDePrime, context);
            // The NonAllege rates go in the first slot and the second slot is null.
            IEnumerable<IColonne> tauxdeSurprime = _formuleHelper.TauxDeSurprime(tauxdeSurprimeNonAllege, null, context);

            // The temporary rates are computed once from the context alone and feed both branches
            // that follow.
            IEnumerable<IColonne> surprimeTempFraisAffaires = _formuleHelper.TauxSurprimeTemporaire(context);
            // This is the annual branch. Its coverage total goes to PrimeAnnuelle.
            IEnumerable<IColonne> surprimeTempAn = _formuleHelper.SurprimeTempAn(surprimeTempFraisAffaires, nbrUnite, context);
            IColonne surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAn, context);

            // This is the commission branch, built from the same rates and unit count. Its
            // coverage total goes to PrimeCommissionable instead of the annual one.
            IEnumerable<IColonne> surprimeTempAnPourCommission = _formuleHelper.SurprimeTempAnPourCommission(surprimeTempFraisAffaires, nbrUnite, context);
            IColonne surprimeTempAnCouvPourCommission = _formuleHelper.SurprimeTempAnCouvPourCommission(surprimeTempAnPourCommission, context);

            // The permanent surcharge uses the same nbrUnite and adjustment columns as primeCouv,
            // so all three must be computed before this call.
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxdeSurprime, nbrUnite, pourcentageAjustementPrime, context);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // The fee inputs come from the current coverage, except IndicateurFraisDeBase, which
            // is read from the coverage set.
            IColonne fraisCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);

            //Prime Annuelle
            _formuleHelper.PrimeAnnuelle(primeCouv, surprimePermAnCouv, surprimeTempAnCouv, fraisCouv, context);

            //Prime Commissionable
            IColonne primeCommissionable = _formuleHelper.PrimeCommissionable(primeCouv, surprimePermAnCouv, surprimeTempAnCouvPourCommission, fraisCouv, context);

            //Calcul Commission
            IColonne commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000M, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // The bonus percentage comes from donneesCouvs and is applied to the commission column
            // above.
            IColonne commBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);
            // The total is the final step. No result is kept from it or from PrimeAnnuelle.
            _formuleHelper.CommissionTotaleCouverture(commission, commBoni, context);
        }
    }
}
