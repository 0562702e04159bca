/*
 * Extends the shared Produits entity with a nested enum of sixteen codes; they take implicit
 * values 0 through 15 in declaration order, so inserting or reordering members shifts their
 * integers.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public class Produits : VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits
    {
        public Produits() : base() { }

        public enum ProduitsDisponible
        {
            VT10I,
            VT20I,
            VT00I,
            VT00F,
            VT00D,
            VT00E,
            CMM00,
            CGA00,
            CVMCI,
            CGASE,
            CACCI,
            VUAC,
            VUGA,
            VUGAE,
            VUMMA,
            VUVMI
        }
    }
}
