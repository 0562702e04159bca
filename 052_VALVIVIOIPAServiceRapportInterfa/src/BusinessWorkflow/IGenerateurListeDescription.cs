/*
 * Declares the entry point that turns an XDocument into a ReponseService wrapping strings.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Rapport.Interface.BusinessWorkflow
{
    public interface IGenerateurListeDescription
    {
        ReponseService<IEnumerable<string>> GenererListe(XDocument xml111);
    }
}
