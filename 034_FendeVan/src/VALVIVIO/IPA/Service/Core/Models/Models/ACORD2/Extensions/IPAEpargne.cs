namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    public class IPAEpargne
    {
        /// <summary>
        /// Types differ within groups. The deposit and fund-value defaults are ints with decimal
        /// bounds, and the transit-account default is decimal with int bounds.
        /// </summary>
        public int IPAModeDepotDefaut { get; set; }

        public int IPAMontantDepotDefaut { get; set; }

        public decimal IPAMontantDepotMin { get; set; }

        public decimal IPAMontantDepotMax { get; set; }

        public int IPAValeurFondsDefaut { get; set; }

        public decimal IPAValeurFondsMin { get; set; }

        public decimal IPAValeurFondsMax { get; set; }

        /// <summary>
        /// Tax and return rates are ints, so they hold only whole numbers. Casting a decimal
        /// truncates, so (int)2.9m stores 2.
        /// </summary>
        public int IPATauxImpotDefaut { get; set; }

        public int IPATauxImpotMin { get; set; }

        public int IPATauxImpotMax { get; set; }

        public int IPATauxRendementDefaut { get; set; }

        public int IPATauxRendementMin { get; set; }

        public int IPATauxRendementMax { get; set; }

        /// <summary>
        /// A fractional default can fall between whole-number bounds, for example 1.5 between 1 and
        /// 2.
        /// </summary>
        public decimal IPATauxCompteTransitDefaut { get; set; }

        public int IPATauxCompteTransitMin { get; set; }

        public int IPATauxCompteTransitMax { get; set; }

        public bool IPAInclureVersementForfait { get; set; }

        public bool IPAInclureRetrait { get; set; }

        public decimal IPATauxScenario1 { get; set; }

        public decimal IPATauxScenario2 { get; set; }

        /// <summary>
        /// Paramètre : marge au dessus du taux maximum des principaux fonds d'investissement pour le taux PTE prime ou net.
        /// </summary>
        public decimal IPATauxPrimeMaxPTE { get; set; }

        /// <summary>
        /// Paramètre : pour calculer la commission épargne à partir de la valeur du dépôt.
        /// </summary>
        public decimal IPATauxCommissionDepot { get; set; }

        /// <summary>
        /// Paramètre : Si le calcul du retrait doit soustraire les charges du contrat.
        /// </summary>
        public bool IPACalculerRetraitNet { get; set; }

        /// <summary>
        /// Année minimum épargne
        /// </summary>
        public int IPADureeMin { get; set; }

        /// <summary>
        /// Nombre maximum d'instruction de placements
        /// </summary>
        public int IPANbMaxPlacement { get; set; }

        /// <summary>
        /// Montant minimum pour les fonds indiciels lorsque le nombre d'instructions maximum est atteint
        /// </summary>
        public int IPAMntMinFondsIndice { get; set; }
    }
}
