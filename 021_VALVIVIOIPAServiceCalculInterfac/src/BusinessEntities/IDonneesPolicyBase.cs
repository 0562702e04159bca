/*
 * Policy-level data read from the input XML: the product platform code and IndicateurCPP, both
 * ints.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public interface IDonneesPolicyBase
    {
       int PlateformeProduit { get; set; }

       int IndicateurCPP { get; set; }
    }
}
