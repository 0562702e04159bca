/*
 * Computes the figures of a coverage that is linked to a parent coverage, by running a fixed chain
 * of formula-helper calls over the parent's column table. CalculerTableau finds the parent in the
 * coverage list and builds a calculation context whose Tableau is the parent's table, not the
 * table passed in. It looks up five columns in the parent table and two matching cumulative
 * columns in the current table. Later calls take earlier helper results as arguments, so the call
 * order must stay as written.
 */
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;
using ICalculContext = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.ICalculContext;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionCouvLieeGRPCPP : Workflow
    {
        public WorkflowProjectionCouvLieeGRPCPP(IFormulesHelper formuleHelper) : base(formuleHelper) { }
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // First throws if no coverage in ListeCouvertures has an IDCouverture equal to the
            // current coverage's CouvertureParentID, so a linked coverage whose parent is absent
            // stops the whole calculation here.
            var CouverturePrincipale = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);

            // Only AgeMinimum and FinProjection come from the current coverage, and Assures and
            // the other durations stay unset. Because Tableau points at the parent's table, every
            // helper that reads the context sees the parent's columns.
            ICalculContext calculContext = new CalculContext
            {
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp
                {
                    FinProjection = donneesCouvCourante.FinProjection
                },
                Tableau = CouverturePrincipale.DonneesCouvCourante.TableauColonne
            };

            // These five lookups read the parent table. When an Id is not present, Find leaves the
            // variable null, and that null is passed on to the helpers.
            IColonne primeAnnuelleColumn = CouverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeAnnuelle");
            IColonne montantAssuranceColumn = CouverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssurance");
            IColonne montantAssuranceMGColumn = CouverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssuranceMG");
            IColonne primeModaleCumulAnnuelParCouvColumn = CouverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            IColonne primeCumulativeCumulAnnuelParCouvColumn = CouverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            // The same two cumulative Ids are also looked up in the current table, so each
            // cumulative helper below gets the parent column and the linked coverage's own column
            // side by side.
            IColonne primeModaleCumulAnnuelParCouvColumnTableauCourante = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            IColonne primeCumulativeCumulAnnuelParCouvColumnTableauCourant = tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            var primeModalCumulAnnParCouvLiee = _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouvColumn, primeModaleCumulAnnuelParCouvColumnTableauCourante, calculContext);
            var primeCumuliveCumulAnnParCouvLiee = _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeCumulativeCumulAnnuelParCouvColumn, primeCumulativeCumulAnnuelParCouvColumnTableauCourant, calculContext);
            // Both percentage calls get the same rate and the same 100000 constant; only the
            // helper differs.
            var pourcentageRemboursementPrimesParCouvLiee = _formuleHelper.PourcentageRemboursementPrimesParCouvLiee(donneesCouvCourante.TauxRemboursementDesPrimes, 100000, calculContext);
            var pourcentagePrestationSanteParCouvLiee = _formuleHelper.PourcentagePrestationSanteParCouvLiee(donneesCouvCourante.TauxRemboursementDesPrimes, 100000, calculContext);
            // The refund combines the cumulative premium result with the refund percentage, so
            // both of those lines must run first.
            var remboursementDesPrimesParCouvLiee = _formuleHelper.RemboursementDesPrimesParCouvLiee(primeCumuliveCumulAnnParCouvLiee, pourcentageRemboursementPrimesParCouvLiee, calculContext);
            var montantAssurancePayable = _formuleHelper.MontantAssurancePayableMGCouvLiee(montantAssuranceMGColumn, remboursementDesPrimesParCouvLiee, calculContext);
            // A second, annual chain starts here from the parent's PrimeAnnuelle column. Its
            // refund result and the parent's MG insured-amount column then feed the duration
            // helper.
            var primeCumuliveAnParCouvLiee = _formuleHelper.PrimeCumulativeAnnuelleParCouvLiee(primeAnnuelleColumn, calculContext);
            var remboursementDesPrimesAnParCouvLiee = _formuleHelper.RemboursementDesPrimesAnnuellesParCouvLiee(primeCumuliveAnParCouvLiee, pourcentageRemboursementPrimesParCouvLiee, calculContext);
            var dureeGRPTropEleveeParCouv = _formuleHelper.DureeGRPTropEleveeParCouvLiee(remboursementDesPrimesAnParCouvLiee, montantAssuranceMGColumn, calculContext);
            // The 120 percent indicator takes the modal cumulative result from the first helper
            // call, the parent's insured-amount column and the parent ID.
            var indicateur120Pct = _formuleHelper.IndicateurRegle120PctAvecGRP(primeModalCumulAnnParCouvLiee, montantAssuranceColumn, donneesCouvCourante.CouvertureParentID, calculContext);
        }
    }
}
