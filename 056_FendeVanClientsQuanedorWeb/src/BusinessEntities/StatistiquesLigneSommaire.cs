/*
 * One titled row of the summary tab, holding an int-to-int dictionary of values plus a separately
 * stored total.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class StatistiquesLigneSommaire 
    {
        public string Titre                         { get; set; }
        public Dictionary<int, int> Valeurs         { get; set; }
        public int Total                            { get; set; }
    }
}
