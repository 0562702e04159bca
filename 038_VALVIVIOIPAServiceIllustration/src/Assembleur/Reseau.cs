using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    /// <summary>
    /// Assembleur des réseaux
    /// </summary>
    public class Reseau : Interface.Assembleur.IReseau
    {
        #region Variables privées
        private readonly Interface.Assembleur.ICentreFinancier assembleurCentreFinancier;
        private readonly Interface.Assembleur.IDesignationProfessionnelle assembleurDesignationProfessionnelle;
        #endregion

        #region Constructeurs d'instance
        /// <summary>
        /// Constructeur avec injection de dépendances
        /// </summary>
        /// <param name="assembleurCentreFinancier">L'assembleur de centre financier</param>
        /// <param name="assembleurDesignationProfessionnelle">L'assembleur de désignation professionnelle</param>
        public Reseau(Interface.Assembleur.ICentreFinancier assembleurCentreFinancier, Interface.Assembleur.IDesignationProfessionnelle assembleurDesignationProfessionnelle)
        {
            this.assembleurCentreFinancier = assembleurCentreFinancier;
            this.assembleurDesignationProfessionnelle = assembleurDesignationProfessionnelle;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Assemble une liste de données représentant les réseaux vers une liste de type business entity de réseaux
        /// </summary>
        /// <param name="reseaux">La liste de données représentant les réseaux</param>
        /// <returns>Les réseaux assemblés</returns>
        public IEnumerable<Interface.BusinessEntity.IReseau> AssemblerReseaux(IEnumerable<IPAReseau> reseaux)
        {
            var listeReseaux = new List<Interface.BusinessEntity.IReseau>();
            // A null sequence throws here. Order is kept, and one output entry is produced per
            // network.
            foreach (var r in reseaux)
            {
                listeReseaux.Add(AssemblerReseau(r));
            }

            return listeReseaux.ToList();
        }

        /// <summary>
        /// Assemble les données représentant un réseau vers un élement de type business entity correspondant à un réseau
        /// </summary>
        /// <param name="reseau">Les données représentant un réseau</param>
        /// <returns>La liste des réseaux sous forme de business entity réseau</returns>
        public Interface.BusinessEntity.IReseau AssemblerReseau(IPAReseau reseau)
        {
            // The same two-letter language picks the network name and is also passed to the centre
            // and designation assemblers, so all three match.
            var langue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
            // The comparison ignores case, so "FR" matches "fr". A null IPA_CodeLangue throws
            // here. If no name exists in that language, Nom stays an empty string.
            var nomReseau = reseau.IPAReseauNom.FirstOrDefault(f => f.IPA_CodeLangue.ToLower() == langue.ToLower());

            var retour = new BusinessEntity.Reseau
            {
                Id = reseau.IPA_ReseauId,
                Nom = "",
                CentresFinanciers = this.assembleurCentreFinancier.AssemblerCentresFinanciers(reseau.IPACentresFinanciers, langue),
                DesignationsProfessionnelles = this.assembleurDesignationProfessionnelle.AssemblerDesignationsProfessionnelles(reseau.IPADesignationsPros, langue)
            };

            // Only the first designation flagged as default is used. If none is flagged,
            // DesignationProfessionnelleParDefaut keeps its default value.
            var df = reseau.IPADesignationsPros.FirstOrDefault(f => f.IPA_EstDefaut);
            if (df != null)
            {
                retour.DesignationProfessionnelleParDefaut = df.IPA_DesignationProId;
            }

            if (nomReseau != null)
            {
                retour.Nom = nomReseau.IPA_Nom;
            }

            return retour;
        }
        #endregion
    }
}
