/*
 * Input-assembler contract that reads the raw xml111 string and returns a list of
 * IMetaDonneesCouvertureBE coverage metadata built from it.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree
{
    public interface IExtracteur
    {
        List<IMetaDonneesCouvertureBE> ObtenirMetaDonneesCouvertures(string xml111);
    }
}
