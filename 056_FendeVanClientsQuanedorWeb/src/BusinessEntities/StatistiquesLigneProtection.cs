/*
 * One coverage row of the protections statistics. The parent product code and parent coverage id
 * are nullable, so a row can lack a parent. The flag-like fields are stored as ints.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class StatistiquesLigneProtection
    {
        public int ProductCode { get; set; }
        public int IdReseau { get; set; }
        public int EnregistreDSingP { get; set; }
        public int EstCotationSpeciale { get; set; }
        public int EstTransformation { get; set; }
        public int OffrePreferentielle { get; set; }
        public int? ParentProductCode { get; set; }
        public int CoverageId { get; set; }
        public int? ParentCoverageId { get; set; }
    }
}
