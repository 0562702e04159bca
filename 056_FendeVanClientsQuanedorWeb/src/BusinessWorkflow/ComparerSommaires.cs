/*
 * Builds a report that compares the summaries of several policies, as XML and then as PDF.
 * ObtenirPDFComparaisonSommaires checks the request and calls CreerXMLRapportComparaison. That
 * method repeats the same checks, so input that passes the first takes the success path of the
 * second. It then renders the XML with PDFComparaisonSommairesGenerateur. For each policy id in
 * turn, CreerXMLRapportComparaison sets the current user context and
 * HttpContext.Current.Items["PolicyId"], forces a premium recalculation through the mediator,
 * loads the summary and splits its validation messages into regular and special ones.
 * XMLRapportComparaisonGenerateur then builds one document from the collected entries. Invalid
 * input is reported as resource keys in ReponseService messages instead of an exception.
 */
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Helper;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Infrastructure.Extensions;
using System.Web;
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class ComparerSommaires : IComparerSommaires
    {
        /// <summary>
        /// The database context factory and resource tool are used only to construct the XML
        /// generator.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IResourceTool _resourceTool;
        private readonly IMediator _mediator;
        private readonly IEnginRendu _enginRendu;
        private readonly ISetCurrentInformationHelper _setCurrentInformationHelper;
        private readonly ISommaireHelper _sommaireHelper;

        public ComparerSommaires(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IResourceTool resourceTool, IEnginRendu enginRendu, ISetCurrentInformationHelper setCurrentInformationHelper, ISommaireHelper sommaireHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _resourceTool = resourceTool;
            _enginRendu = enginRendu;
            _setCurrentInformationHelper = setCurrentInformationHelper;
            _sommaireHelper = sommaireHelper;
        }

        /// <summary>
        /// On success the response carries EstSucces true and the PDF. On invalid input it carries
        /// EstSucces false, one error message per failed check, and no PDF.
        /// </summary>
        public async Task<ObtenirPDFComparaisonSommairesReponse> ObtenirPDFComparaisonSommaires(ObtenirPDFComparaisonSommairesRequete requete)
        {
            List<string> erreur = new List<string>();
            ObtenirPDFComparaisonSommairesReponse reponse = new ObtenirPDFComparaisonSommairesReponse();

            // Both checks always run, so an empty langue together with no policy ids yields two
            // messages, "journal.0060" then "journal.0004". Count() throws if PolicyIDs is null.
            if (string.IsNullOrEmpty(requete.langue))
                erreur.Add("journal.0060");
            if (requete.PolicyIDs.Count() == 0)
                erreur.Add("journal.0004");

            if (erreur.Count == 0)
            {
                var xmlRapportComparaison = await CreerXMLRapportComparaison(new CreerXMLRapportComparaisonRequete
                {
                    langue = requete.langue,
                    PolicyIDs = requete.PolicyIDs
                });

                // A new generator is built on each call around the injected render engine.
                var generateurPDF = new PDFComparaisonSommairesGenerateur(_enginRendu);
                var rapportComparaison = await generateurPDF.GenererPDF(xmlRapportComparaison.XML);

                // Success is set only after rendering completes; an exception from GenererPDF
                // propagates to the caller.
                reponse.Response = new ReponseService { EstSucces = true };
                reponse.PDF = rapportComparaison;
            }
            else
            {
                // The message list is created here because the loop below adds to it.
                reponse.Response = new ReponseService
                {
                    EstSucces = false,
                    Messages = new List<Message>()
                };

                foreach (var erreurItem in erreur)
                {
                    reponse.Response.Messages.Add(new Message() { Description = erreurItem, Severite = Message.SeveriteEnum.Erreur });
                }
            }

            return reponse;
        }

        /// <summary>
        /// Each valid policy id adds exactly one entry to the comparison list, in the order the ids
        /// are given.
        /// </summary>
        public async Task<BusinessEntities.CreerXMLRapportComparaisonReponse> CreerXMLRapportComparaison(CreerXMLRapportComparaisonRequete requete)
        {
            List<string> erreur = new List<string>();
            CreerXMLRapportComparaisonReponse reponse = new CreerXMLRapportComparaisonReponse();

            if (string.IsNullOrEmpty(requete.langue))
                erreur.Add("journal.0060");
            if (requete.PolicyIDs.Count() == 0)
                erreur.Add("journal.0004");

            if (erreur.Count == 0)
            {
                var listeIllustrationComparaison = new List<IllustrationComparaison>();
                // Created before the loop and used only once, after all policies have been
                // gathered.
                var builder = new XMLRapportComparaisonGenerateur(_dbContextFactory, _resourceTool);

                foreach (var policyId in requete.PolicyIDs)
                {
                    // Set before the recalculation and summary calls for this policy, and
                    // overwritten on the next iteration, so the policies are processed one after
                    // another.
                    _setCurrentInformationHelper.SetCurrentUserContext(policyId);
                    HttpContext.Current.Items["PolicyId"] = policyId;

                    // ConnectionId is empty and ForceRecalc is true. The response's Data supplies
                    // the return code and the validation messages used below.
                    var reponseActualiserPrime = await _mediator.RequestThrowAsync(new IPAActualiserPrimesCommand { PolicyId = policyId, ConnectionId = "", ForceRecalc =  true });

                    var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId, null);

                    // The two filters are complements, so each message lands in exactly one list.
                    // For example, keys "message.IPA0170" and "message.X" put one message in
                    // MessagesSpeciaux and one in ValidationMessages.
                    sommaireViewModel.ValidationMessages = Mapper.Map<List<ValidationMessage>, List<CaseSummaryMessageViewModel>>(reponseActualiserPrime.Data.ValidationMessages.Where(x => !EstMessageSpecial(x)).ToList()).ToList();
                    sommaireViewModel.MessagesSpeciaux = Mapper.Map<List<ValidationMessage>, List<CaseSummaryMessageViewModel>>(reponseActualiserPrime.Data.ValidationMessages.Where(EstMessageSpecial).ToList()).ToList();

                    // The recalculation return code is kept beside the summary so the generator
                    // receives both for each policy.
                    listeIllustrationComparaison.Add(new IllustrationComparaison { PolicyID = policyId, CodeRetourActualiser = reponseActualiserPrime.Data.CodeRetour, Sommaire = sommaireViewModel });
                }

                // The XML is read from the builder's xmlComparerIllustration.VuesSommaire after
                // Generer has run over the full list.
                builder.Generer(listeIllustrationComparaison, requete.langue);

                reponse.Response = new ReponseService { EstSucces = true };
                reponse.XML = builder.xmlComparerIllustration.VuesSommaire;
            }
            else
            {
                reponse.Response = new ReponseService
                {
                    EstSucces = false,
                    Messages = new List<Message>()
                };

                foreach (var erreurItem in erreur)
                {
                    reponse.Response.Messages.Add(new Message() { Description = erreurItem, Severite = Message.SeveriteEnum.Erreur });
                }
            }

            return reponse;
        }

        /// <summary>
        /// Matches exactly two keys, with a case-sensitive comparison.
        /// </summary>
        private bool EstMessageSpecial(ValidationMessage message)
        {
            return message.Key == "message.IPA0170" || message.Key == "message.IPA0171";
        }


    }
}
