/*
 * Input for attaching an insured to a coverage, carrying the coverage entity and the database
 * context to work in, an optional extra premium and insured type.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class AjouterNouvelAssureRequete
    {
        public AjouterNouvelAssureRequete()
        {
            // Explicit zero matches the int default, so a caller that never sets AssureId passes
            // 0.
            AssureId = 0;
        }
        
        public IPACoverageEx Protection { get; set; }

        public IIPAFendeVanDbContext ContexteBD { get; set; }

        public int AssureId { get; set; }

        public int? SurprimePerm { get; set; }

        public InsuredType? TypeAssure { get; set; }
    }
}
