using System;
using System.Data.Entity;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Core.Engines.Synchronization.Requests;
using FendeVan.Core.Engines.UpdateService.Requests;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Workflows.UpdateService.Commands;
using FendeVan.Core.Workflows.UpdateService.Queries;
using Newtonsoft.Json;
using ShortBus;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.UpdateConcept.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// The services the desktop (061's synchronisation provider, update and concept update clients)
    /// and its updater (017) call: each address hands its request on to the core's handler (055's
    /// workflow for the concepts) and answers its response in JSON. The synchronisation addresses
    /// but the version ask the desktop token of the request's agent: header AuthToken, the base64 of
    /// the token's hash; any other answers 400 "Invalid token.".
    /// </summary>
    public class ServicesDesktopController : Controller
    {
        /// <summary>
        /// The desktop's serializer settings (006's HttpCommunicationHelper): the entities' types and
        /// references, which the synchronised case's graph needs.
        /// </summary>
        private static readonly JsonSerializerSettings Reglages = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            TypeNameHandling = TypeNameHandling.Auto
        };

        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IVersionHelper _versionHelper;
        private readonly IUpdateConcept _updateConcept;

        public ServicesDesktopController(IMediator mediator, IFendeVanDbContextFactory dbContextFactory, IVersionHelper versionHelper, IUpdateConcept updateConcept)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _versionHelper = versionHelper;
            _updateConcept = updateConcept;
        }

        #region Synchronisation

        /// <summary>
        /// The site's version (SoftVersion), which the desktop compares with its own.
        /// </summary>
        [HttpGet, Route("api/softversion")]
        public ActionResult SoftVersion()
        {
            return Repondre(_versionHelper.GetSoftVersion());
        }

        /// <summary>
        /// The saved cases of the agent and of those he is the delegate of.
        /// </summary>
        [HttpPost, Route("api/cases")]
        public async Task<ActionResult> Cases()
        {
            var requete = await Lire<SyncCaseDisplayInfoRequest>(r => r.AgentCode);
            return requete == null ? JetonInvalide() : Repondre((await _mediator.RequestAsync(new SyncPortfolioDisplayInfoQuery { AgentCode = requete.AgentCode })).Data.DisplayInformations, Reglages);
        }

        /// <summary>
        /// A saved case, by its id on the site (the desktop's server id).
        /// </summary>
        [HttpPost, Route("api/getcase")]
        public async Task<ActionResult> GetCase()
        {
            var requete = await Lire<SyncCaseRequest>(r => r.AgentCode);
            return requete == null ? JetonInvalide() : Repondre((await _mediator.RequestAsync(new SyncGetPortfolioCommand
            {
                PortfolioId = requete.PortfolioId,
                AgentCode = requete.AgentCode,
                SynchronizationActionLocation = requete.SynchronizationActionLocation
            })).Data, Reglages);
        }

        /// <summary>
        /// Saves the desktop's case on the site, new or over the case of its server id.
        /// </summary>
        [HttpPost, Route("api/setcase")]
        public async Task<ActionResult> SetCase()
        {
            var requete = await Lire<SyncSetCaseRequest>(r => r.AgentCode);
#pragma warning disable CS0618 // the desktop sends the case as Portfolio
            return requete == null ? JetonInvalide() : Repondre((await _mediator.RequestAsync(new SyncSetPortfolioCommand
            {
                Portfolio = requete.Portfolio,
                AdditionalEntities = requete.AdditionalEntities,
                AgentCode = requete.AgentCode,
                SynchronizationActionLocation = requete.SynchronizationActionLocation
            })).Data, Reglages);
#pragma warning restore CS0618
        }

        /// <summary>
        /// Marks the case of that server id synchronised.
        /// </summary>
        [HttpPost, Route("api/setsyncdate")]
        public async Task<ActionResult> SetSyncDate()
        {
            var requete = await Lire<SyncCaseServerRequest>(r => r.AgentCode);
            return requete == null ? JetonInvalide() : Repondre((await _mediator.RequestAsync(new SyncSetSyncDateCommand { PortfolioServerId = requete.CaseServerId })).Data, Reglages);
        }

        #endregion

        #region Mises à jour

        [HttpPost, Route("api/update/getlastupdatedate")]
        public async Task<ActionResult> GetLastUpdateDate(GetLastUpdateDateRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new GetLastUpdateDateQuery { ApplicationTag = requete.ApplicationTag, Creator = requete.Creator })).Data);
        }

        /// <summary>
        /// The updates of the application newer than the version, oldest first.
        /// </summary>
        [HttpPost, Route("api/update/getupdateplan"), Route("api/update/getupdateplanex")]
        public async Task<ActionResult> GetUpdatePlan(GetUpdatePlanRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new GetUpdatePlanQuery { ApplicationTag = requete.ApplicationTag, Version = requete.Version })).Data);
        }

        [HttpPost, Route("api/update/getupdatelist")]
        public async Task<ActionResult> GetUpdateList(GetUpdateListRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new GetUpdateListQuery { ApplicationTag = requete.ApplicationTag, Creator = requete.Creator })).Data);
        }

        [HttpPost, Route("api/update/getupdatelistwithpaging")]
        public async Task<ActionResult> GetUpdateListWithPaging(GetUpdateListWithPagingRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new GetUpdateListWithPagingQuery { PageIndex = requete.PageIndex, PageSize = requete.PageSize })).Data);
        }

        [HttpPost, Route("api/update/getupdate")]
        public async Task<ActionResult> GetUpdate(GetUpdateRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new GetUpdateQuery { ApplicationTag = requete.ApplicationTag, Version = requete.Version })).Data);
        }

        /// <summary>
        /// The update's file (the update.zip the updater applies), as it was published; the
        /// updater's request names the update as GetUpdateRequest does.
        /// </summary>
        [HttpPost, Route("api/update/getupdatecontent")]
        public async Task<ActionResult> GetUpdateContent(GetUpdateRequest requete)
        {
            var update = (await _mediator.RequestAsync(new GetUpdateQuery { ApplicationTag = requete.ApplicationTag, Version = requete.Version })).Data.Update;
            return update?.UpdateContent?.Content == null ? (ActionResult)HttpNotFound() : File(update.UpdateContent.Content, "application/octet-stream");
        }

        /// <summary>
        /// Publishes an update, with the permission the update page (MiseAJour) asks.
        /// </summary>
        [HttpPost, Route("api/update/publishupdate"), Autorisation("DSIGN_ISUPPTI")]
        public async Task<ActionResult> PublishUpdate(PublishUpdateRequest requete)
        {
            return Repondre((await _mediator.RequestAsync(new PublishUpdateCommand
            {
                ApplicationTag = requete.ApplicationTag,
                Creator = requete.Creator,
                Comment = requete.Comment,
                IsMandatory = requete.IsMandatory,
                ExternalContentUri = requete.ExternalContentUri,
                Content = requete.Content
            })).Data);
        }

        #endregion

        #region Mises à jour des concepts

        /// <summary>
        /// The ids of the concepts and comparisons newer than the desktop's.
        /// </summary>
        [HttpPost, Route("api/updateconcept/ObtenirMiseAJourConceptDisponible")]
        public ActionResult ObtenirMiseAJourConceptDisponible(ObtenirMiseAJourConceptRequete requete)
        {
            return Repondre(_updateConcept.ObtenirMiseAJourConceptDisponible(requete).Donnees);
        }

        [HttpPost, Route("api/updateconcept/ObtenirConcept")]
        public ActionResult ObtenirConcept(ObtenirConceptRequete requete)
        {
            return Repondre(_updateConcept.ObtenirConcept(requete).Donnees);
        }

        #endregion

        /// <summary>
        /// The posted request, when the header AuthToken holds the hash of an unexpired desktop token
        /// of the request's agent; else null. The token is checked before the body is read.
        /// </summary>
        private async Task<T> Lire<T>(Func<T, string> agent) where T : class
        {
            string hash;
            try
            {
                hash = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Headers["AuthToken"] ?? string.Empty));
            }
            catch (FormatException)
            {
                return null;
            }
            var maintenant = DateTime.UtcNow;
            var jeton = await _dbContextFactory.Get(SchemaName.Common).DesktopTokens.FirstOrDefaultAsync(t => t.Hash == hash && t.ExpirationDateHardLimit > maintenant);
            if (jeton == null)
            {
                return null;
            }
            Request.InputStream.Seek(0, SeekOrigin.Begin);
            var requete = JsonConvert.DeserializeObject<T>(new StreamReader(Request.InputStream).ReadToEnd(), Reglages);
            return requete != null && agent(requete) == jeton.AgentCode ? requete : null;
        }

        /// <summary>
        /// 400 "Invalid token.", on which the desktop drops its token.
        /// </summary>
        private ActionResult JetonInvalide()
        {
            Response.StatusCode = 400;
            return Content("Invalid token.");
        }

        /// <summary>
        /// The value in JSON; the update and concept clients read plain JSON (no entity proxy types).
        /// </summary>
        private ActionResult Repondre(object valeur, JsonSerializerSettings reglages = null)
        {
            return Content(JsonConvert.SerializeObject(valeur, reglages ?? new JsonSerializerSettings()), "application/json");
        }
    }
}
