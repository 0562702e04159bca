/*
 * Serves concept and comparison shell files from the concept database and makes two
 * illustration-related updates in the insurance database. Each method opens its own context from
 * the matching factory inside a using block, so no context is shared between calls. Read-only
 * queries use AsNoTracking. The methods that change data load or attach their entities on the same
 * context they save through. Download file names are built the same way for concept and comparison
 * shells: shell name, underscore, five-digit port, mode letter, guid, then extension.
 */
using System;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using System.Linq;
using VALVIVIO.IPA.Service.Concept.BusinessEntity.Reponse;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Concept.BusinessEntity;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Concept.DatabaseContext;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using System.IO;
using System.Text;
using VALVIVIO.IPA.Service.Utilitaire.Properties;

namespace VALVIVIO.IPA.Service.Concept.BusinessComponent {
    public class Concept : IConcept {
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration _serviceIllustration;
        private readonly FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory _dbInsuranceContextFactory;
        private readonly IConceptDbContextFactory _dbConceptContextFactory;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IIllustration _assembleurIllustration;
        private readonly VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient _serviceClient;
        private readonly ICurrentInformationService _currentInformationService;

        /// <summary>
        /// Lists the non-deleted concept shells whose CodeLangue equals the requested language and
        /// maps each to a FichierConceptTract, with the shell's market as Categorie. A null or
        /// empty Langue throws ServiceException before the database is touched.
        /// </summary>
        public ReponseService<IObtenirConceptEtTractReponse> ObtenirConceptEtTract(IObtenirConceptEtTractRequete requete) {
            bool success = true;
            if (String.IsNullOrEmpty(requete.Langue)) {
                throw new ServiceException(Resources.journal_0070);
            }

            var listeFichierConceptEtTract = new List<Interface.BusinessEntity.IFichierConceptTract>();
            try {
                using (var contexteBd = _dbConceptContextFactory.Get()) {
                    // ToList materializes the rows before the loop, so the query has finished
                    // before any item is built.
                    foreach (var coquilleConcept in contexteBd.IPACoquilleConcept.AsNoTracking().Where(p => p.CodeLangue.Equals(requete.Langue) && p.EstSupprime == false).ToList()) {
                        listeFichierConceptEtTract.Add(new FichierConceptTract {
                            NomFichier = coquilleConcept.NomSansExtension,
                            Description = coquilleConcept.Description,
                            Categorie = coquilleConcept.Marche,
                            IdCoquilleConcept = coquilleConcept.IdCoquilleConcept
                        });
                    }
                }
            }
            catch {
                // Any exception is swallowed here. The caller gets EstSucces false and whatever
                // list was built, which is empty if the query itself failed.
                success = false;
            }

            return new ReponseService<IObtenirConceptEtTractReponse> {
                EstSucces = success,
                Donnees = new ObtenirConceptEtTractReponse {
                    ListeFichierConceptEtTract = listeFichierConceptEtTract
                }
            };
        }

        /// <summary>
        /// Picks the non-deleted comparison shell for the language with the latest DateDerniereMAJ.
        /// Its file name is made distinct by port, mode and the caller's guid.
        /// </summary>
        public ReponseService<TelechargerFichierComparaisonReponse> TelechargerFichierComparaison(TelechargerFichierComparaisonRequete requete) {
            using (var contexteBd = _dbConceptContextFactory.Get()) {
                var coquille = contexteBd.IPACoquilleComparaison.AsNoTracking().Where(p => p.CodeLangue.Equals(requete.Langue) && p.EstSupprime == false).OrderByDescending(p => p.DateDerniereMAJ).FirstOrDefault();

                // L when the request is in local mode, W otherwise.
                string modeIOS = requete.EstModeLocal ? "L" : "W";
                // D5 left-pads with zeros, so port 443 gives 00443. A null port adds nothing.
                string portIOS = requete.Port != null ? requete.Port.Value.ToString("D5") : string.Empty;

                // Example: NomSansExtension Comparaison, port 443, local mode, guid abc and
                // extension .xlsx give Comparaison_00443Labc.xlsx. No separator is inserted
                // between port, mode, guid and extension.
                return new ReponseService<TelechargerFichierComparaisonReponse> {
                    EstSucces = true,
                    Donnees = new TelechargerFichierComparaisonReponse {
                        Fichier = coquille.Fichier,
                        NomFichier = string.Format("{0}_{1}{2}{3}{4}", coquille.NomSansExtension, portIOS, modeIOS, requete.GuidFichier, coquille.Extension)
                    }
                };
            }
        }

        /// <summary>
        /// Applies the same language and not-deleted filter as TelechargerFichierComparaison, so
        /// true means that method has a row to pick for this language.
        /// </summary>
        public ReponseService<bool> FichierComparaisonExiste(FichierComparaisonExisteRequete requete) {
            using (var contexteBd = _dbConceptContextFactory.Get()) {
                var count = contexteBd.IPACoquilleComparaison.AsNoTracking().Where(p => p.CodeLangue.Equals(requete.Langue) && p.EstSupprime == false).Count();
                return new ReponseService<bool> {
                    EstSucces = true,
                    Donnees = count > 0
                };
            }
        }

