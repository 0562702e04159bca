/*
 * Pairs a key name with one calculation result value, held in two settable properties.
 */
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.Model
{
    public class ProjectionGlobale
    {
        public string NomCle { get; set; }
        public CalcResponseResultValue Valeurs { get; set; }
    }
}
