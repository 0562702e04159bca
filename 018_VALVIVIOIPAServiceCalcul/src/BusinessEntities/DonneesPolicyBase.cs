/*
 * Holds the product platform code and CPP indicator read from a request's policy.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.BusinessEntities
{
    public class DonneesPolicyBase : IDonneesPolicyBase
    {
        public int PlateformeProduit { get; set; }
        public int IndicateurCPP { get; set; }
    }
}
