using BusinessEntity = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Diagnostics.Contracts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    /// <summary>
    /// Interface du workflow permettant de créer les professions d'une famille pour la langue demandé
    /// </summary>
    public interface IObtenirListeProfession
    {
        /// <summary>
        /// Génère une liste de profession contenant les dernière version des enregistrements
        /// pour chaque combinaison profession/pLSCD du critere de recherche
        /// </summary>
        /// <param name="policeId">Police associée aux professions</param>
        /// <param name="famille">Code famille d'assurance</param>
        /// <param name="codeLangue">Code de langue</param>
        /// <param name="contexteBD">Contexte de la base de données</param>
        /// <returns>Liste de ReponseObtenirInfoProfessionIndustrie</returns>
        IEnumerable<BusinessEntity.ReponseObtenirInfoProfessionIndustrie> GenererListe(
            Int32 policeId,
            PolicyProductType famille,
            string codeLangue,
            IIPAFendeVanDbContext contexteBD
        );
    }
}
