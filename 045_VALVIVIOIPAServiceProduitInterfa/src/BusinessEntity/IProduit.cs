namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
    /// <summary>
    /// Elements communs au ProduitPolice et ProduitProtection
    /// </summary>
    public interface IProduit
    {
    }
}
