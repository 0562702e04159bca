/*
 * Input for producing the comparison PDF: the report language and the illustration ids, the same
 * two fields as the XML report request.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class ObtenirPDFComparaisonSommairesRequete
    {
        /// <summary>
        /// Code de langue pour le rapport à créer en format 2 caractères ("FR", "EN").
        /// </summary>
        public string langue { get; set; }

        /// <summary>
        /// Identifiants les illustrations à comparer en PDF.
        /// </summary>
        public IEnumerable<int> PolicyIDs { get; set; }
    }
}
