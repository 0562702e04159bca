/*
 * Input-assembler contract that extracts coverage information from the raw xml111 string and
 * product platform into a caller-supplied ICouverture.
 */
using System.Xml.XPath;

using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree
{
    public interface IExtracteurCouverture
    {
        void ExtraireInfos(string xml111, int plateformeProduit, ICouverture couv);
    }
}
