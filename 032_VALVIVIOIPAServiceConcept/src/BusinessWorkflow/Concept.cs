/*
 * Builds XML documents from a policy's illustration calculation, stores them in the database under
 * a token, and creates temporary illustrations with their coverages. For both XML paths, an
 * illustration request document is fetched through the mediator, reshaped by the XML generator and
 * sent to the calculation server. The final document is then saved as an IPAFichierConcept row
 * named by a token. CreerConceptEtTract loads a concept shell, validates the policy, then calls
 * CreerXmlConceptEtTract, which may run the calculation twice. The only state shared between those
 * two runs is the per-request HttpContext item "CalculProjection". CreerIllustrationTemporaire
 * creates a policy, copies insured clients, adds one coverage per product of a grouping, and then
 * initialises the policy.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Concept.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.DatabaseContext;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Properties;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Illustration;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Engine.Library.Interface;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using Ninject;
using ShortBus;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using FendeVan.Core.Tools.Interfaces;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Concept.BusinessWorkflow
{
    /// <summary>
    /// Workflow that implements the service interface by coordinating injected services, the
    /// mediator and two database context factories; apart from its readonly dependencies it holds
    /// no state between calls.
    /// </summary>
    public class Concept : Interface.BusinessWorkflow.IConcept
    {
        #region Propriétés Privées

        #region Services

        /// <summary>
        /// Used only once every coverage of a temporary illustration has been built, to initialise
        /// the new policy.
        /// </summary>
        private readonly IIllustration _serviceIllustration;

        /// <summary>
        /// Copies the requested insured clients into a newly created temporary policy.
        /// </summary>
        private readonly IClient _serviceClient;

        /// <summary>
        /// Creates coverages, updates their amount and lives type, and adds extra insureds.
        /// </summary>
        private readonly IProtection _serviceProtection;

        /// <summary>
        /// Business component that creates the temporary policy and assigns its holder; the read
        /// and download methods near the end of the class delegate to it unchanged.
        /// </summary>
        private readonly Interface.BusinessComponent.IConcept _serviceConcept;

        #endregion

        /// <summary>
        /// Sends the commands that build the request document, validate the policy before and after
        /// calculation, update the calculation flag and save the calculation response.
        /// </summary>
        private readonly IMediator _mediator;

        private readonly IDataProviderHelper _dataProviderHelper;

        /// <summary>
        /// Calculation server: takes the request XDocument and returns an IllustrationResponse
        /// whose IsProcessSuccessful flag and Response string drive the checks below.
        /// </summary>
        private readonly IIllustrationServer _serviceCalculs;

        /// <summary>
        /// Each call to Get opens a context used for IPACoquilleConcept reads and IPAFichierConcept
        /// writes, and it is disposed right after use.
        /// </summary>
        private readonly IConceptDbContextFactory _dbContextFactory;

        /// <summary>
        /// Opened with SchemaName.IPA and cast to the IPA context so policies and their coverages
        /// can be loaded when calculation messages are mapped.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbInsuranceContextFactory;

        /// <summary>
        /// Reshapes request documents for each path and builds the final comparison or
        /// concept/tract XML from the request and the calculation response.
        /// </summary>
        private readonly IGenerateurXMLConcept _generateurXMLConcept;

        private readonly IResourceTool _resourceTool;

        /// <summary>
        /// Produces the token string that becomes the saved file's Nom and is handed back to the
        /// caller to fetch the file later.
        /// </summary>
        private readonly IGenerateurJetonXml _generateurJetonXml;

        /// <summary>
        /// Supplies the list of products for a grouping, platform and protection type.
        /// </summary>
        private readonly IRegroupementProduit _serviceRegroupementProduit;

        /// <summary>
        /// Maps a coverage id to its coverage number within a loaded policy for message display.
        /// </summary>
        private readonly IUtilitaireIllustration _utilitaireIllustration;

        #endregion

        #region Methodes Publiques

        #region Creer XML Comparaison

        /// <summary>
        /// Methode permettant de creer un xml de comparaison
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService<CreerXmlComparaisonReponse>> CreerXmlComparaison(CreerXmlComparaisonRequete requete)
        {
            // The token is created before any work so it can serve both as the stored row name and
            // as the GuidFichierXml in the response.
            var guid = _generateurJetonXml.GenererJetonXml();

            // The request document is built fresh from the policy.
            var illustrationRequest = await ObtenirXml111Request(requete.PoliceId);

            // This pre-calculation validation is used only for its messages, which decide which
            // coverages are flagged for exclusion below.
            var validationComplete =
                await _mediator.RequestThrowAsync(new IPAValidatePolicyCommand { PolicyId = requete.PoliceId });

            //On exclus les protections dont le calcul doit être ignoré
            ExclureCoverageCalcul(validationComplete.Data.ValidationMessages, illustrationRequest);

            // The generator's result replaces the request, so the exclusion marks set above must
            // survive ModifierXmlRequeteComparaison to reach the calculation.
            illustrationRequest = _generateurXMLConcept.ModifierXmlRequeteComparaison(illustrationRequest);
            // On this path the response is passed on without checking IsProcessSuccessful or its
            // messages, unlike the concept/tract path.
            var illustrationResponse2 =
                await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            // The same modified request, not the one as first fetched, is combined with the
            // response text.
            var xmlConcept = _generateurXMLConcept.GenererXmlComparaison(illustrationRequest, illustrationResponse2.Response);

            // One new row per call; calling twice stores two files under two different tokens.
            SauvegarderXmlConcept(guid, xmlConcept);

            return new ReponseService<CreerXmlComparaisonReponse>
            {
                EstSucces = true,
                Donnees = new CreerXmlComparaisonReponse
                {
                    GuidFichierXml = guid
                }
            };
        }

        /// <summary>
        /// Exclus les protections dont l'attribut calculException est à 1
        /// </summary>
        /// <param name="listeMessageErreur"></param>
        /// <param name="requeteIllustration"></param>
        private void ExclureCoverageCalcul(List<ValidationMessage> listeMessageErreur, XDocument requeteIllustration)
        {
            // Only Cotisation messages that are not warnings are kept. ToList materialises the
            // filter before the loop starts editing the document.
            foreach (var validationMessage in listeMessageErreur.Where(p => p.EntityType == IPAEntityType.Cotisation && p.Type != ValidationMessageType.Warning).ToList())
            {
                // Example: a message with EntityId 42 targets the coverage whose id attribute is
                // "Coverage_42".
                var coverageId = "Coverage_" + validationMessage.EntityId;

                // Sets tc="1" on that coverage's ExclusionCalcul extension element. This edits the
                // request XDocument in place, so the caller's document carries the change.
                requeteIllustration.XPathSelectElement
                    ("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id='" + coverageId + "']/OLifEExtension/ExclusionCalcul ").SetAttributeValue("tc", 1);
            }
        }
        #endregion

        #region Creer XML Concept/Trait 

        public async Task<ReponseService<CreerXmlConceptEtTractReponse>> CreerXmlConceptEtTract(CreerXmlConceptEtTractRequete requete)
        {
            // This default with an empty Response is what reaches GenererXmlConceptEtTract when
            // CalculRequis is false, so the concept XML is then built without calculation results.
            var retourAppelCalcul = new ReponseService<RetourAppelCalcul>
            {
                Donnees = new RetourAppelCalcul
                {
                    ReponseCalculs = new IllustrationResponse
                    {
                        Response = string.Empty
                    }
                }
            };

            // Like the comparison path, but reshaped with ModifierXmlRequeteConceptEtTract.
            var illustrationRequest = await ObtenirXml111Request(requete.PoliceId);

            illustrationRequest = _generateurXMLConcept.ModifierXmlRequeteConceptEtTract(illustrationRequest);

            // The calculation runs first without projections, then with them, and the full chain
            // of checks and post-calculation saves runs each time. If the first run reports an
            // error, the second is never attempted.
            if (requete.CalculRequis)
            {
                retourAppelCalcul = await AppelCalcul(illustrationRequest, requete, false);
                if (!retourAppelCalcul.Donnees.RetourWorkflow.EstSucces)
                {
                    // RetourWorkflow already holds the failure with its message list, so it is
                    // returned to the caller as it is.
                    return retourAppelCalcul.Donnees.RetourWorkflow;
                }

                retourAppelCalcul = await AppelCalcul(illustrationRequest, requete, true);
                if (!retourAppelCalcul.Donnees.RetourWorkflow.EstSucces)
                {
                    return retourAppelCalcul.Donnees.RetourWorkflow;
                }
            }

            // Only the second, projection-enabled response is used for the document, because
            // retourAppelCalcul was overwritten by that run.
            var xmlConcept = _generateurXMLConcept.GenererXmlConceptEtTract(illustrationRequest, retourAppelCalcul.Donnees.ReponseCalculs.Response);
            // Stored under the Guid supplied by the caller, which CreerConceptEtTract has already
            // put in its own response.
            SauvegarderXmlConcept(requete.Guid, xmlConcept);

            // The success response carries no messages of its own.
            return new ReponseService<CreerXmlConceptEtTractReponse>
            {
                EstSucces = true,
                Donnees = new CreerXmlConceptEtTractReponse()
            };
        }

        /// <summary>
        /// Runs one calculation and three gates in order: process success, error messages inside
        /// the response XML, then post-calculation validation. Each gate ends the chain on failure,
        /// and the returned RetourWorkflow holds the first failure found.
        /// </summary>
        private async Task<ReponseService<RetourAppelCalcul>> AppelCalcul(XDocument illustrationRequest, CreerXmlConceptEtTractRequete requete, bool calculProjections)
        {
            var retourAppelCalcul = new ReponseService<RetourAppelCalcul>();
            retourAppelCalcul.Donnees = new RetourAppelCalcul();

            // This placeholder is always replaced by the server's response two lines below.
            var reponseCalculs = new IllustrationResponse { Response = string.Empty };

            // The projection flag is stored in the current HTTP request's Items right before the
            // call, so it needs an active request context and must be set before
            // ProcessIllustrationRequest. The second call overwrites the value from the first.
            System.Web.HttpContext.Current.Items["CalculProjection"] = calculProjections;
            reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            retourAppelCalcul.Donnees.ReponseCalculs = reponseCalculs;

            // The response is attached before validation so callers get it even when a gate fails.
            var retourWorkflow = ValiderRetourCalcul(reponseCalculs);

            retourAppelCalcul.Donnees.RetourWorkflow = retourWorkflow;             
            if (!retourAppelCalcul.Donnees.RetourWorkflow.EstSucces)
            {
                return retourAppelCalcul;
            }

            // Second gate: any Error-severity message parsed from the response text fails the run.
            retourAppelCalcul.Donnees.RetourWorkflow = ValiderMessageCalcul(reponseCalculs.Response, requete);
            if (!retourAppelCalcul.Donnees.RetourWorkflow.EstSucces)
            {
                return retourAppelCalcul;
            }

            // Third gate. It also writes the calculation flag and response to the policy, so these
            // writes happen only when both earlier gates pass.
            retourAppelCalcul.Donnees.RetourWorkflow = await EffectuerValidationPostCalcul(reponseCalculs.Response, requete.PoliceId);

            return retourAppelCalcul;
        }

        /// <summary>
        /// Valide s'il y a eu une erreur au retour d'appel du calcul
        /// </summary>
        /// <param name="reponseCalculs"></param>
        /// <returns></returns>
        private ReponseService<CreerXmlConceptEtTractReponse> ValiderRetourCalcul(IllustrationResponse reponseCalculs)
        {
            // Starts from success and is replaced only when the server reports the process failed.
            var retourWorkflow = new ReponseService<CreerXmlConceptEtTractReponse>
            {
                EstSucces = true
            };

            if (!reponseCalculs.IsProcessSuccessful)
            {
                // A failed process yields a single Error message keyed "RetourCalculEnErreur";
                // Donnees stays null on success.
                retourWorkflow = new ReponseService<CreerXmlConceptEtTractReponse>
                {
                    EstSucces = false,
                    Donnees = new CreerXmlConceptEtTractReponse
                    {
                        ListeMessages = new List<ValidationMessage>
                        {
                            new ValidationMessage
                            {
                                Key = "RetourCalculEnErreur",
                                Type = ValidationMessageType.Error
                            }
                        }
                    }
                };
            }

            return retourWorkflow;
        }

        /// <summary>
        /// Valide s'il y a eu des erreurs dans les messages du calcul
        /// </summary>
        /// <param name="reponseCalcul"></param>
        /// <param name="requete"></param>
        /// <returns></returns>
        private ReponseService<CreerXmlConceptEtTractReponse> ValiderMessageCalcul(string reponseCalcul, CreerXmlConceptEtTractRequete requete)
        {
            var retourWorkflow = new ReponseService<CreerXmlConceptEtTractReponse>
            {
                EstSucces = true
            };

            // The messages come back already sorted by key and coverage position.
            var listeMessages = ObtenirListeMessages(reponseCalcul, requete);

            // One Error is enough to fail. The whole list, warnings included, is returned so the
            // caller can show everything at once.
            var messageErreur = listeMessages.FirstOrDefault(m => m.Type == ValidationMessageType.Error);
            if (messageErreur != null)
            {
                retourWorkflow.EstSucces = false;
                retourWorkflow.Donnees = new CreerXmlConceptEtTractReponse
                {
                    ListeMessages = listeMessages
                };
            }

            return retourWorkflow;
        }

        /// <summary>
        /// Persists the calculation results for the policy, then runs post-calculation validation
        /// and fails if any message is an Error.
        /// </summary>
        private async Task<ReponseService<CreerXmlConceptEtTractReponse>> EffectuerValidationPostCalcul(string reponseCalcul, int idPolice)
        {
            var retourWorkflow = new ReponseService<CreerXmlConceptEtTractReponse>
            {
                EstSucces = true
            };

            // The flag update and response save come before validation, so they remain in place
            // even when validation then reports errors.
            await _mediator.RequestAsync(new UpdatePolicyCalcFlagCommand
            {
                PolicyId = idPolice,
                CalcResultsAreUpToDate = true
            });

            await _mediator.RequestAsync(new SaveIllustrationResponseCommand
            {
                PolicyId = idPolice,
                Response = reponseCalcul
            });

            // Post-calculation validation runs only after the response has been saved for the
            // policy.
            var validation = await _mediator.RequestThrowAsync(new ValidatePolicyPostCalcCommand
            {
                PolicyId = idPolice
            });

            // As in ValiderMessageCalcul, any Error fails and the full message list is returned.
            var messageErreur = validation.Data.ValidationMessages.FirstOrDefault(m => m.Type == ValidationMessageType.Error);
            if (messageErreur != null)
            {
                retourWorkflow.EstSucces = false;
                retourWorkflow.Donnees = new CreerXmlConceptEtTractReponse
                {
                    ListeMessages = validation.Data.ValidationMessages
                };
            }

            return retourWorkflow;
        }

        /// <summary>
        /// Methode permettant de sauvegarder le xml concept/trait
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="xml"></param>
        private void SauvegarderXmlConcept(string guid, XDocument xml)
        {
            // A short-lived context per save, so the row is committed immediately by SaveChanges.
            using (var dbContext = _dbContextFactory.Get())
            {
                // The XML is stored as bytes, with Nom holding the token used to find it later.
                var ipaFichierConcept = new IPAFichierConcept
                {
                    Nom = guid,
                    DateAjout = DateTimeIPA.Now,
                    Fichier = PreparerXmlSauvegarde(xml)
                };

                dbContext.IPAFichierConcept.Add(ipaFichierConcept);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Récupérer la liste des messages provenant du résultat de l'appel au calcul
        /// </summary>
        /// <param name="resultatCalcul"></param>
        /// <returns></returns>
        private List<ValidationMessage> ObtenirListeMessages(string resultatCalcul, CreerXmlConceptEtTractRequete requete)
        {
            var listeMessages = new List<ValidationMessage>();

            // A null or empty response yields an empty list without any parsing.
            if (!string.IsNullOrEmpty(resultatCalcul))
            {
                // Only Message elements directly under /Illustration/Messages are read; others in
                // the document are ignored.
                var listeMessagesXml = XDocument.Parse(resultatCalcul).XPathSelectElements("/Illustration/Messages/Message");

                foreach (var messageXml in listeMessagesXml)
                {
                    listeMessages.Add(BatirMessageResponse(messageXml, requete));
                }
            }

            // Sorted by Key, then by coverage position, with the default string comparer:
            // "message.100" sorts before "message.20".
            return listeMessages.OrderBy(x => x.Key).ThenBy(x => x.EntityInfo).ToList();
        }

        /// <summary>
        /// Construire un objet ValidationMessage à partir de la balise xml d'un message
        /// </summary>
        /// <param name="messageXml"></param>
        /// <param name="requete"></param>
        /// <returns></returns>
        private ValidationMessage BatirMessageResponse(XElement messageXml, CreerXmlConceptEtTractRequete requete)
        {
            // Key is "message." followed by NoMessage. Severite "A" gives a Warning, and any other
            // value gives an Error.
            var message = new ValidationMessage
            {
                Key = string.Format("message.{0}", messageXml.XPathSelectElement("NoMessage").Value),
                Type = messageXml.XPathSelectElement("Severite").Value == "A" ? ValidationMessageType.Warning : ValidationMessageType.Error
            };

            // IdProtection is optional; messages without it stay attached to the policy as a
            // whole.
            var IdCoverage = messageXml.XPathSelectElement("IdProtection")?.Value;

            if (!string.IsNullOrEmpty(IdCoverage))
            {
                // The coverage id is the part after the first underscore: "Coverage_42" gives 42.
                message.EntityId = Convert.ToInt32(IdCoverage.Split('_')[1]);
                // A separate insurance context is opened for each message that names a coverage,
                // so a response with many such messages loads the policy many times.
                using (var dbInsuranceContext = _dbInsuranceContextFactory.Get(SchemaName.IPA) as IIPAFendeVanDbContext)
                {
                    // With proxies and lazy loading off, only what Include asks for is loaded, so
                    // the Coverages collection is filled eagerly before the context is disposed.
                    dbInsuranceContext.Configuration.ProxyCreationEnabled = false;
                    dbInsuranceContext.Configuration.LazyLoadingEnabled = false;
                    // First throws InvalidOperationException if no policy matches the request's
                    // PoliceId.
                    var police = dbInsuranceContext.IPAPolicyEx.Include(x => x.Coverages).First(f => f.PolicyId == requete.PoliceId);
                    // EntityInfo is the returned coverage number plus one, with null treated as 0:
                    // a result of 2 gives 3, and null gives 1.
                    message.EntityInfo = (_utilitaireIllustration.ObtenirNoCouverture(police, message.EntityId.Value)
                        .Donnees ?? 0) + 1;
                }
                // Marked as Cotisation, the same entity type ExclureCoverageCalcul filters on.
                message.EntityType = IPAEntityType.Cotisation;
            }

            // Parameters are appended in document order, matching the placeholders of the message
            // key.
            foreach (var parametreXml in messageXml.XPathSelectElements("Parametres/Parametre"))
            {
                message.Parameters.Add(parametreXml.Value);
            }

            return message;
        }

        /// <summary>
        /// Serialises the document to UTF-8 bytes for the Fichier column.
        /// </summary>
        private byte[] PreparerXmlSauvegarde(XDocument xml)
        {
            using (var stringWriter = new MemoryStream())
            {
                var xmlSettings = new XmlWriterSettings();
                xmlSettings.OmitXmlDeclaration = true;
                xmlSettings.Indent = true;
                using (var xmlTextWriter = new XmlTextWriter(stringWriter, System.Text.Encoding.UTF8))
                {
                    // Formatting.None writes the XML without indentation whitespace.
                    xmlTextWriter.Formatting = Formatting.None;
                    xml.Save(xmlTextWriter);
                    // Flushing before ToArray ensures everything buffered in the writer is in the
                    // stream.
                    xmlTextWriter.Flush();
                    stringWriter.Seek(0, SeekOrigin.Begin);
                    return stringWriter.ToArray();
                }
            }
        }
        #endregion

        #region Creer Concept/Trait

        /// <summary>
        /// Methode permettant de créer le fichier concept/trait
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService<CreerConceptEtTractReponse>> CreerConceptEtTract(CreerConceptEtTractRequete requete)
        {
            // Stays false unless concept/tract creation is actually attempted below.
            var estSucces = false;
            // Stays empty when validation blocks creation, so the response then carries no file
            // token.
            var guidFichierExcel = string.Empty;
            IPACoquilleConcept coquille;
            List<ValidationMessage> listeValidationMessage;
            using (var dbContext = _dbContextFactory.Get())
            {
                // Read without change tracking; FirstOrDefault returns null for an unknown shell
                // id, which is handled next.
                coquille = dbContext.IPACoquilleConcept.AsNoTracking().
                    FirstOrDefault(p => p.IdCoquilleConcept == requete.IdCoquilleConcept);
            }

            // Throws ServiceException when the shell is missing, before any validation or
            // calculation.
            ValiderIntrantService(coquille);

            // Returns an empty list when the shell does not require calculations.
            listeValidationMessage = await ValiderIllustration(coquille, requete.IdPolice);


            // All is true on an empty list, so a shell without calculations always proceeds. One
            // Error here skips creation and leaves estSucces false.
            if (listeValidationMessage.All(p => p.Type == ValidationMessageType.Warning))
            {
                guidFichierExcel = _generateurJetonXml.GenererJetonXml();
                // The shell's CalculsRequis flag decides whether CreerXmlConceptEtTract calls the
                // calculation server.
                var conceptEtTractRetour = await CreerXmlConceptEtTract(new CreerXmlConceptEtTractRequete
                {
                    CalculRequis = coquille.CalculsRequis,
                    Guid = guidFichierExcel,
                    PoliceId = requete.IdPolice
                });

                estSucces = conceptEtTractRetour.EstSucces;
                // The creation's messages replace the earlier validation list, which at this point
                // held only warnings.
                listeValidationMessage = conceptEtTractRetour.Donnees.ListeMessages;
            }

            // Whenever any non-warning message remains, one general error is appended after the
            // others. Example: two errors become three messages.
            if (listeValidationMessage.Any(p => p.Type != ValidationMessageType.Warning))
            {
                listeValidationMessage.Add(new ValidationMessage
                {
                    Key = "message.IPA0152",
                    Type = ValidationMessageType.Error
                });
            }

            return new ReponseService<CreerConceptEtTractReponse>
            {
                EstSucces = estSucces,
                Donnees = new CreerConceptEtTractReponse
                {
                    Guid = guidFichierExcel,
                    ListeMessages = listeValidationMessage
                }
            };
        }

        /// <summary>
        /// Pre-calculation policy validation, run only when the shell requires calculations.
        /// </summary>
        private async Task<List<ValidationMessage>> ValiderIllustration(IPACoquilleConcept coquille, int idPolice)
        {
            var validationMessages = new List<ValidationMessage>();
            if (!coquille.CalculsRequis)
            {
                return validationMessages;
            }

            var validation = await _mediator.RequestThrowAsync(new IPAValidatePolicyCommand { PolicyId = idPolice });
            validationMessages = validation.Data.ValidationMessages;

            return validationMessages;
        }

        /// <summary>
        /// Throws ServiceException when the shell was not found.
        /// </summary>
        private void ValiderIntrantService(IPACoquilleConcept coquille)
        {
            if (coquille == null)
            {
                throw new ServiceException(Resources.journal_0048);
            }
        }

        #endregion

        #region Creer Illustration Temporaire

        /// <summary>
        /// Méthode permettant de créer une illustration temporaire
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService<CreerIllustrationTemporaireReponse>> CreerIllustrationTemporaire(CreerIllustrationTemporaireRequete requete)
        {
            // The products come from the grouping, filtered by platform and protection type.
            var listeProduit = ObtenirProduits(requete);

            if (!listeProduit.EstSucces)
            {
                // The failure is passed through the response's copy constructor.
                return new ReponseService<CreerIllustrationTemporaireReponse>(listeProduit);
            }

            var listeProduits = listeProduit.Donnees;

            // The new policy's PolicyId and PortfolioId are used for every later step.
            var police = await _serviceConcept.CreerIllustrationTemporaire(requete);
            var policeId = police.PolicyId;

            // Copies the requested insured clients into the new policy. The result is not
            // inspected.
            _serviceClient.CopierClients(new CopierClientsRequete()
            {
                AssureIds = requete.AssureIds,
                PolicyIdDestination = policeId
            });

            // The holder is assigned at the portfolio level.
            await _serviceConcept.AssignerPreneur(police.PortfolioId);

            // Coverages are built one product at a time in grouping order. A non-null result means
            // a failure, which returns at once and leaves the policy and any coverages already
            // built in place.
            foreach (var produitRegroupementProduit in listeProduits.ProduitsRegroupementProduits)
            {
                var protection = await ConstruireProtection(policeId, produitRegroupementProduit.CodeProduit, produitRegroupementProduit.Famille, requete.Montant,
                                                            requete.TypeProtection, requete.AssureIds);

                if (protection != null)
                {
                    return protection;
                }
            }

            // Initialisation runs only after every product's coverage has been built without
            // error.
            await _serviceIllustration.InitialiserPolice(requete.Plateforme, policeId);

            return new ReponseService<CreerIllustrationTemporaireReponse>
            {
                EstSucces = true,
                Donnees = new CreerIllustrationTemporaireReponse
                {
                    IllustrationId = police.PolicyId,
                    PortfolioId = police.PortfolioId
                }
            };
        }

        private ReponseService<ObtenirProduitsRegroupementProduitsReponse> ObtenirProduits(CreerIllustrationTemporaireRequete requete)
        {
            return _serviceRegroupementProduit.ObtenirProduitsRegroupementProduits(requete.Plateforme, requete.RegroupementId, requete.TypeProtection);
        }

        /// <summary>
        /// Returns null on success and a failure response otherwise, which is why the caller tests
        /// for non-null.
        /// </summary>
        private async Task<ReponseService<CreerIllustrationTemporaireReponse>> ConstruireProtection(int policeId, CoverageProductCode codeProduit, string famille,
                                                                                                    decimal montant, CoverageLivesType typeProtection, IEnumerable<int> assureIds)
        {

            // Create, then update, then add insureds; each step needs the id produced by creating
            // the coverage.
            var coverage = await CreerProtection(policeId, codeProduit, famille);

            if (!coverage.EstSucces)
            {
                return new ReponseService<CreerIllustrationTemporaireReponse>(coverage);
            }

            var protectionId = coverage.Donnees.CoverageId;

            var protection = await ModifierProtection(policeId, protectionId, montant, typeProtection);

            if (!protection.EstSucces)
            {
                return new ReponseService<CreerIllustrationTemporaireReponse>(protection);
            }

            var assures = await AjouterAssureSupplementaires(policeId, protectionId, assureIds);

            if (assures != null)
            {
                return new ReponseService<CreerIllustrationTemporaireReponse>(assures);
            }

            return null;
        }

        /// <summary>
        /// ConnectionId "-1" with notifications off. ProductCode is the enum's numeric value as
        /// text, so a code whose value is 12 becomes "12".
        /// </summary>
        private async Task<ReponseService<IPACoverageEx>> CreerProtection(int policeId, CoverageProductCode codeProduit, string famille)
        {
            // famille must be numeric text: int.Parse throws FormatException otherwise. It is then
            // cast to the aliased PolicyProductType.
            var requeteAjouterProtection = new CreerProtetionRequete
            {
                ConnectionId = "-1",
                DoitEffectuerNotification = false,
                PoliceId = policeId,
                ProductCode = ((int)codeProduit).ToString(),
                Famille = (PolicyProductType)int.Parse(famille)
            };

            return await _serviceProtection.CreerProtection(requeteAjouterProtection);
        }

        private async Task<ReponseService> ModifierProtection(int policeId, int protectionId, decimal montant, CoverageLivesType typeProtection)
        {
            // ModelFieldNames tells the update command which fields to apply. SolvedAmount is
            // always included; CoverageLivesType is added only for non-Single types, so a Joint
            // request sends both names.
            var modelFieldNames = new List<string>();
            var protection = new Protection.Interface.BusinessEntity.Protection
                {
                    Montant = montant,
                };
            modelFieldNames.Add("SolvedAmount");

            // For Single, the lives type is neither set nor listed, so the coverage keeps the type
            // it was created with.
            if (typeProtection != CoverageLivesType.Single)
            {
                protection.TypeProtection = typeProtection;
                modelFieldNames.Add("CoverageLivesType");
            }

            var requeteProtection = new ModifierProtectionRequete
            {
                DoitEffectuerNotifications = false,
                PoliceId = policeId,
                ProtectionId = protectionId,
                Protection = protection,
                Command = new UpdateCoverageCommand
                {
                    ModelFieldNames = modelFieldNames
                }
            };

            return await _serviceProtection.ModifierProtection(requeteProtection);
        }

        private async Task<ReponseService> AjouterAssureSupplementaires(int policeId, int protectionId, IEnumerable<int> assureIds)
        {
            // The first two insured ids are skipped here. With three ids only one AjouterAssure
            // call is made, and with two or fewer there are none and null is returned.
            var assureRestants = assureIds.Skip(2);

            foreach (var assureId in assureRestants)
            {
                var requete = new AjouterAssureRequete
                {
                    PoliceId = policeId,
                    ProtectionId = protectionId,
                    DoitEffectuerNotifications = false,
                };

                // Stops at the first failure; insureds already added are kept.
                var reponse = await _serviceProtection.AjouterAssure(requete);
                if (!reponse.EstSucces)
                {
                    return reponse;
                }
            }

            return null;
        }

        #endregion

        #endregion

        #region Methodes Constructeur
        /// <summary>
        /// All dependencies are injected and stored as they are; none is checked for null here.
        /// </summary>
        public Concept(Interface.BusinessComponent.IConcept serviceConcept, IProtection serviceProtection, IClient serviceClient, IIllustration serviceIllustration, IMediator mediator,
                                   IDataProviderHelper dataProviderHelper, IIllustrationServer serviceCalculs, IConceptDbContextFactory dbContextFactory,
                                   IFendeVanDbContextFactory dbInsuranceContextFactory, IGenerateurXMLConcept generateurXMLConcept, IResourceTool resourceTool
                                   , IGenerateurJetonXml generateurJetonXml, IRegroupementProduit serviceRegroupementProduit
                                   , IUtilitaireIllustration utilitaireIllustration)
        {
            _serviceConcept = serviceConcept;
            _serviceProtection = serviceProtection;
            _serviceClient = serviceClient;
            _serviceIllustration = serviceIllustration;
            _mediator = mediator;
            _dataProviderHelper = dataProviderHelper;
            _serviceCalculs = serviceCalculs;
            _dbContextFactory = dbContextFactory;
            _dbInsuranceContextFactory = dbInsuranceContextFactory;
            _generateurXMLConcept = generateurXMLConcept;
            _resourceTool = resourceTool;
            _generateurJetonXml = generateurJetonXml;
            _serviceRegroupementProduit = serviceRegroupementProduit;
            _utilitaireIllustration = utilitaireIllustration;
        }
        #endregion

        #region Methodes publiques Service

        #region Obtenir Concept Et Trait
        /// <summary>
        /// Methode permettant d'obtenir le caracteristique d'un concept etTrait
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<IObtenirConceptEtTractReponse> ObtenirConceptEtTract(IObtenirConceptEtTractRequete requete)
        {
            // This and the four public methods after it pass the request straight to the business
            // component and return its response unchanged.
            return _serviceConcept.ObtenirConceptEtTract(requete);
        }

        #endregion

        #region Telecharger Fichier Concept Et Trait

        /// <summary>
        /// Methode permettant de télécharger le fichier concept et trait
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<CreerFichierConceptEtTractReponse> TelechargerFichierConceptEtTract(CreerFichierConceptEtTractRequete requete)
        {
            return _serviceConcept.TelechargerFichierConceptEtTract(requete);
        }
        #endregion

        #region Telecharger Fichier XML Concept Et Trait

        /// <summary>
        /// Méthode permettant de télécharger le fichier XML concept/trait
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<TelechargerFichierXmlConceptEtTractReponse> TelechargerXmlFichierConcept(TelechargerFichierXmlConceptRequete requete)
        {
            return _serviceConcept.TelechargerXmlFichierConceptEtTract(requete);
        }
        #endregion

        #region Telecharger Fichier Comparaison XML

        /// <summary>
        /// Méthode permettant de télécharger le fichier de comparaison XML
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<TelechargerFichierComparaisonReponse> TelechargerFichierComparaison(TelechargerFichierComparaisonRequete requete)
        {
            return _serviceConcept.TelechargerFichierComparaison(requete);
        }

        #endregion

        #region Fichier Comparaison Existe

        /// <summary>
        /// Méthode permettant de vérifier si le fichier de comparaison existe
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<bool> FichierComparaisonExiste(FichierComparaisonExisteRequete requete)
        {
            return _serviceConcept.FichierComparaisonExiste(requete);
        }

        #endregion

        #endregion

        #region Méthode Privée

        /// <summary>
        /// Sends CreateIllustrationRequestCommand through the throwing mediator call and returns
        /// the request XDocument from the result; both XML paths start from it.
        /// </summary>
        private async Task<XDocument> ObtenirXml111Request(int policeId)
        {
            var request = await _mediator.RequestThrowAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policeId
            });

            return request.Data.RequestDocument;
        }

        #endregion
    }
}
