/*
 * Computes a 120 percent rule indicator for a coverage that has a parent coverage. It finds the
 * parent in the coverage set and reads two columns from the parent's table by id. It also reads
 * one column from the current table. The columns are combined into a linked accumulated premium,
 * which goes with the parent's amount column into the indicator formula. The parent's table, and
 * this table's accumulated column, must be computed before this runs.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire
{
    public class WorkflowSommaireRegle120AvecGRP : Workflow
    {
        public WorkflowSommaireRegle120AvecGRP(IFormulesHelper formuleHelper)
            : base(formuleHelper)
        { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // First throws if no coverage in the set has an IDCouverture equal to
            // CouvertureParentID, so the parent must be present in ListeCouvertures.
            var couvertureParent = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);
            ICalculContext calculContext = new CalculContext
            {
                Assures = donneesCouvCourante.Assures,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection,
                    FinProjectionDesTaux = donneesCouvCourante.FinProjectionDesTaux,
                    FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                    DureeAjustementPrime = donneesCouvCourante.DureeAjustementPrime
                },
                Tableau = tableau,
            };
            // These two columns come from the parent coverage's table, matched by exact id string.
            var colPrimeModale = couvertureParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var colMontantAssurance = couvertureParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssurance");

            // Despite its name, this column is read from the current coverage's table, not the
            // parent's.
            var colPrimeModaleCouvertureParent = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var rCalculColonne = _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(colPrimeModale, colPrimeModaleCouvertureParent, calculContext);

            // The parent's ID is passed, not the current coverage's ID as in the variant without a
            // parent.
            _formuleHelper.IndicateurRegle120PctAvecGRP(rCalculColonne, colMontantAssurance, donneesCouvCourante.CouvertureParentID, calculContext);
        }
    }
}
