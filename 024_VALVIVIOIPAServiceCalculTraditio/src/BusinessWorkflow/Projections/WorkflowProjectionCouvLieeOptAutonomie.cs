/*
 * Fills a linked coverage's table from its parent coverage. It locates the parent among all
 * coverages and reads two cumulative premium columns from the parent's table. Each is passed, with
 * the column of the same Id in this coverage's table, to a Liee formula, and the monthly autonomy
 * annuity column is computed last. The shared context carries only the minimum age and the
 * projection end, and its Tableau is the parent's table, not the one passed in.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionCouvLieeOptAutonomie : Workflow
    {
        public WorkflowProjectionCouvLieeOptAutonomie(IFormulesHelper formuleHelper) : base(formuleHelper) { }
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // First throws InvalidOperationException when no coverage in ListeCouvertures has an
            // IDCouverture equal to CouvertureParentID, so a linked coverage without its parent
            // stops the whole calculation.
            var couvParent = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);
            ICalculContext calculContext = new CalculContext() {
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection
                },
                Tableau = couvParent.DonneesCouvCourante.TableauColonne
            };

            //Spéciales pour OptAutonomie
            IColonne primeModaleCumulAnnuelParCouvParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            // The parent's columns are only read here, so they need to hold their values before
            // this workflow runs. Ids are matched as exact strings.
            IColonne primeCumulativeCumulAnnuelParCouvParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            // This column is taken from this coverage's own table and, unlike the other two, has
            // no parent counterpart.
            IColonne renteMensuelleAutonomie = tableau.ColonneElements.Find(c => c.Id == "RenteMensuelleAutonomie");
            IColonne primeModaleCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            IColonne primeCumulativeCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            //PrimeModCumulAnnuelParCouvLiee(t)
            _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouvParent, primeModaleCumulAnnuelParCouv, calculContext);
            //PrimeCumulAnnuelParCouvLiee(t)
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeCumulativeCumulAnnuelParCouvParent, primeCumulativeCumulAnnuelParCouv, calculContext);
            //RenteMensuelleAutonomieLiee(t)
            _formuleHelper.RenteMensuelleAutonomieLiee(renteMensuelleAutonomie, calculContext);
        }

    }
}
