using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Builds one coverage's projection table: ages, dates, rates, amounts, annual, monthly and
    /// modal premiums and their yearly cumulative totals.
    /// </summary>
    public class WorkflowProjectionFracture : Workflow
    {
        public WorkflowProjectionFracture(Interfaces.Traditionnel.Formules.BusinessWorkflow.IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Interfaces.Traditionnel.BusinessEntities.Tableau tableau, Interfaces.Traditionnel.BusinessEntities.IDonneesCouverture donneesCouvCourante,
            Interfaces.Traditionnel.BusinessEntities.IDonneesCouvertures donneesCouvs)
        {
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

            // Age and projection dates come first because the rate and premium steps below read
            // them from the table through the context.
            var age = _formuleHelper.Age(context);
            _formuleHelper.AgePlusUn(age, context);
            _formuleHelper.DateFinPrimes(donneesCouvCourante.DateEffectiveCouverture, donneesCouvs.NombreMois, context);
            _formuleHelper.DateExpiration(donneesCouvCourante.DateEffectiveCouverture, context);
            var dp = _formuleHelper.DateProjection(donneesCouvCourante.DateEffectiveCouverture, context);
            _formuleHelper.Annee(dp, context);
            _formuleHelper.Duree(context);

            var tdp = _formuleHelper.TauxDePrime(context);
            var rdc = _formuleHelper.TauxDePrimeCouverture(tdp, context);
            var ds = _formuleHelper.MontantAssurance(donneesCouvCourante.MontantAssurance, context);
            var du = _formuleHelper.NbrUnite(ds, null, donneesCouvCourante.ValeurUnitaire, context);
            var rda = _formuleHelper.PourcentageAjustementPrimeCouv(donneesCouvCourante.PourcentageAjustementPrime, context);
            // CoutAssurance takes the rate per 100000 and the unit count; the same base appears in
            // each projection variant.
            var ca = _formuleHelper.CoutAssurance(rdc, 100000, du, rda, context);
            _formuleHelper.PrimeAnnuelle(ca, null, null, null, context);
            _formuleHelper.PrimeMensuelle(ca, null, null, donneesCouvCourante.FacteurModal, null, context);
            var pm = _formuleHelper.PrimeModale(ca, null, null, donneesCouvCourante.ValeurModale, null, context);
            // Unlike the other variants, this one derives its extra modal premium with the FR
            // formula and accumulates it per coverage.
            var pmf = _formuleHelper.PrimeModaleFR(pm, context);
            _formuleHelper.PrimeCumulative(pm, context);
            var prmc = _formuleHelper.PrimeModaleCumulAnnuelParCouv(pm, donneesCouvs.FacteurFrequence, context);
            // The returned totals are kept in locals but not read again; the helper call itself
            // fills the column.
            var prfmc = _formuleHelper.PrimeModaleFRCumulAnnuelParCouv(pmf, donneesCouvs.FacteurFrequence, context);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouv(prmc, context);
        }
    }
}
