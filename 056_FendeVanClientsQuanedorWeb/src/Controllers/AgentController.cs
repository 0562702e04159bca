/*
 * Returns the signed-in agent's claims to a desktop client, with a new desktop token, through one
 * GET action. The action reads the user profile from the injected context and answers 401 unless
 * its feature list holds "DSIGN_IACCMODELOCAL". It then sends a CreateDesktopTokenCommand through
 * the mediator with the agent code and the caller's CPUId. Every profile feature becomes a
 * permission of a single role named after the profile's token role.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Repositories.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web;
using ShortBus;

using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("Agent")]
    public class AgentController : BaseController
    {
        #region Services
        /// <summary>
        /// This field is per instance, so each request keeps the user context given to its
        /// own controller.
        /// </summary>
        private IContexteUtilisateur _contexteUtilisateur;
        #endregion


        /// <summary>
        /// The sixth base argument is passed as null; the user context is held only in this class's
        /// own field.
        /// </summary>
        public AgentController(IMediator mediator, ICurrentInformationService currentInformationService, IProtection serviceProtection, ICotationSpecialePolice serviceCotationSpecialePolice, IAssembleurRequete assembleurRequete, IContexteUtilisateur contexteUtilisateur, IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, null, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _contexteUtilisateur = contexteUtilisateur;
        }

        #region ClaimsDesktop
        [HttpGet]
        [Route("ClaimsDesktop")]
        public async Task<ActionResult> ObtenirClaimsDesktop(string CPUId)
        {
            var profil = _contexteUtilisateur.ObtenirProfilUtilisateur();

            // Rejected before any token is created, so a refused agent causes no mediator call.
            if (!profil.Fonctionnalites.Contains("DSIGN_IACCMODELOCAL"))
            {
                return new HttpUnauthorizedResult();
            }

            // The token command is awaited first because the response needs its Data.DesktopToken.
            var createDesktopTokenResponse = await _mediator.RequestThrowAsync(new CreateDesktopTokenCommand()
            {
                AgentCode = profil.CodeUtilisateur,
                CPUId = CPUId
            });
            // All features are folded into this single role: features A and B give one role with
            // permissions A and B.
            RoleInformation role = new RoleInformation
            {
                Name = profil.RoleJeton,
                Permissions = new List<PermissionInformation>()
            };
            foreach (var fonc in profil.Fonctionnalites)
            {
                role.Permissions.Add(new PermissionInformation() { Name = fonc });
            }
            // AllowGet is required because this GET action returns JSON, which MVC otherwise
            // refuses. The names are those of 034's IPAAgentClaims, which the desktop reads.
            return Json(
                new
                {
                    FirstName = profil.Prenom,
                    LastName = profil.Nom,
                    DesktopToken = createDesktopTokenResponse.Data.DesktopToken,
                    AgentCode = profil.CodeUtilisateur,
                    Roles = new List<RoleInformation>
                        {
                            role
                        }
                    ,
                    CodeReseau = profil.CodeReseau
                },
                JsonRequestBehavior.AllowGet
            );

        }
        #endregion
    }
}
