/*
 * Extra-premium settings for a policy: a permanent table rating, a temporary flat extra and its
 * duration, each optional.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierSurprimePrestationRequete
    {
        public int IdPolice { get;set;}
		
        public int? IPA_PermTableRating { get; set; }
		
        public decimal? IPA_TempFlatExtra { get; set; }
		
        public int? IPA_TempFlatExtraDuration { get; set; }
    }
}
