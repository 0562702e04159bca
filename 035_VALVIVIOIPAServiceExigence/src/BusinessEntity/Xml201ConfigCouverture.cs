using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Informations des couvertures de la base de données
    /// </summary>
    public class Xml201ConfigCouverture : IXml201ConfigCouverture
    {
        /// <summary>
        /// Gets or sets the  categorieprotection.
        /// </summary>
        /// <value>La categorie de protection.</value>
        public string CategorieProtection { get; set; }

        /// <summary>
        /// Gets or sets the famille protection.
        /// </summary>
        /// <value>La famille de protection.</value>
        public int FamilleProtection { get; set; }
        /// <summary>
        /// Gets or sets the pourcentage equivalence.
        /// </summary>
        /// <value>Le pourcentage d'equivalence.</value>
        public int PourcentageEquivalence { get; set; }
    }
}
