using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    /// <summary>
    /// Cotation spéciale
    /// </summary>
    public interface ICotationSpeciale
    {
        /// <summary>
        /// Identifier si il s'agit d'une cotation spéciale
        /// </summary>
        bool? EstCotationSpeciale { get; set; }

        /// <summary>
        /// Pourcentage d'ajustement de la prime équilibrant la cotation spéciale
        /// </summary>
        decimal? PourcentageAjustementPrime { get; set; }

        /// <summary>
        /// Durée d'ajustement de la prime équilibrant la cotation spéciale
        /// </summary>
        int? DureeAjustementPrime { get; set; }

        /// <summary>
        /// Pourcentage d'ajustement de la commission équilibrant la cotation spéciale
        /// </summary>
        decimal? PourcentageAjustementCommission { get; set; }
        
        /// <summary>
        /// Date de tarification
        /// </summary>
        DateTime? DateTarification { get; set; }

        /// <summary>
        /// Le sexe equivalent pour la cotation spéciale
        /// </summary>
        Gender? SexeEquivalent { get; set; }

        /// <summary>
        /// L'age equivalent pour la cotation spéciale
        /// </summary>
        int? AgeEquivalent { get; set; }

        /// <summary>
        /// Prime du taux en est équivalent
        /// </summary>
        bool? TauxEquivalent { get; set; }

        /// <summary>
        /// Code de plan
        /// </summary>
        string CodeDePlan { get; set; }
    }
}
