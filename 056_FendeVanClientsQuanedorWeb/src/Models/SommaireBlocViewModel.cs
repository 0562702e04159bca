/*
 * One block of the premium summary, holding annual and modal premiums, the protection type, its
 * protections and participation lines, and the equivalent age, sex and smoker status as text.
 */
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireBlocViewModel
    {
        /// <summary>
        /// UIHint selects the "Monetaire" display or editor template, and both premiums share the
        /// label "Prime".
        /// </summary>
        [UIHint("Monetaire"), DataType(DataType.Currency), Display(Name = "Prime")]
        public decimal PrimeAnnuelle { get; set; }

        [UIHint("Monetaire"), DataType(DataType.Currency), Display(Name = "Prime")]
        public decimal PrimeModale { get; set; }

        public CoverageLivesType TypeProtection { get; set; }
        public List<SommaireProtectionViewModel> Protections { get; set; }
        public List<SommaireLigneDetailViewModel> Participation { get; set; }

        public string AgeEquivalent { get; set; }
        public string SexeEquivalent { get; set; }
        public string StatutFumeurEquivalent { get; set; }

        public bool EstConjointe 
        {
            // Follows the first protection; a null or empty list gives false.
            get { return Protections?.FirstOrDefault()?.EstConjointe ?? false; }
        }
    }
}
