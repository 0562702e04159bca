/*
 * Carries a chosen language for one policy, plus a title and a message text; the language is
 * rendered as inline radio buttons.
 */
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SaisirLangueModel
    {
        [UIHint(DisplayType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public Langue Langue { get; set; }

        public int PolicyId { get; set; }

        public string TitreMessageDSignP { get; set; }
        public string MessageDSignP { get; set; }
        }
}
