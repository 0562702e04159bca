/*
 * Pairs a coverage product with an integer bound value.
 */
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class ProduitBorne
    {
        public CoverageProduct CoverageProduct { get; set; }
        public int Borne { get; set; }
    }
}
