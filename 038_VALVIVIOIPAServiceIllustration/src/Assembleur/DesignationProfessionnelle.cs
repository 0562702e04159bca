/*
 * Converts Quanedor professional-designation records into business entities named in the requested
 * language, one entity per record and in input order.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
    using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

    public class DesignationProfessionnelle : Interface.Assembleur.IDesignationProfessionnelle
    {

        public IEnumerable<IDesignationProfessionnelle> AssemblerDesignationsProfessionnelles(IEnumerable<FendeVan.Clients.Quanedor.Core.Models.IPADesignationPro> designationsProfessionnelles, string langue)
        {
            var lstDesignationsprofessionnelles = new List<IDesignationProfessionnelle>();
            foreach (var designation in designationsProfessionnelles)
            {
                lstDesignationsprofessionnelles.Add(AssemblerDesignationProfessionnelle(designation, langue));
            }
            return lstDesignationsprofessionnelles.ToList();
        }

        public IDesignationProfessionnelle AssemblerDesignationProfessionnelle(FendeVan.Clients.Quanedor.Core.Models.IPADesignationPro designationProfessionnelle, string langue)
        {
            // The Id is always copied; Nom stays an empty string when no name row matches the
            // language.
            var representant = new BusinessEntity.DesignationProfessionnelle()
            {
                Id = designationProfessionnelle.IPA_DesignationProId,
                Nom = ""
            };

            // Both codes are lowercased before comparing, so "EN" and "en" match; when several
            // rows share a language the first one in the collection is used, and a null language
            // or row code throws.
            var designationProfessionnelleNom = designationProfessionnelle.IPADesignationsProNoms.FirstOrDefault(f => f.IPA_CodeLangue.ToLower() == langue.ToLower());
            if (designationProfessionnelleNom != null)
            {
                representant.Nom = designationProfessionnelleNom.IPA_Nom;
            };
            return representant;
        }
    }
}
