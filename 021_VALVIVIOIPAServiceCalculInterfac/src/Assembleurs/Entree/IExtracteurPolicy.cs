/*
 * Reads a policy XML string into an IDonneesPolicyBase holding the platform and IndicateurCPP.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;  

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Entree
{
    public interface IExtracteurPolicy
    {       
        IDonneesPolicyBase ExtrairePlateFormeProduit(string xml111);
    }
}
