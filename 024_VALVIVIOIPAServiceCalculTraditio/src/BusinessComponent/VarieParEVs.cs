/*
 * Fills in the variation elements used for a rate request. One method copies the insured person's
 * and the coverage's attributes into the elements. The other picks a per-product updater through
 * CalculFactory and lets it amend the same object in place.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent
{
    public class VarieParEVs
    {
        /// <summary>
        /// Each instance creates its own factory in the constructor, and Resolve is its only use
        /// here.
        /// </summary>
        private readonly CalculFactory _factory;

        public VarieParEVs()
        {
            _factory = new CalculFactory();
        }

        protected virtual void ElementsVariationsPresent(ElementsVariationsBd elementsVariations, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // Values from the insured and the coverage overwrite whatever the elements already
            // held; a null assure or donneesCouvCourante throws NullReferenceException on the
            // first read.
            elementsVariations.Sexe = assure.Sexe;
            elementsVariations.StatutFumeur = assure.StatutFumeur;
            elementsVariations.CategorieTaux = assure.CategorieTaux;
            elementsVariations.PeriodeIndemnisation = donneesCouvCourante.PeriodeIndemnisation;
            elementsVariations.PeriodeAttente = donneesCouvCourante.PeriodeAttente;
            elementsVariations.PeriodeAttenteAccident = donneesCouvCourante.PeriodeAttenteAccident;
            elementsVariations.ClasseProfessionnelle = assure.ClasseProfessionnelle;
            elementsVariations.PeriodeIndemnisationIP = donneesCouvCourante.PeriodeIndemnisationIP;
            elementsVariations.PeriodeProfessionHabituelle = donneesCouvCourante.PeriodeProfessionHabituelle;
        }

        public virtual void ActualiseElementsVariationsRequete(int plateformeProduit, IDonneesCouverture donneesCouvCourante, ElementsVariationsBd elementsVariations)
        {
            // The base product code and version take precedence, each falling back to the plain
            // value only when null: a null base code with code X resolves with X. The detail type
            // is passed along as a further selector.
            var variationParProduit = _factory.Resolve<IElementsVariationParProduit>(plateformeProduit, donneesCouvCourante.FamilleProtection,
                elementsVariations.CodeProduitBase ?? elementsVariations.CodeProduit,
                elementsVariations.VersionProduitBase ?? elementsVariations.VersionProduit,
                elementsVariations.CodeTypeDetailVariationProduit);
            // The resolved updater changes elementsVariations directly, so the caller's object
            // carries the update and nothing is returned.
            variationParProduit.MettreAJourElementVariationParProduit(elementsVariations);
        }
    }
}
