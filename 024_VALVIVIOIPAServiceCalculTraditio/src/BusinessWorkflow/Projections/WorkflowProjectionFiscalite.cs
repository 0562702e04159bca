using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Fills the tax-related columns of one coverage's projection table: reserve, net amount at
    /// risk and its cost, read from columns already present in the table.
    /// </summary>
    public class WorkflowProjectionFiscalite : Workflow
    {
        public WorkflowProjectionFiscalite(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper)
            : base(formuleHelper)
        {
            
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
            // The context carries the coverage's insureds, minimum age and projection durations,
            // and every helper call below reads or writes the table through it.
            var context = new CalculContext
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

            // FindAll returns an empty list when no column matches, while Find on the next lines
            // returns null, so those single columns can reach the helpers as null.
            var tsat = tableau.ColonneElements.FindAll(c => c.Id == "TauxSurprimeTemporaire");
            var tdp = tableau.ColonneElements.FindAll(c => c.Id == "TauxDePrime");
            var tds = tableau.ColonneElements.FindAll(c => c.Id == "TauxDeSurprime");
            var rdc = tableau.ColonneElements.Find(c => c.Id == "PourcentageAjustementPrimeCouv");
            var fc = tableau.ColonneElements.Find(c => c.Id == "FraisCouverture");
            var ra2 = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");

            var ds = _formuleHelper.MontantAssuranceFiscalite(donneesCouvCourante.MontantAssurance, context);
            var tx = _formuleHelper.TauxInteret(context);
            var v = _formuleHelper.v(tx, context);
            // The 100000m passed here and below is the same base amount each time; changing one
            // call and not the others would put the cash flows on different bases.
            var q = _formuleHelper.QxICA8692(100000m, donneesCouvCourante.ValeurUnitaire, context);
            var qq = _formuleHelper.Qx(q, tsat, context);
            var p = _formuleHelper.Px(qq, context);
            var px2 = _formuleHelper.tPx(p, context);

            // Each step feeds the next: discounted premium and benefit flows are summed before the
            // reserve factors, so this order cannot be shuffled.
            var vpp = _formuleHelper.VPCashFlowPrime(tdp, tds, 100000m, rdc, tsat, 100000m, donneesCouvCourante.ValeurUnitaire, fc, ds, v, px2, context);
            var vppc = _formuleHelper.VPCashFlowPrimeCumul(vpp, context);
            var vpb = _formuleHelper.VPCashFlowBenefice(100000m, v, px2, qq, tx, context);
            var vpbc = _formuleHelper.VPCashFlowBeneficeCumul(vpb, context);
            var svp = _formuleHelper.SommeVPCashFlowPrime(vppc, context);
            var svb = _formuleHelper.SommeVPCashFlowBenefice(vpbc, context);
            var txp = _formuleHelper.TXP(svp, px2, v, context);
            var txr = _formuleHelper.TXR(100000m, svb, px2, v, context);
            var ms = _formuleHelper.MomentInterpolation(context);
            // The interpolation moment and both factors must exist before the reserve, which in
            // turn feeds the amount at risk and its cost.
            var rtis = _formuleHelper.ReserveTheoriqueInterpolation(txr, txp, context);
            var rt = _formuleHelper.ReserveTheorique(ms, ds, 100000m, rtis, txr, txp, context);
            var mnar = _formuleHelper.MNAR(ds, rt, context);
            var cnap = _formuleHelper.CNAP(qq, mnar, context);
            // These last calls write results into the table rather than returning values used
            // here.
            _formuleHelper.PrimeDeBasePourCBR(ra2, context);
            _formuleHelper.ReserveTheoriqueCouverture(rt, context);
            _formuleHelper.MNARCouverture(mnar, context);
            _formuleHelper.CNAPCouverture(cnap, context);
        }
    }
}
