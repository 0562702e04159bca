/*
 * Computes the projection of a linked coverage by reading columns from its parent coverage's table
 * and combining them with two columns of the linked coverage's own table. CalculerTableau finds
 * the parent by CouvertureParentID and builds a small CalculContext whose Tableau is the parent's
 * table. It then calls the formula helper in a fixed order: the modal premium accumulations, the
 * cumulative premium, the refund percentage and the refund, and finally the parent's MG insured
 * amount. Values returned by the cumulative and percentage steps feed later calls, so that order
 * must be kept.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    /// <summary>
    /// Declares no fields of its own; all the work happens in CalculerTableau through the inherited
    /// _formuleHelper.
    /// </summary>
    public class WorkflowProjectionCouvLieeGRP : Workflow
    {
        public WorkflowProjectionCouvLieeGRP(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        /// <summary>
        /// The tableau argument is the linked coverage's table. donneesCouvCourante supplies the
        /// parent ID, the minimum age, the projection end and the refund rate. donneesCouvs must
        /// contain the parent coverage.
        /// </summary>
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
       // First throws InvalidOperationException when no coverage in ListeCouvertures has an
       // IDCouverture equal to CouvertureParentID, so a linked coverage whose parent is not in the
       // list stops the calculation here.
       var CouvPrincipale = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);

       // Only AgeMinimum and FinProjection are set. Tableau points at the parent coverage's table,
       // not at the tableau argument, so formulas that read context.Tableau work on the parent's
       // columns.
       var context = new CalculContext()
       {
           // Données générales
           AgeMinimum = donneesCouvCourante.AgeMinimum,

           // Durée des projetions des couvertures
           Durees = new DureesProjTemp()
           {
               FinProjection = donneesCouvCourante.FinProjection
           },

           // Tableau de la couverture
           Tableau = CouvPrincipale.DonneesCouvCourante.TableauColonne
       };

       // Columns are matched by exact, case-sensitive Id strings, so an Id renamed in the parent's
       // table changes what reaches the formulas below.
       var primeModaleCumulAnnuelParCouvColonne =
           CouvPrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
       var primeModaleCumulAnnuelBaseMGParCouvColonne =
           CouvPrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleBaseMGCumulAnnuelParCouv");
       var primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne =
           CouvPrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv");
       var primeCumulativeCumulAnnuelParCouvColonne =
           CouvPrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");
       var montantAssurancePayableMGCouvColonne =
           CouvPrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssuranceMG");

       // Prime modale cumulée annuelle par couverture principale
       var primeModaleCumulAnnuelParCouvColonneCouvLiee =
           tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");

       // Looks up the same Id as the parent's cumulative column, but in the linked coverage's own
       // table.
       var primeCumulativeCumulAnnuelParCouvColonneCouvLiee =
           tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

       #region Formules

       // Pairs the parent's annual modal accumulation with the linked table's column of the same
       // Id. The GRP and base-GRP steps below reuse that linked column.
       _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouvColonne, primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       // Both of the parent's base-MG columns are passed here and again to the base-GRP step, this
       // time with the linked column.
       _formuleHelper.PrimeModaleCumulAnnuelBaseMGParCouvLiee(primeModaleCumulAnnuelBaseMGParCouvColonne, primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne, context);

       _formuleHelper.PrimeModaleCumulAnnuelGRPParCouvLiee(primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       _formuleHelper.PrimeModaleCumulAnnuelBaseGRPParCouvLiee(primeModaleCumulAnnuelBaseMGParCouvColonne, primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne, primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       // The returned value is the first input of the refund computed below.
       var primeCumulativeCumulAnnuelParCouv = _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeCumulativeCumulAnnuelParCouvColonne, primeCumulativeCumulAnnuelParCouvColonneCouvLiee, context);

       // Takes the coverage's TauxRemboursementDesPrimes, with the constant 100000 as the second
       // argument.
       var pourcentageRemboursementPrimesParCouv = _formuleHelper.PourcentageRemboursementPrimesParCouvLiee(donneesCouvCourante.TauxRemboursementDesPrimes, 100000, context);

       // Combines the cumulative premium and the percentage returned just above, so both must be
       // computed first.
       var remboursementDesPrimesParCouv = _formuleHelper.RemboursementDesPrimesParCouvLiee(primeCumulativeCumulAnnuelParCouv, pourcentageRemboursementPrimesParCouv, context);

       // The last step passes the refund together with the parent's MontantAssuranceMG column, so
       // any change to the refund reaches that parent column.
       _formuleHelper.MontantAssurancePayableMGCouvLiee(montantAssurancePayableMGCouvColonne, remboursementDesPrimesParCouv, context);
       #endregion
        }
    }
}
