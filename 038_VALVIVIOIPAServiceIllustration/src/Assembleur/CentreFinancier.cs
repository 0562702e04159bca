/*
 * Converts Quanedor financial-centre records into business entities, choosing the name that
 * matches a requested language; the list method calls the single-item method once per record, so
 * both share the same language rule.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
    using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

    public class CentreFinancier : Interface.Assembleur.ICentreFinancier
    {

        public IEnumerable<ICentreFinancier> AssemblerCentresFinanciers(IEnumerable<FendeVan.Clients.Quanedor.Core.Models.IPACentreFinancier> centresFinanciers, string langue)
        {
            var lstCentreFinancier = new List<ICentreFinancier>();
            foreach (var centreFinancier in centresFinanciers)
            {
                lstCentreFinancier.Add(AssemblerCentreFinancier(centreFinancier, langue));
            }
            return lstCentreFinancier.ToList();
        }

        public ICentreFinancier AssemblerCentreFinancier(FendeVan.Clients.Quanedor.Core.Models.IPACentreFinancier centreFinancier, string langue)
        {
            // Id is always copied, but Nom and CodeCentreFinancier stay empty strings unless a
            // name row for the language exists, so an unmatched language also hides the centre
            // code.
            var resultat = new BusinessEntity.CentreFinancier()
            {
                Id = centreFinancier.IPA_CentreFinancierId,
                Nom = "",
                CodeCentreFinancier=""
            };


            // Both codes are lowercased before comparing, so "FR" matches "fr"; the first matching
            // row wins, and a null language or row code throws.
            var centreFinancierNom = centreFinancier.IPACentreFinanciersNoms.FirstOrDefault(f => f.IPA_CodeLangue.ToLower() == langue.ToLower());
            if (centreFinancierNom != null)
            {
                resultat.Nom = centreFinancierNom.IPA_Nom;
                resultat.CodeCentreFinancier = centreFinancier.IPA_CodeCentreFinancier;
            }

            return resultat;

        }
    }
}
