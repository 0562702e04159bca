/*
 * Reads the input XML string into a list of IMetaDonneesCouvertureBE coverage metadata.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree
{
    public interface IExtracteur
    {
        List<IMetaDonneesCouvertureBE> ObtenirMetaDonneesCouvertures(string xml111);
    }
}
