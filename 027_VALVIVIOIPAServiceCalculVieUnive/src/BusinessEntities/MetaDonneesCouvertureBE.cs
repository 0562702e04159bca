/*
 * Identifies one coverage by id, product code and version, with its FamilleProtection and a
 * SequenceCalcul number; the debugger labels it by IDCouverture, and the empty constructor leaves
 * the strings null.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using System.Diagnostics;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    [DebuggerDisplay("Couv {IDCouverture}")]
    public class MetaDonneesCouvertureBE : IMetaDonneesCouvertureBE
    {
        public string IDCouverture { get; set; }
        public string CodeProduit { get; set; }
        public string CodeVersionProduit { get; set; }

        public int SequenceCalcul { get; set; }
        public FamilleProtection FamilleProtection { get; set; }

        public MetaDonneesCouvertureBE()
        {
            
        }
    }
}
