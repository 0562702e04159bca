/*
 * Holds the participating-life settings shown next to the main policy: the supplement choice and
 * amount, the abbreviated-payment code, type and duration, the tax rate and the amounts. The using
 * alias fixes TypeDureePaiementAbrege to the Web UI enum and takes precedence over any type of the
 * same name in the imported Core enums namespace.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.ComponentModel.DataAnnotations;
using TypeDureePaiementAbrege = FendeVan.Clients.Quanedor.Web.Types.UIEnums.TypeDureePaiementAbrege;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele pour l'affichage des différences entre les genéralités de la police principale et la vie participante
    /// </summary>
    public class VieParticipanteViewModel
    {
        public int IdParticipation { get; set; }

        public bool SectionPaiementAbregeModifiable { get; set; }

        public CodeOptionParticipation CodeOptionParticipation { get; set; }

        public string CodeDureeSupplement { get; set; }

        /// <summary>
        /// Nullable so an unset supplement amount stays distinct from zero; EstMontantMaxSupplement
        /// below is nullable for the same reason.
        /// </summary>
        [DataType(DataType.Currency)]
        public decimal? MontantSupplement { get; set; }

        public bool? EstMontantMaxSupplement { get; set; }

        public CodePaiementAbrege CodePaiementAbrege { get; set; }

        public TypeDureePaiementAbrege TypeDureePaiementAbrege { get; set; }

        [DataType(DataType.Duration)]
        public int? DureePaiementAbrege { get; set; }

        public decimal TauxImpot { get; set; }

        [DataType(DataType.Currency)]
        public int Montant { get; set; }

        [DataType(DataType.Currency)]
        public int MontantTotalAssurance { get; set; }
    }
}
