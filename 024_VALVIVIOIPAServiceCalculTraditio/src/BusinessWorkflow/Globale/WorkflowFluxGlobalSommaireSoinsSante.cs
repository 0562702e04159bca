/*
 * Adds total premium columns to the global table and, when the illustration carries a discount,
 * the discount columns derived from them. One context holding the end year and the table is shared
 * by every call, and the coverage list feeds each total. PrimeTotale is the only return value kept
 * in every case, since RabaisModalTotal later takes it. The discount chain runs RabaisModalTotal,
 * RabaisModalCumulAnnuel and RabaisModalCumulAnnuelDixAns, each taking the previous call's result.
 * PrimeAnnuelleTotale and PrimeMensuelleTotale run last whether or not the discount chain ran.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using IColonne = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    public class WorkflowFluxGlobalSommaireSoinsSante : Workflow
    {
        public WorkflowFluxGlobalSommaireSoinsSante(ICalculColonneProjGlobale formuleProjectionGlobalHelper)
            : base(formuleProjectionGlobalHelper)
        { }


        /// <summary>
        /// donneesCouvCourante is not read; every input comes from donneesCouvs.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IProjectionGlobaleContext projectionContext = new ProjectionGlobaleContext
            {
                Durees = new DureesProjGlobale { FinProjectionIllustration = donneesCouvs.FinProjectionIllustration },
                Tableau = tableau
            };

            //Ajout des colonnes des totaux
            _formuleGlobaleHelper.PrimeAnnuelleTotaleBaseSante(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeMensuelleTotaleBaseSante(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeAnnuelleTotaleAvenant(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeMensuelleTotaleAvenant(donneesCouvs.ListeCouvertures, projectionContext);
            // Kept only for RabaisModalTotal below; when there is no discount it is not used
            // again.
            IColonne colPrimeTotale = _formuleGlobaleHelper.PrimeTotale(donneesCouvs.ListeCouvertures, projectionContext);

            // calcul des rabis si rabis présent sur illustration
            IColonne colPrimeTotaleSansRabais = null;
            // Both blocks test the same flag, so colPrimeTotaleSansRabais is assigned exactly when
            // the second block runs. With the flag false it stays null and RabaisModalTotal is
            // never called.
            if (donneesCouvs.RabaisPresentSurIllustration)
            {
                colPrimeTotaleSansRabais = _formuleGlobaleHelper.PrimeTotaleSansRabais(donneesCouvs.ListeCouvertures, projectionContext);
            }

            if (donneesCouvs.RabaisPresentSurIllustration)
            {
                // The third argument is passed as an explicit null.
                IColonne colRabaisModalTotal = _formuleGlobaleHelper.RabaisModalTotal(colPrimeTotaleSansRabais, colPrimeTotale, null, projectionContext);
                // donneesCouvs.FacteurFrequence is passed alongside the modal total, and the
                // annual cumulation it returns is the only input to the ten-year call.
                IColonne colRabaisModalCumulAnnuel = _formuleGlobaleHelper.RabaisModalCumulAnnuel(colRabaisModalTotal, donneesCouvs.FacteurFrequence, projectionContext);
                _formuleGlobaleHelper.RabaisModalCumulAnnuelDixAns(colRabaisModalCumulAnnuel, projectionContext);
            }

            // These two run after the discount block in both cases, so they come last in the
            // table's additions.
            _formuleGlobaleHelper.PrimeAnnuelleTotale(donneesCouvs.ListeCouvertures, projectionContext);
            _formuleGlobaleHelper.PrimeMensuelleTotale(donneesCouvs.ListeCouvertures, projectionContext);
        }
    }
}
