/*
 * Declares comparison and concept-and-tract steps that either rewrite the request XML or combine
 * it with the calculation response string, plus a column-to-row conversion of that response.
 */
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public interface IGenerateurXMLConcept
    {
        XDocument GenererXmlComparaison(XDocument xmlRequete, string reponseCalculs);

        XDocument ModifierXmlRequeteComparaison(XDocument xmlRequete);

        XDocument ModifierXmlRequeteConceptEtTract(XDocument xmlRequete);

        XDocument GenererXmlConceptEtTract(XDocument xmlRequete, string reponseCalculs);

        XElement ConvertirResultatCalculColonneVersLigne(string reponseCalculs);
    }
}
