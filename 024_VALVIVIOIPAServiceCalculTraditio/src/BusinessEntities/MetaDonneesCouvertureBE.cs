/*
 * Carries only the identity and calculation order of a coverage, without its rate data.
 */
using System.Diagnostics;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// The debugger shows an instance as "Couv" followed by its ID, for example Couv A1.
    /// </summary>
    [DebuggerDisplay("Couv {IDCouverture}")]
    public class MetaDonneesCouvertureBE : IMetaDonneesCouvertureBE
    {
        public string IDCouverture { get; set; }
        public FamilleProtection FamilleProtection { get; set; }
        public string CodeProduit { get; set; }
        public string CodeVersionProduit { get; set; }
        public int SequenceCalcul { get; set; }
    }
}
