using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Properties;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    /// <summary>
    /// Refreshes the occupation stored on a policy when its code has expired or its list no longer
    /// fits the product family, falling back to the product's default class.
    /// </summary>
    public class ActualisationProfession : IActualisationProfession
    {
        private readonly IProduitPolice _produitPolice;

        public ActualisationProfession(IProduitPolice produitPolice)
        {
            _produitPolice = produitPolice;
        }

        public async Task<ReponseService> Actualiser(int policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD)
        {
            var listeApplicable = 0;
            var reponse = new ReponseService
            {
                EstSucces = true
            };

            // Extraire le renseignement pro de la police
            var renseignementPro = await contexteBD.IPAPolicyEx.Where(x => x.PolicyId == policeId).Select(x => x.RenseignementProfessionnel).FirstOrDefaultAsync();

            // Déterminer la liste à utiliser selon la famille
            switch (famille)
            {
                // Both families (salary and owner disability) use list 0; list 2 applies to every
                // family, so it is accepted alongside either list below. The essential disability
                // family uses list 1.
                case PolicyProductType.OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE:
                case PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO:
                    listeApplicable = 0;
                    break;
                case PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL:
                    listeApplicable = 1;
                    break;
                default:
                    // Any other family is rejected before the database is touched, so unsupported
                    // families never reach the save.
                    throw new ArgumentException($"La famille '{famille}' n'est pas supportee");
            }

            // On verifie si nous avons à actualiser la profession
            // - Assure sans renseignement professionnel
            // - Le code de profession dans l'avenant n'existe plus
            // - La liste ne s'applique plus pour le type de police
            var profession = renseignementPro?.Profession;
            // Nothing to refresh when there is no occupation, or when it is unexpired and its list
            // is the family's or 2; the response stays a success with no message.
            if (profession == null
                || (profession.DateExpiration is null && (profession.ListeApplicable == listeApplicable || profession.ListeApplicable == 2)))
            {
                return reponse;
            }

            // On recupere le code de la profession
            var codeProfession = renseignementPro?.Profession?.CodeProfession;

            // On verifie la validination du code de profession
            var professionReference = await contexteBD.IEBT1020_Profession.AsNoTracking()
                .FirstOrDefaultAsync(x => x.DateExpiration == null
                                          && x.CodeProfession == codeProfession
                                          && (x.ListeApplicable == listeApplicable || x.ListeApplicable == 2));

            // Si la profession du client n'est pas valide, on met à jour le renseignement pro de l'avenant
            if (string.IsNullOrEmpty(professionReference?.CodeProfession))
            {
                // Recuperer les bonnes valeurs de produit
                var produit = _produitPolice.ObtenirProduit(plateforme, famille);
                if (!produit.EstSucces)
                {
                    // Without product data there is no default class to fall back to, so the
                    // refresh stops before any change is saved.
                    throw new ServiceException(Resources.journal_0047);
                }

                var produitExtension = (IPAPolicyProductOLifEExtension)produit.Donnees.OLifEExtension;

                // On met a jour le renseignement pro
                renseignementPro.IdProfession = null;
                // First throws if the product has no definition of type "C" or no default code in
                // it, rather than leaving the class empty.
                renseignementPro.Classe =
                    produitExtension.IPAInvalidite.IPAListeIPADefinitionCIA
                        .First(d => d.Attributes.IPATypeCIA == "C")
                        .IPAListeIPACodeCIA.First(x => x.Attributes.IPAEstDefaut == true)
                        .Attributes.IPACodeCapsil;

                renseignementPro.ClasseRelevee = null;

                // message de système
                reponse.Messages.Add(new Message
                {
                    Severite = Message.SeveriteEnum.Information,
                    Description = "message.IPA0269"
                });
            }
            else
            {
                // The code is still valid, but the stored id is rewritten with the matching
                // reference row's id.
                renseignementPro.IdProfession = professionReference.IdProfession;
            }

            // Saves the changes made to the occupation record through this context.
            await contexteBD.SaveChangesAsync();

            return reponse;
        }
    }
}
