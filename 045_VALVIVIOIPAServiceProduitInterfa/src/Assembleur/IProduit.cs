namespace VALVIVIO.IPA.Service.Produit.Interface.Assembleur
{
    /// <summary>
    /// Assembleur des éléments communs aux produits
    /// </summary>
    public interface IProduit
    {
    }
}
