/*
 * Computes the commission table for one coverage using surcharge rates from TauxDeSurprimeAllege,
 * which reads only the context. The steps and arguments match WorkflowCommissionVieEntiere call
 * for call, so a change to one class's chain needs the same change in the other to keep them
 * alike. Premium, permanent surcharge, two temporary surcharge branches and fees combine into
 * annual and commissionable premiums. Commission, bonus and total come from the commissionable
 * premium.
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
    public class WorkflowCommissionVieParticipante : Workflow
    {
        public WorkflowCommissionVieParticipante(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// The context is rebuilt for each call, so results depend only on the current coverage and
        /// the table passed in. The one exception is the values read from donneesCouvs.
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
            // tauxDePrime feeds only this coverage rate here, because the Allege surcharge does
            // not use it.
            IColonne tauxCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            IColonne montant = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second argument is null. The resulting unit count is reused by the premium, the
            // temporary surcharge branches and the permanent surcharge.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montant, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000M is inline in four calls of this method, with no shared constant
            // linking them.
            IColonne primeCouv = _formuleHelper.CoutAssurance(tauxCouv, 100000M, nbrUnite, pourcentageAjustementPrime, context);

            //Surprime
            IEnumerable<IColonne> tauxdeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(context);
            // The Allege rates occupy the second slot and the first is null.
            IEnumerable<IColonne> tauxdeSurprime = _formuleHelper.TauxDeSurprime(null, tauxdeSurprimeAllege, context);

            // The temporary rates are computed once and then used by both the annual and the
            // commission branches.
            IEnumerable<IColonne> surprimeTempFraisAffaires = _formuleHelper.TauxSurprimeTemporaire(context);
            IEnumerable<IColonne> surprimeTempAn = _formuleHelper.SurprimeTempAn(surprimeTempFraisAffaires, nbrUnite, context);
            // This annual-branch total is passed to PrimeAnnuelle.
            IColonne surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAn, context);

            IEnumerable<IColonne> surprimeTempAnPourCommission = _formuleHelper.SurprimeTempAnPourCommission(surprimeTempFraisAffaires, nbrUnite, context);
            // This commission-branch total is passed to PrimeCommissionable in place of the annual
            // one.
            IColonne surprimeTempAnCouvPourCommission = _formuleHelper.SurprimeTempAnCouvPourCommission(surprimeTempAnPourCommission, context);

            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxdeSurprime, nbrUnite, pourcentageAjustementPrime, context);
            // The permanent surcharge reuses nbrUnite and the adjustment column already applied to
            // primeCouv.
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // The fee inputs come from the current coverage, except IndicateurFraisDeBase, which
            // comes from the coverage set.
            IColonne fraisCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);

            //Prime Annuelle
            _formuleHelper.PrimeAnnuelle(primeCouv, surprimePermAnCouv, surprimeTempAnCouv, fraisCouv, context);

            //Prime Commissionable
            IColonne primeCommissionable = _formuleHelper.PrimeCommissionable(primeCouv, surprimePermAnCouv, surprimeTempAnCouvPourCommission, fraisCouv, context);

            //Calcul Commission
            IColonne commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000M, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // The bonus uses PourcentageBoni from the coverage set on top of the commission
            // column.
            IColonne commBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);
            // The final total call leaves no local result, and neither does PrimeAnnuelle.
            _formuleHelper.CommissionTotaleCouverture(commission, commBoni, context);
        }
    }
}
