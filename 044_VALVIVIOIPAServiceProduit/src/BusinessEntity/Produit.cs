using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity
{
    /// <summary>
    /// Elements communs au ProduitPolice et ProduitProtection
    /// </summary>
    public class Produit : IProduit
    {
    }
}
