/*
 * Three DataTable queries by product code and version, named for the summary, projection and
 * commission calculations.
 */
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{
    public interface IDonneesBdCalcul
    {
        DataTable ObtenirDonneesProduitSommaire(string codeProduit, string versionProduit);
        DataTable ObtenirDonneesProduitProjections(string codeProduit, string versionProduit);
        DataTable ObtenirDonneesProduitCommission(string codeProduit, string versionProduit);
    }
}
