/*
 * Provides a map from each coverage product code to its sequence number, taken from the
 * IProduitGarantie service, for ordering coverages.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    public class TriGaranties : ITriGaranties
    {
        private readonly IProduitGarantie _produitGarantie;
        private Dictionary<CoverageProductCode, int> _garantieTriees = null;
        public TriGaranties(IProduitGarantie produitGarantie)
        {
            _produitGarantie = produitGarantie;
        }

        public Dictionary<CoverageProductCode, int> OrdreGaranties
        {
            get
            {
                // The map is filled on the first read only. Later reads return the same dictionary
                // instance without calling the service again, so changes a caller makes to it
                // persist.
                if (_garantieTriees == null)
                {
                    // Two items with the same ProductCode make ToDictionary throw.
                    _garantieTriees = _produitGarantie.ObtenirGarantiesToutes().Donnees.ToDictionary(x => x.ProductCode, x => x.Sequence);
                }
                return _garantieTriees;
            }
        }
    }
}
