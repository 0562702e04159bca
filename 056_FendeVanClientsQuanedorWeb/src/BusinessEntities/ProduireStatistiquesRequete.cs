/*
 * Describes a statistics run: which tabs to produce, the date range and an optional network id.
 */
using System;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class ProduireStatistiquesRequete
    {
        /// <summary>
        /// Values combine with bitwise or; Sommaire | Agents is 0b101, which is 5, and Aucun (0)
        /// means no tab.
        /// </summary>
        [Flags]
        public enum Onglets
        {
            Aucun       = 0b000,
            Sommaire    = 0b001,
            Protections = 0b010,
            Agents      = 0b100
        }
        public Onglets OngletsAProduire { get; set; }
        public DateTime DateDebut       { get; set; }
        public DateTime DateFin         { get; set; }
        public int? IdReseau            { get; set; }
    }
}
