/*
 * Shows an update form and, on post, builds a PublishUpdateCommand from the form model through the
 * assembler, sends it through the mediator, and redisplays the same model with a success or error
 * message. The controller carries the Autorisation attribute with "DSIGN_ISUPPTI".
 */
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using Common.Logging;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.UpdateService.Commands;
using ShortBus;
using FendeVan.Core.Infrastructure.Extensions;


namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    

    [Autorisation("DSIGN_ISUPPTI")]    
    public class MiseAJourController : Controller
    {
        private readonly IMediator _mediator;
        private readonly IAssembleurMiseAJour _assembleurMiseAJour;


        /// <summary>
        /// Leaves both services null; only the two-argument constructor supplies what the POST
        /// action uses.
        /// </summary>
        public MiseAJourController()
        {
        }

        public MiseAJourController(IMediator mediator, IAssembleurMiseAJour assembleurMiseAJour)
        {
            _mediator = mediator;
            _assembleurMiseAJour = assembleurMiseAJour;
        }

        public ActionResult MiseAJour()
        {
            return View(new MiseAJourViewModel());
        }

        [HttpPost]
        [SkipLoggingFilter]
        public async Task<ActionResult> MiseAJour(MiseAJourViewModel model)
        {
            try
            {
                // An invalid form goes back unchanged with its validation errors, and no command
                // is sent.
                if (!ModelState.IsValid)
                {
                   return View(model);
                }

                PublishUpdateCommand publishUpdateCommand = _assembleurMiseAJour.AssemblerPublishUpdateCommande(model);
                Response<PublishUpdateCommandResponse> publishUpdateCommandResponse = await _mediator.RequestThrowAsync(publishUpdateCommand);
                // A response carrying an exception becomes an error message; an exception thrown
                // during the call is caught below instead.
                if (publishUpdateCommandResponse.HasException())
                {
                    model.Message = $"Erreur lors de l'enregistrement de la mise à jour: {publishUpdateCommandResponse.Exception}";
                }
                else
                {
                    model.Message = "Mise à jour enregistrée avec succès";
                }
            }
            catch (Exception exception)
            {
                model.Message = $"Erreur lors de l'enregistrement de la mise à jour: {exception.Message}";
            }
            // Both outcomes render the same view, so the message appears on the submitted form.
            return View(model);
        }

    }
}
