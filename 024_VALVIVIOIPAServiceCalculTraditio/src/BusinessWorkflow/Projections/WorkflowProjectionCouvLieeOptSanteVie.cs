/*
 * Projects a linked coverage from the results of its parent coverage. It finds the parent in the
 * coverage list by matching the parent's ID to this coverage's parent ID. It then takes three
 * cumulative annual premium and surcharge columns by Id, once from the parent's table and once
 * from this table. Each source and target pair goes to the formula helper, along with the amount
 * call, using a context built on the parent's table.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Linq;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionCouvLieeOptSanteVie : Workflow
    {
        public WorkflowProjectionCouvLieeOptSanteVie(IFormulesHelper formuleHelper) : base(formuleHelper) { }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante,
            IDonneesCouvertures donneesCouvs)
        {
            // First throws if no coverage in the list has an ID equal to CouvertureParentID, so a
            // linked coverage whose parent is not in the same list stops here.
            var couverturePrincipale = donneesCouvs.ListeCouvertures.First(x =>
                x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);

            // The context mixes sources: the age and the projection end come from the linked
            // coverage, but Tableau is the parent's table, so helper calls on this context see the
            // parent's columns.
            ICalculContext ctxPrincipale = new CalculContext()
            {
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp() { FinProjection = donneesCouvCourante.FinProjection },
                Tableau = couverturePrincipale.DonneesCouvCourante.TableauColonne,
            };

            // These are the source columns on the parent table. Find yields null when no column
            // has that Id, and that null is passed to the helper unchanged.
            var surprimeTotaleModCumulAnnuelParCouv =
                couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c =>
                    c.Id == "SurprimeTotaleModCumulAnnuelParCouv");
            var primeModaleCumulAnnuelParCouv =
                couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c =>
                    c.Id == "PrimeModaleCumulAnnuelParCouv");
            var primeCumulativeCumulAnnuelParCouv =
                couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c =>
                    c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            // These are the matching target columns on the linked coverage's own table, looked up
            // by the same Ids.
            var surprimeTotaleModCumulAnnuelParCouvLiee =
                tableau.ColonneElements.Find(c => c.Id == "SurprimeTotaleModCumulAnnuelParCouv");
            var primeModaleCumulAnnuelParCouvLiee =
                tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            var primeCumulativeCumulAnnuelParCouvLiee =
                tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            _formuleHelper.MontantAssuranceOSLiee(donneesCouvCourante.MontantAssurance, ctxPrincipale);
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouvLiee(surprimeTotaleModCumulAnnuelParCouv,
                surprimeTotaleModCumulAnnuelParCouvLiee, ctxPrincipale);
            _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouv, primeModaleCumulAnnuelParCouvLiee,
                ctxPrincipale);
            _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeCumulativeCumulAnnuelParCouv,
                primeCumulativeCumulAnnuelParCouvLiee,
                ctxPrincipale);
        }
    }
}
