/*
 * Fills a linked OptSanteAutres coverage's table from its parent coverage. It finds the parent by
 * CouvertureParentID and reads four parent columns by Id. Each is passed, with the column of the
 * same Id in this coverage's table, to a matching Liee formula. The values returned by
 * ValeurRachatGarantieAffichageLiee and PrimeCumulativeCumulAnnuelParCouvLiee then feed
 * ValeurRachatEnPctPrimeCumulativeLiee, so those two calls must run before it. Every call shares
 * one context whose table is the parent's.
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
    /// <summary>
    /// Follows the same parent-linking pattern as WorkflowProjectionCouvLieeOptAutonomie, but with
    /// four linked columns, plus an insured-amount step and a final ratio step.
    /// </summary>
    public class WorkflowProjectionCouvLieeOptSanteAutres : Workflow
    {
        public WorkflowProjectionCouvLieeOptSanteAutres(IFormulesHelper formuleHelper) : base(formuleHelper) { }
        public override void CalculerTableau(Tableau tableau, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // First throws InvalidOperationException if no coverage in ListeCouvertures has an
            // IDCouverture equal to CouvertureParentID.
            var couvParent = donneesCouvs.ListeCouvertures.First(x => x.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);
            // The context gets no Assures and no durations beyond FinProjection, and its Tableau
            // is the parent's table. MontantAssuranceOSLiee still receives this coverage's own
            // MontantAssurance along with that context.
            ICalculContext calculContext = new CalculContext() {
                AgeMinimum = donneesCouvCourante.AgeMinimum,
                Durees = new DureesProjTemp()
                {
                    FinProjection = donneesCouvCourante.FinProjection
                },
                Tableau = couvParent.DonneesCouvCourante.TableauColonne
            };

            //Spéciales pour OptSanté_Autres
            IColonne surprimeTotaleModCumulAnnuelParCouvParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "SurprimeTotaleModCumulAnnuelParCouv");
            // Nothing in this workflow computes the parent columns, so the parent's table must
            // already hold their values when these lookups run.
            IColonne valeurRachatGarantieAffichageParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "ValeurRachatGarantieAffichage");
            IColonne primeModaleCumulAnnuelParCouvParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            IColonne primeCumulativeCumulAnnuelParCouvParent = couvParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            // Target columns in this coverage's own table that receive the linked values.
            IColonne surprimeTotaleModCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "SurprimeTotaleModCumulAnnuelParCouv");
            IColonne valeurRachatGarantieAffichage = tableau.ColonneElements.Find(c => c.Id == "ValeurRachatGarantieAffichage");
            IColonne primeModaleCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "PrimeModaleCumulAnnuelParCouv");
            // Each source and target pair uses the same Id literal twice, so changing one literal
            // without the other breaks that pairing.
            IColonne primeCumulativeCumulAnnuelParCouv = tableau.ColonneElements.Find(c => c.Id == "PrimeCumulativeCumulAnnuelParCouv");

            //MontantAssuranceOSLiee(t)
            _formuleHelper.MontantAssuranceOSLiee(donneesCouvCourante.MontantAssurance, calculContext);
            //SurprimeTotModCumulAnnuelParCouvLiee(t)
            _formuleHelper.SurprimeTotaleModCumulAnnuelParCouvLiee(surprimeTotaleModCumulAnnuelParCouvParent, surprimeTotaleModCumulAnnuelParCouv, calculContext);
            //ValeurRachatGarantieAffichageLiee(t)
            var valeurRachatGarantieAffichageLiee = _formuleHelper.ValeurRachatGarantieAffichageLiee(valeurRachatGarantieAffichageParent, valeurRachatGarantieAffichage, calculContext);
            //PrimeModCumulAnnuelParCouvLiee(t)
            _formuleHelper.PrimeModaleCumulAnnuelParCouvLiee(primeModaleCumulAnnuelParCouvParent, primeModaleCumulAnnuelParCouv, calculContext);
            //PrimeCumulAnnuelParCouvLiee(t)
            var primeCumulativeCumulAnnuelParCouvLiee = _formuleHelper.PrimeCumulativeCumulAnnuelParCouvLiee(primeCumulativeCumulAnnuelParCouvParent, primeCumulativeCumulAnnuelParCouv, calculContext);
            //ValeurRachatEnPctPrimeCumulLiee(t)
            _formuleHelper.ValeurRachatEnPctPrimeCumulativeLiee(valeurRachatGarantieAffichageLiee, primeCumulativeCumulAnnuelParCouvLiee, calculContext);
        }

    }
}
