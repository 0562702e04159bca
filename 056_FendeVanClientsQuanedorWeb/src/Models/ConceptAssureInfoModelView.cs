using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// One insured person in a concept, shown as a check box. Id and name are hidden inputs, so
    /// they come back with the post and keep each check box tied to its person.
    /// </summary>
    public class ConceptAssureInfoModelView
    {
        public ConceptAssureInfoModelView() { }

        /// <summary>
        /// Identifiant de l'assuré
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int InsuredId { get; set; }

        /// <summary>
        /// Nom de l'assuré
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public string NomAssure { get; set; }

        /// <summary>
        /// Flag si la personne a été sélectoinné
        /// </summary>
        [UIHint(TemplateType.Boolean)]
        public bool EstSelectionne { get; set; }
    }
}
