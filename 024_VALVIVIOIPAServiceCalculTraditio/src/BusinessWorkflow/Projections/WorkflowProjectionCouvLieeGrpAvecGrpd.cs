/*
 * Runs a variant of the linked-coverage projection in WorkflowProjectionCouvLieeGRP that adds the
 * parent's GRPD column. It finds the parent coverage by CouvertureParentID, points the context at
 * the parent's table, and looks up six parent columns and two linked-table columns by Id. In the
 * chain of helper calls, a GRPD step follows the GRP step. An indicator step and a death-refund
 * step come before the refund percentage. The cumulative premium returned midway feeds both refund
 * steps. The parent's MontantAssuranceMG column goes to two calls.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Projections
{
    public class WorkflowProjectionCouvLieeGRPAvecGRPD : Workflow
    {
        public WorkflowProjectionCouvLieeGRPAvecGRPD(IFormulesHelper formuleHelper) : base(formuleHelper)
        {
        }

        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {

       // First throws InvalidOperationException if the parent coverage is missing from
       // ListeCouvertures.
       var couverturePrincipale = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);

       // As in the plain linked variant, Tableau is the parent's table, and only AgeMinimum and
       // FinProjection are set.
       var context = new CalculContext
       {
           // Données générales
           AgeMinimum = donneesCouvCourante.AgeMinimum,

           // Durée des projetions des couvertures
           Durees = new DureesProjTemp()
           {
               FinProjection = donneesCouvCourante.FinProjection
           },

           // Tableau de la couverture
           Tableau = couverturePrincipale.DonneesCouvCourante.TableauColonne
       };


       // IMPORTANT : CES LIGNES SONT NÉCESSAIRES POUR QUE CES COLONNES SOIENT LIÉES
       var primeModaleCumulAnnuelParCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
       var primeModaleCumulAnnuelBaseMgParCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleBaseMGCumulAnnuelParCouv");
       // PrimeModaleGRPDCumulAnnuelParCouv is looked up only in this variant, and only the GRPD
       // step below uses it.
       var primeModaleCumulAnnuelGrpdParCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleGRPDCumulAnnuelParCouv");
       var primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleBaseMGDeuxOptionsCumulAnnuelParCouv");
       // This variable holds the parent's PrimeCumulativeCumulAnnuelParCouv column, which the
       // cumulative step receives as its parent input.
       var primeModaleGpCumulAnnuelParCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");
       // This column is handed to both the death-refund step and the final MG step.
       var montantAssurancePayableMgCouvColonne =
           couverturePrincipale.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssuranceMG");

       // Prime modale cumulée annuelle par couverture principale
       var primeModaleCumulAnnuelParCouvColonneCouvLiee =
           tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
       // Looked up in the linked coverage's own table, under the same Id as the parent's
       // cumulative column.
       var primeCumulativeCumulAnnuelParCouvColonneCouvLiee =
           tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");


       _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouvColonne, primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       _formuleHelper.PrimeModaleCumulAnnuelBaseMGParCouvLiee(primeModaleCumulAnnuelBaseMgParCouvColonne, primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne, context);

       _formuleHelper.PrimeModaleCumulAnnuelGRPParCouvLiee(primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       // Inserted between the GRP and base-GRP steps. It links the parent's GRPD column with the
       // linked table's annual modal column.
       _formuleHelper.PrimeModaleCumulAnnuelGRPGRPDParCouvLiee(primeModaleCumulAnnuelGrpdParCouvColonne, primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       _formuleHelper.PrimeModaleCumulAnnuelBaseGRPParCouvLiee(primeModaleCumulAnnuelBaseMgParCouvColonne, primeModaleCumulAnnuelBaseMgDeuxOptionParCouvColonne, primeModaleCumulAnnuelParCouvColonneCouvLiee, context);

       // The returned value is the cumulative premium shared by the death-refund step and the
       // regular refund step.
       var primeCumulativeCumulAnnuelParCouv = _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeModaleGpCumulAnnuelParCouvColonne, primeCumulativeCumulAnnuelParCouvColonneCouvLiee, context);

       // Receives only the context, whose Tableau is the parent's table. It runs after the
       // cumulative premium and before both refund steps.
       _formuleHelper.IndicateurGRPAvecGRPD(context);

       // Combines the cumulative premium with the parent's MG insured-amount column, the same
       // column the final step receives.
       _formuleHelper.RemboursementDesPrimesAuDecesParCouvLiee(primeCumulativeCumulAnnuelParCouv, montantAssurancePayableMgCouvColonne, context);

       // Passes the coverage's refund rate with the constant 100000 as the second argument.
       var pourcentageRemboursementPrimesParCouv = _formuleHelper.PourcentageRemboursementPrimesParCouvLiee(donneesCouvCourante.TauxRemboursementDesPrimes, 100000, context);

       // Needs both the cumulative premium and the percentage computed above.
       var remboursementDesPrimesParCouv = _formuleHelper.RemboursementDesPrimesParCouvLiee(primeCumulativeCumulAnnuelParCouv, pourcentageRemboursementPrimesParCouv, context);

       // Last step: the refund is applied through the parent's MontantAssuranceMG column.
       _formuleHelper.MontantAssurancePayableMGCouvLiee(montantAssurancePayableMgCouvColonne, remboursementDesPrimesParCouv, context);
        }
    }
}
