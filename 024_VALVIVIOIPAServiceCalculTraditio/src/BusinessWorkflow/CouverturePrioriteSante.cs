namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow
{
    using System.Linq;

    using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

    using Ninject;

    /// <summary>
    /// Health-priority option that computes no premiums of its own and reuses the parent coverage's
    /// annual and monthly premium columns; it only works if the parent is computed earlier in the
    /// list.
    /// </summary>
    public class CouverturePrioriteSante : Couverture
    {
        /// <summary>
        /// Calcul option en priorité santé spécifique (différent de opmed)
        /// </summary>
        /// <param name="donneesCouvs">The donnees couvs.</param>
        private void CalculOptionPrioriteSante(IDonneesCouvertures donneesCouvs)
        {
            // On récupère la couverture parent
            var couvertureParent = donneesCouvs.ListeCouvertures.First(
                            c =>
                            c.DonneesCouvCourante.IDCouverture == this.DonneesCouvCourante.CouvertureParentID);

            // On set la colonne courante avec les "bonnes" colonnes parent
            this.DonneesCouvCourante.TableauColonne.ColonneElements.Add(couvertureParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeAnnuelle" + this.DonneesCouvCourante.CodeProduit));
            // Find returns null when the parent has no column with this id, so a null entry can be
            // added to the current column list.
            this.DonneesCouvCourante.TableauColonne.ColonneElements.Add(couvertureParent.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeMensuelle" + this.DonneesCouvCourante.CodeProduit));
        }

        /// <summary>
        /// The initialiser sommaire.
        /// </summary>
        /// <param name="donneesCouvs">The donnees couvs.</param>
        public override void InitialiserSommaire(IDonneesCouvertures donneesCouvs)
        {            
        }

        /// <summary>
        /// The calculer sommaire.
        /// </summary>
        /// <param name="donneesCouvs">The donnees couvs.</param>
        public override void CalculerSommaire(IDonneesCouvertures donneesCouvs)
        {
            // Utilise primes déjà calculées de la couverture parent 
            this.CalculOptionPrioriteSante(donneesCouvs);
        }        

        public override void InitialiserProjections(IDonneesCouvertures donneesCouvs)
        {            
        }

        /// <summary>
        /// Runs again in projections, so the parent's columns are added a second time when both the
        /// summary and the projections run on the same instance.
        /// </summary>
        public override void CalculerProjections(IDonneesCouvertures donneesCouvs)
        {
            // Utilise primes déjà calculées de la couverture parent 
            this.CalculOptionPrioriteSante(donneesCouvs);
        }

        public override void InitialiserCommission(IDonneesCouvertures donneesCouvs)
        {           
        }

        public override void CalculerCommission(IDonneesCouvertures donneesCouvs)
        {
        }
    }
}
