/*
 * Computes the commission table for one coverage whose surcharge rates come from
 * TauxDeSurprimeAllege, which reads only the context, not the premium rates. The coverage premium,
 * the temporary surcharge branches, the permanent surcharge and the fees are combined into an
 * annual premium and a separate commissionable premium. The two premiums differ in which temporary
 * surcharge column they receive. Commission, bonus and coverage total then follow, each call
 * taking the previous results.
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
    public class WorkflowCommissionVieEntiere : Workflow
    {
        public WorkflowCommissionVieEntiere(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
        }

        /// <summary>
        /// A fresh context is created per call. Only Assures, Tableau and four duration values are
        /// set from the current coverage, and the rest keep their constructor defaults.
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
            // Here tauxDePrime is used only for the coverage rate, because the surcharge path
            // below does not read it.
            IColonne tauxCouv = _formuleHelper.TauxDePrimeCouverture(tauxDePrime, context);
            IColonne montant = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            // The second argument is null. nbrUnite is shared by the premium, both temporary
            // surcharge branches and the permanent surcharge.
            IColonne nbrUnite = _formuleHelper.NbrUnite(montant, null, donneesCouvCourante.ValeurUnitaire, context);
            IColonne pourcentageAjustementPrime = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // The literal 100000M is written inline in four calls of this method, so each
            // occurrence must be changed separately.
            IColonne primeCouv = _formuleHelper.CoutAssurance(tauxCouv, 100000M, nbrUnite, pourcentageAjustementPrime, context);

            //Surprime
            IEnumerable<IColonne> tauxdeSurprimeAllege = _formuleHelper.TauxDeSurprimeAllege(context);
            // The first slot is null and the Allege rates go in the second, which is the reverse
            // of the NonAllege workflows.
            IEnumerable<IColonne> tauxdeSurprime = _formuleHelper.TauxDeSurprime(null, tauxdeSurprimeAllege, context);

            // The temporary rates are computed once and shared by the annual branch and the
            // commission branch below.
            IEnumerable<IColonne> surprimeTempFraisAffaires = _formuleHelper.TauxSurprimeTemporaire(context);
            IEnumerable<IColonne> surprimeTempAn = _formuleHelper.SurprimeTempAn(surprimeTempFraisAffaires, nbrUnite, context);
            IColonne surprimeTempAnCouv = _formuleHelper.SurprimeTempAnCouv(surprimeTempAn, context);

            // The commission branch uses the same rates and units as the annual branch. Its
            // coverage column feeds PrimeCommissionable, while surprimeTempAnCouv feeds
            // PrimeAnnuelle.
            IEnumerable<IColonne> surprimeTempAnPourCommission = _formuleHelper.SurprimeTempAnPourCommission(surprimeTempFraisAffaires, nbrUnite, context);
            IColonne surprimeTempAnCouvPourCommission = _formuleHelper.SurprimeTempAnCouvPourCommission(surprimeTempAnPourCommission, context);

            // The permanent surcharge takes the same nbrUnite and adjustment columns as primeCouv,
            // applied to the rates from the Allege path.
            IEnumerable<IColonne> surprimePermAn = _formuleHelper.SurprimePermAn(100000M, tauxdeSurprime, nbrUnite, pourcentageAjustementPrime, context);
            IColonne surprimePermAnCouv = _formuleHelper.SurprimePermAnCouv(surprimePermAn, context);

            // IndicateurFraisDeBase is read from the coverage set, and the other fee inputs come
            // from the current coverage.
            IColonne fraisCouv = _formuleHelper.FraisCouverture(donneesCouvCourante.FraisPoliceBase, donneesCouvCourante.FraisPoliceSupplementaire, 100000M, donneesCouvCourante.EstPremiereCouverture, donneesCouvs.IndicateurFraisDeBase, context);

            //Prime Annuelle
            _formuleHelper.PrimeAnnuelle(primeCouv, surprimePermAnCouv, surprimeTempAnCouv, fraisCouv, context);

            //Prime Commissionable
            IColonne primeCommissionable = _formuleHelper.PrimeCommissionable(primeCouv, surprimePermAnCouv, surprimeTempAnCouvPourCommission, fraisCouv, context);

            //Calcul Commission
            IColonne commission = _formuleHelper.Commission(donneesCouvCourante.TauxDeCommission, 100000M, donneesCouvCourante.PourcentageAjustementCommission, primeCommissionable, context);
            // PourcentageBoni is read from donneesCouvs and applied to the commission column just
            // computed.
            IColonne commBoni = _formuleHelper.CommissionBoni(donneesCouvs.PourcentageBoni, commission, context);
            // No return value is kept from this call or from PrimeAnnuelle above.
            _formuleHelper.CommissionTotaleCouverture(commission, commBoni, context);
        }
    }
}
