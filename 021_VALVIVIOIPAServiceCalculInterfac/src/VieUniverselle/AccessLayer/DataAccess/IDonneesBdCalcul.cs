/*
 * Data-access contract returning a DataTable of product projection data for a product code and
 * version.
 */
using System.Data;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    public interface IDonneesBdCalcul
    {
        DataTable ObtenirDonneesProduitProjections(string codeProduit, string versionProduit);
    }
}
