/*
 * Computes the T1 variant of the theoretical reserve for one coverage. It reads v, tPx, TXR and
 * the interpolation moment already stored in the coverage's table. Only the premium side is
 * recomputed here from the coverage's TauxCoutT1, giving cash flows, their cumulation, their sum
 * and TXP. That result is then interpolated with the stored TXR to get the reserve and the
 * coverage reserve.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionFiscaliteT1 : Workflow
    {
        public WorkflowProjectionFiscaliteT1(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        /// <summary>
        /// This method is virtual, so a derived workflow can supply another context, and
        /// CalculerTableau gets its context only through this method.
        /// </summary>
        public virtual ICalculContext ObtenirCalculContext(Tableau tableau, IDonneesCouverture donneesCouvCourante)
        {
            return new CalculContext()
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
                Tableau = tableau
            };
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            var ctx = ObtenirCalculContext(tableau, donneesCouvCourante);

            // These columns are read here, not computed, so their values are whatever the table
            // already holds. FindAll gives an empty list when an Id is absent.
            var v = tableau.ColonneElements.FindAll(c => c.Id == "v");
            var tPx = tableau.ColonneElements.FindAll(c => c.Id == "tPx");
            var txr = tableau.ColonneElements.FindAll(c => c.Id == "TXR");

            var momentInterpolation = tableau.ColonneElements.Find(c => c.Id == "MomentInterpolation");

            // The premium cash flows use TauxCoutT1 and the fixed 100000M in two argument slots,
            // combined with the stored v and tPx.
            var listeVpCf = _formuleHelper.VPCashFlowPrimeT1(donneesCouvCourante.TauxCoutT1, 100000M, 100000M, v, tPx, ctx);
            var vpCfCumul = _formuleHelper.VPCashFlowPrimeCumulT1(listeVpCf, ctx);
            var listeSommeVpPrime = _formuleHelper.SommeVPCashFlowPrimeT1(vpCfCumul, ctx);
            var listeTxp = _formuleHelper.TXPT1(listeSommeVpPrime, tPx, v, ctx);

            // The stored TXR is paired with the newly computed TXP, both here and in the reserve
            // call.
            var reserveTheoriqueInterpol = _formuleHelper.ReserveTheoriqueInterpolationT1(txr, listeTxp, ctx);
            var reserveTheorique = _formuleHelper.ReserveTheoriqueT1(momentInterpolation, reserveTheoriqueInterpol, txr, listeTxp, ctx);
            _formuleHelper.ReserveTheoriqueCouvertureT1(reserveTheorique, ctx);
        }
    }
}