        /// <summary>
        /// Finds the generated concept file whose Nom equals the request guid and decodes its bytes
        /// as UTF-8 text. It then deletes the row, so a second call with the same guid no longer
        /// finds it.
        /// </summary>
        public ReponseService<TelechargerFichierXmlConceptEtTractReponse> TelechargerXmlFichierConceptEtTract(TelechargerFichierXmlConceptRequete requete) {
            using (var contexteBd = _dbConceptContextFactory.Get()) {
                var fichierConcept = contexteBd.IPAFichierConcept.FirstOrDefault(p => p.Nom == requete.GuidFichier);
                string contenuXml;
                using (var memoryStream = new MemoryStream(fichierConcept.Fichier)) {
                    using (var reader = new StreamReader(memoryStream, Encoding.UTF8)) {
                        contenuXml = reader.ReadToEnd();
                    }
                }

                // The row is removed only after its content is copied into a string. SaveChanges
                // commits the delete before the response is built.
                contexteBd.IPAFichierConcept.Remove(fichierConcept);
                contexteBd.SaveChanges();

                return new ReponseService<TelechargerFichierXmlConceptEtTractReponse> {
                    EstSucces = true,
                    Donnees = new TelechargerFichierXmlConceptEtTractReponse {
                        ContenuXml = contenuXml
                    }
                };
            }
        }

        /// <summary>
        /// Reads the existing policy's payment mode, then asks the illustration workflow to create
        /// a new policy from an assembled request. On success it copies that payment mode onto the
        /// result and flags it EstCotationSpeciale. A failed workflow response returns null and
        /// nothing is saved.
        /// </summary>
        public async Task<IPAPolicyEx> CreerIllustrationTemporaire(CreerIllustrationTemporaireRequete requete) {
            // The factory result is cast to IIPAFendeVanDbContext to reach the IPA entity sets. An
            // object of any other type makes the cast throw.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbInsuranceContextFactory.Get(default(SchemaName))) {
                // When no policy has IdPolice, FirstOrDefault yields the default value of
                // PaymentMode, and that value is what gets copied onto the new policy.
                var paymentModeCourant = contexteBD.Policies
                    .AsNoTracking()
                    .Where(x => x.PolicyId == requete.IdPolice)
                    .Select(x => x.PaymentMode)
                    .FirstOrDefault();

                var reponse = await _serviceIllustration.CreerIllustration(_assembleurIllustration.AssemblerCreerPoliceRequete(requete.Plateforme, null, null, null, null, "Illustration temporaire", true, 1));
                if (!reponse.EstSucces) {
                    return null;
                }

                var police = reponse.Donnees;
                // Attaches the entity returned by the workflow to this context, so the assignments
                // below are detected as changes when SaveChangesAsync runs.
                contexteBD.IPAPolicyEx.Attach(police);
                police.PaymentMode = paymentModeCourant;
                police.EstCotationSpeciale = true;

                await contexteBD.SaveChangesAsync();

                return police;
            }
        }

        /// <summary>
        /// If no participant of the portfolio has IPA_EstPreneur set, flags the one with the lowest
        /// ParticipantId and saves. If one is already flagged, nothing is written. A portfolio with
        /// no participants makes First throw InvalidOperationException.
        /// </summary>
        public async Task AssignerPreneur(int portfolioId) {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbInsuranceContextFactory.Get(default(SchemaName))) {
                // Loaded with tracking so that setting the flag on one of these entities is picked
                // up by SaveChangesAsync.
                var participants = await contexteBD.IPAParticipantEx
                    .Where(x => x.PortfolioId == portfolioId)
                    .ToArrayAsync();

                if (!participants.Any(x => x.IPA_EstPreneur)) {
                    participants
                        .OrderBy(x => x.ParticipantId)
                        .First()
                        .IPA_EstPreneur = true;

                    await contexteBD.SaveChangesAsync();
                }
            }
        }

        public Concept(ICurrentInformationService currentInformationService, IConceptDbContextFactory dbConceptContextFactory, FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory dbInsuranceContextFactory,
            VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient serviceClient, VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IIllustration assembleurIllustration, VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration serviceIllustration) {
            _currentInformationService = currentInformationService;
            _serviceClient = serviceClient;
            _assembleurIllustration = assembleurIllustration;
            _serviceIllustration = serviceIllustration;
            _dbConceptContextFactory = dbConceptContextFactory;
            _dbInsuranceContextFactory = dbInsuranceContextFactory;
        }

        /// <summary>
        /// Fetches the concept shell by IdCoquilleConcept, as listed by ObtenirConceptEtTract,
        /// without checking EstSupprime. Its name is built like the comparison file's, using
        /// requete.Guid.
        /// </summary>
        public ReponseService<CreerFichierConceptEtTractReponse> TelechargerFichierConceptEtTract(CreerFichierConceptEtTractRequete requete) {
            using (var contexteBd = _dbConceptContextFactory.Get()) {
                var coquilleConcept = contexteBd.IPACoquilleConcept.AsNoTracking().FirstOrDefault(p => p.IdCoquilleConcept == requete.IdCoquilleConcept);

                string modeIOS = requete.EstModeLocal ? "L" : "W";
                string portIOS = requete.Port != null ? requete.Port.Value.ToString("D5") : string.Empty;

                return new ReponseService<CreerFichierConceptEtTractReponse> {
                    EstSucces = true,
                    Donnees = new CreerFichierConceptEtTractReponse {
                        Fichier = coquilleConcept.Fichier,
                        NomFichier = string.Format("{0}_{1}{2}{3}{4}", coquilleConcept.NomSansExtension, portIOS, modeIOS, requete.Guid, coquilleConcept.Extension)
                    }
                };
            }
        }
    }
}
