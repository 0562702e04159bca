/*
 * Contract that resolves a MIME type string from the download file type and the file name.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public interface IMimeType
    {
        string Obtenir(TypeFichierTelechargement typeFichier, string nomFichier);
    }
}
