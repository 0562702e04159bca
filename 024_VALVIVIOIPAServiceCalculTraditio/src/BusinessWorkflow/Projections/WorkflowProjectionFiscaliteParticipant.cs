/*
 * Computes a theoretical reserve for one coverage from rate and fee columns already present in its
 * table. After reading those columns by Id, it builds the interest rate, v and the mortality
 * values QxICA8692, Qx, Px and tPx. From these it forms present-value cash flows for premiums and
 * for benefits, then cumulates and sums each one. It derives TXP and TXR and interpolates between
 * them to get the reserve and the coverage reserve. Each call takes values returned by earlier
 * calls, so the sequence cannot be reordered.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionFiscaliteParticipant : Workflow
    {
        public WorkflowProjectionFiscaliteParticipant(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // This context carries neither the illustration end nor the coverage list, so the
            // helper gets only this coverage's data and its table.
            ICalculContext ctx = new CalculContext()
            {
                Assures = donneesCouvCourante.Assures,
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
            };

            // FindAll returns every column with the given Id, or an empty list when none matches.
            // Find returns a single column, or null when none matches.
            var tauxSurPrimeTemporaire = tableau.ColonneElements.FindAll(c => c.Id == "TauxSurprimeTemporaire");
            var tauxDePrime = tableau.ColonneElements.FindAll(c => c.Id == "TauxDePrime");
            var tauxDeSurprime = tableau.ColonneElements.FindAll(c => c.Id == "TauxDeSurprime");
            var pourcentageAjustementPrime = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            var fraisCouvertures = tableau.ColonneElements.Find(c => c.Id == "FraisCouverture");

            // The fiscal insured amount feeds both the premium cash flows and the final reserve.
            var montantAssuranceFiscalite = _formuleHelper.MontantAssuranceFiscalite(donneesCouvCourante.MontantAssurance, ctx);
            var tauxInteret = _formuleHelper.TauxInteret(ctx);
            var v = _formuleHelper.v(tauxInteret, ctx);
            // Qx is adjusted by the temporary surcharge-rate columns, and Px and then tPx follow
            // from it in turn.
            var qxica8692 = _formuleHelper.QxICA8692(100000, donneesCouvCourante.ValeurUnitaire, ctx);
            var qx = _formuleHelper.Qx(qxica8692, tauxSurPrimeTemporaire, ctx);
            var px = _formuleHelper.Px(qx, ctx);
            var tpx = _formuleHelper.tPx(px, ctx);
            // The premium cash flow takes the rate, surcharge, adjustment and fee columns. It also
            // takes the fixed 100000 in two argument slots, the unit value, the fiscal amount, v
            // and tPx.
            var vpCfPrime = _formuleHelper.VPCashFlowPrime(tauxDePrime, tauxDeSurprime, 100000, pourcentageAjustementPrime, tauxSurPrimeTemporaire, 100000, donneesCouvCourante.ValeurUnitaire, fraisCouvertures, montantAssuranceFiscalite, v, tpx, ctx);
            var vpCfPrimeCumul = _formuleHelper.VPCashFlowPrimeCumul(vpCfPrime, ctx);
            var vpCfBenefice = _formuleHelper.VPCashFlowBenefice(100000, v, tpx, qx, tauxInteret, ctx);
            var vpCfBeneficeCumul = _formuleHelper.VPCashFlowBeneficeCumul(vpCfBenefice, ctx);
            var somVpCfPrime = _formuleHelper.SommeVPCashFlowPrime(vpCfPrimeCumul, ctx);
            var somVpCfBenefice = _formuleHelper.SommeVPCashFlowBenefice(vpCfBeneficeCumul, ctx);
            // TXP and TXR depend on the summed cash flows plus tPx and v, and both then feed the
            // interpolation and the reserve.
            var txp = _formuleHelper.TXP(somVpCfPrime, tpx, v, ctx);
            var txr = _formuleHelper.TXR(100000, somVpCfBenefice, tpx, v, ctx);
            var momentInterpol = _formuleHelper.MomentInterpolation(ctx);
            var reserveTheoriqueInterpol = _formuleHelper.ReserveTheoriqueInterpolation(txr, txp, ctx);
            var reserveTheorique = _formuleHelper.ReserveTheorique(momentInterpol, montantAssuranceFiscalite, 100000, reserveTheoriqueInterpol, txr, txp, ctx);
            _formuleHelper.ReserveTheoriqueCouverture(reserveTheorique, ctx);
        }
    }
}
