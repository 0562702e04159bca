/*
 * Compares XML attributes by their value alone, ignoring their names, with a hash that matches
 * that equality.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    class PartyIDComparer : IEqualityComparer<XAttribute>
    {
        public bool Equals(XAttribute x, XAttribute y)
        {
            return x.Value == y.Value;
        }
        public int GetHashCode(XAttribute obj)
        {
            return obj.Value.GetHashCode();
        }
    }
}
