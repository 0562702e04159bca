/*
 * Groups protection-type entries under a platform code and an integer grouping code.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity.Reponse
{
    public class RegroupementProduitsTypeProtection : IRegroupementProduitsTypeProtection
    {
        public RegroupementProduitsTypeProtection()
        {
            // Starts with an empty list so entries can be added right away without a null check.
            this.ListeInfoTypeProtection = new List<ITypeProtectionInfo>();
        }
        public string CodePlateforme { get; set; }
        public int CodeRegroupement { get; set; }
        public  List<ITypeProtectionInfo> ListeInfoTypeProtection { get; set; }
    }
}
