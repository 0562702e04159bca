/*
 * Picks the workflow that produces the "Sommaire120Pct" summary for one coverage. A coverage with
 * no parent ID takes the base path and one with a parent ID takes the linked path. The base path
 * first runs the linked lookup for each of its children, so a base coverage yields no workflow
 * whenever a child resolves one, and the summary is left to that child. A null return from the
 * factory is treated as no workflow.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent
{
    public class IndicateurRegle120Pct : IIndicateurRegle120Pct
    {
        /// <summary>
        /// Each instance builds its own factory, and all three methods resolve through it.
        /// </summary>
        private CalculFactory _factory = new CalculFactory();

        #region ObtenirFluxIndicateurRegle120Pct
        public IWorkflow ObtenirFluxIndicateurRegle120Pct(IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // Null and empty parent IDs both count as a base coverage.
            return string.IsNullOrEmpty(donneesCouvCourante.CouvertureParentID)
                ? ObtenirFluxIndicateurRegle120PctBase(donneesCouvCourante, donneesCouvs)
                : ObtenirFluxIndicateurRegle120PctLiee(donneesCouvCourante, donneesCouvs);
        }
        #endregion

        #region  ObtenirFluxIndicateurRegle120PctLiee
        public IWorkflow ObtenirFluxIndicateurRegle120PctLiee(IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // First throws if no coverage in the list carries this parent ID, so a linked coverage
            // needs its parent in the same list.
            var couvertureBase = donneesCouvs.ListeCouvertures.First(c => c.DonneesCouvCourante.IDCouverture == donneesCouvCourante.CouvertureParentID);

            return _factory.TryResolve<IWorkflow>(donneesCouvs.PlateformeProduit, couvertureBase.DonneesCouvCourante.FamilleProtection, 
                couvertureBase.DonneesCouvCourante.CodeProduit, couvertureBase.DonneesCouvCourante.CodeVersionProduit, 
                donneesCouvs.PlateformeProduit, donneesCouvCourante.FamilleProtection, 
                donneesCouvCourante.CodeProduit,  donneesCouvCourante.CodeVersionProduit, "Sommaire120Pct");
        }
        #endregion

        #region  ObtenirFluxIndicateurRegle120PctBase
        public IWorkflow ObtenirFluxIndicateurRegle120PctBase(IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            IWorkflow flux = null;
            // Example: base A has children B and C; if B's linked lookup returns non-null, Any
            // stops there and A returns null.
            if (!donneesCouvs.ListeCouvertures.Any(c => c.DonneesCouvCourante.CouvertureParentID == donneesCouvCourante.IDCouverture && ObtenirFluxIndicateurRegle120PctLiee(c.DonneesCouvCourante, donneesCouvs) != null))
            {
                flux = _factory.TryResolve<IWorkflow>(donneesCouvs.PlateformeProduit, donneesCouvCourante.FamilleProtection, donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit, "Sommaire120Pct");
            }
            return flux;
        }
        #endregion
    }
}
