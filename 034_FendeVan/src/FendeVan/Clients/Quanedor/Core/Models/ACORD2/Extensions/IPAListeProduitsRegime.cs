/*
 * Describes products grouped by regime. Each IPAProduit carries an int product code and a regime
 * string as attributes, plus a list of IPACodeOscar entries keyed by family situation. Each
 * constructor starts its list empty.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAListeProduitsRegime
    {
        public List<IPAProduit> IPAProduits { get; set; }

        public IPAListeProduitsRegime()
        {
            IPAProduits = new List<IPAProduit>();
        }
    }

    public class IPACodeOscar : AttributeValueItemsType<IPACodeOscar.Attributs>
    {
        
        public class Attributs : AttributeItemsType<Attributs>
        {
            /// <summary>
            /// This is a non-nullable int, so an unset value reads as 0.
            /// </summary>
            public int SituationFamiliale { get; set; }
        }
    }

    public class IPAProduit : AttributeValueItemsType<IPAProduit.Attributs>
    {
       
        public List<IPACodeOscar> IPAListeCodeOscar { get; set; }

        public IPAProduit()
        {
            IPAListeCodeOscar = new List<IPACodeOscar>();
        }

        public class Attributs : AttributeItemsType<Attributs>
        {
            /// <summary>
            /// This is a plain int, unlike the CoverageProductCode type used for product codes in
            /// the extension classes.
            /// </summary>
            public int ProductCode { get; set; }
            public string Regime { get; set; }
        }
    }
}
