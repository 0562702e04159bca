/*
 * Serves a policy's custom projection columns. It reads a platform's column catalog from the
 * database and fetches calculated column values from an illustration data provider. It then
 * expands scenario columns and filters columns by display-rule flags before an assembler turns
 * them into response items. It also stores a policy's chosen columns, after checking the
 * per-platform limit and that the "Duree" column comes first, and deletes saved columns that the
 * current calculation no longer offers. Each public method opens and disposes its own context from
 * the factory, and failed checks throw ServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Assembleur;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Properties;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.BusinessComponent
{
    /// <summary>
    /// Composant Affaire permettant de gérer les projections personnalisées
    /// </summary>
    public class Projection
        : IProjection
    {
        /// <summary>
        /// Source of database contexts: each method asks it for one with the default schema name,
        /// casts it to the context interface and disposes it with a using block.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Turns saved projection rows and catalog columns into response items; every read path
        /// builds its output through it.
        /// </summary>
        private readonly IAssembleurProjectionPersonnalisee _assembleurProjectionPersonnalisee;
        /// <summary>
        /// Used only to resolve a policy's platform code, always with the caller's open context.
        /// </summary>
        private readonly IIllustration _serviceIllustration;
        /// <summary>
        /// Returns, for a policy product, the data provider that holds the calculated projection
        /// values read in ObtenirColonnesCalcul.
        /// </summary>
        private readonly FendeVan.Core.Engines.Illustration.Responses.DataProviders.IDataProviderFactory _dataProviderFactory;
        /// <summary>
        /// Maps a policy's product code to a product, which the data provider factory needs.
        /// </summary>
        private readonly IProduitPolice _servicePolicyProduct;
        /// <summary>
        /// Initializes a new instance of the <see cref="Projection"/> class.
        /// </summary>
        public Projection(IFendeVanDbContextFactory dbContextFactory,
                          IAssembleurProjectionPersonnalisee assembleurProjectionPersonnalisee,
                          IIllustration serviceIllustration,
                          FendeVan.Core.Engines.Illustration.Responses.DataProviders.IDataProviderFactory dataProviderFactory,
                          IProduitPolice servicePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            _assembleurProjectionPersonnalisee = assembleurProjectionPersonnalisee;
            _serviceIllustration = serviceIllustration;
            _dataProviderFactory = dataProviderFactory;
            _servicePolicyProduct = servicePolicyProduct;
        }

        /// <summary>
        /// Obtenir les dernières colonnes de projection utilisées pour la police (point 4.9 de la spécification VALVIVIO-0004_10)
        /// </summary>
        /// <param name="requete">ObtenirColonnesDonneesProjectionRequete</param>
        /// <returns>ObtenirColonnesDonneesProjectionReponse</returns>
        public async Task<ReponseService<ObtenirColonnesDonneesProjectionReponse>> ObtenirColonnesDonneesProjection(ObtenirColonnesDonneesProjectionRequete requete)
        {
            var reponse = new ObtenirColonnesDonneesProjectionReponse();
            // Validation runs before any database work, so a bad scenario/platform pair throws
            // ServiceException without opening a context.
            ValiderValeurScenario(requete.Scenario, requete.Plateforme);

            // This context serves the catalog and participation reads; ObtenirColonnesCalcul below
            // opens a second context of its own.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                //Obtenir les colonnes calcul
                var colonnesCalcul = await ObtenirColonnesCalcul(new ObtenirColonnesCalculRequete { PoliceId = requete.PoliceId });

                //Obtenir la liste des colonnes de la plateforme
                var colonnesPourPlateformeBD = await contexteBD.IPAColonneProjection.AsNoTracking().Where(w => w.CodePlateforme == requete.Plateforme).ToListAsync();

                // First throws InvalidOperationException when no policy extension row has this
                // PoliceId; the participation is only read by the display-rule checks.
                var participation = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.IPAParticipation).First(f => f.PolicyId == requete.PoliceId).IPAParticipation;

                // For platform code 1037400003 this list is filled by ObtenirColonnesPourViePAR
                // with scenario-expanded copies; for other codes it is replaced by the catalog
                // list itself.
                var colonnesPourPlateformeAvecScenario = new List<IPAColonneProjection>();
                //Ajouter colonnes avec scenario si plateforme PAR
                if(requete.Plateforme.ToString() == "1037400003")
                {
                    // The helper appends into the list it is given, which is why the empty list is
                    // created before the call.
                    await ObtenirColonnesPourViePAR(requete, contexteBD, colonnesPourPlateformeBD, colonnesPourPlateformeAvecScenario);
                }
                else 
                {
                    colonnesPourPlateformeAvecScenario = colonnesPourPlateformeBD;
                }

                // No ordering is applied, so columns are handled in the order the catalog query
                // returned them; each is either matched to calculated values or treated as absent.
                foreach (var colonne in colonnesPourPlateformeAvecScenario)
                {
                    // Matching is by exact name. A scenario column matches only under its renamed
                    // form: a catalog name with "iScenario" becomes a name with "2" in that place
                    // for scenario 2.
                    if (colonnesCalcul.Donnees.ColonnesValeurs.Any(a => a.NomColonne == colonne.Nom))
                    {
                        // Calculated values exist for this column, so visibility depends on its
                        // display-rule flags and on the policy's participation.
                        GererColonnesRetourneesDuCalcul(requete, reponse, colonnesCalcul, colonne, participation);
                    }
                    else
                    {
                        // No calculated values: the column survives only when rules are off or its
                        // rule is 0.
                        GererColonnesAbsentesDuCalcul(requete, reponse, colonne);
                    }
                }

                // Success is always reported; invalid input or missing rows surface as thrown
                // exceptions instead.
                return new ReponseService<ObtenirColonnesDonneesProjectionReponse>
                {
                    EstSucces = true,
                    Donnees = reponse
                };
            }
        }
        
        /// <summary>
        /// Obtenir les colonnes calcul de la police
        /// </summary>
        /// <param name="requete">ObtenirColonnesCalculRequete</param>
        /// <returns>ObtenirColonnesCalculReponse</returns>
        public virtual async Task<ReponseService<ObtenirColonnesCalculReponse>> 
            ObtenirColonnesCalcul(ObtenirColonnesCalculRequete requete)
        {
            // Collects, for one policy, every calculated column name with its raw values.
            var reponse = new ObtenirColonnesCalculReponse();

            string plateforme;
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                // Reads the policy's product code; First throws when the policy is missing. The
                // context is closed before the product service is called.
                plateforme = contexteBD.IPAPolicyEx.First(f => f.PolicyId == requete.PoliceId).PolicyProductCode;
            }
            // Donnees is used directly; the product picks which data provider serves the values.
            PolicyProduct policyProduct = _servicePolicyProduct.ObtenirProduitPourCodePateforme(plateforme).Donnees;
            IDataProvider dataProvider = _dataProviderFactory.GetDataProvider(policyProduct);

            // The "ProjectionsGlobales" item holds the list of calculated column names; each name
            // is then requested again from the same provider to get that column's values.
            var valeurs = ObtenirValeurDataProvider(requete.PoliceId, dataProvider, "ProjectionsGlobales");
            // When the provider has no such item, ColonnesValeurs stays empty, so
            // ObtenirColonnesDonneesProjection treats every catalog column as absent.
            if (valeurs != null)
            {
                // The cast requires the item's Value to be a List<string>; any other type throws
                // InvalidCastException.
                foreach (string colonne in (List<string>)valeurs.Value)
                {
                    // Valeurs keeps the provider's untyped value;
                    // ValiderSiValeurPresenteDansCalculDifferenteZero later casts it to
                    // List<decimal>.
                    reponse.ColonnesValeurs.Add(new ColonneValeur
                    {
                        NomColonne = colonne,
                        Valeurs = ObtenirValeurDataProvider(requete.PoliceId, dataProvider, colonne).Value
                    });
                }
            }

            return new ReponseService<ObtenirColonnesCalculReponse>
            {
                EstSucces = true,
                Donnees = reponse
            };
        }

        /// <summary>
        /// Fixes the index at 0 and the entity type at its default, so callers pass only the policy
        /// id and the item name.
        /// </summary>
        private static FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItem ObtenirValeurDataProvider(int policeId, IDataProvider dataProvider, string param)
        {
            return dataProvider.GetValue(policeId, param, 0, default(EntityType));
        }

        /// <summary>
        /// Valider si les colonnes de projections personnalisées sont enregistrées ou non
        /// </summary>
        /// <param name="idPolice">Id de la police demander pour vérifier si les colonnes de projections sont enregistrées ou non</param>
        /// <returns>ReponseService de type boolean</returns>
        public ReponseService<bool> ColonnesPersonnaliseesExistent(int idPolice)
        {
            // The Any query returns true as soon as one saved projection row exists for the
            // policy.
            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                return new ReponseService<bool>
                   {
                       EstSucces = true,
                       Donnees = dbContext.IPAProjectionPerso.Any(x => x.PoliceId == idPolice)
                   };
            }
        }

        /// <summary>
        /// Assurer la récupération des colonnes de projection
        /// </summary>
        /// <param name="requete">ObtenirColonnesProjectionRequete</param>
        /// <returns>Colonnes de projections sauvegardées</returns>
        public async Task<ReponseService<ObtenirColonnesProjectionReponse>> ObtenirColonnesProjection(ObtenirColonnesProjectionRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                var reponse = new ObtenirColonnesProjectionReponse();

                // Include loads each saved row's catalog column for the assembler; no ordering is
                // applied, so rows come back in database order.
                var ipaProjectionsPerso = contexteBD.IPAProjectionPerso.Include(i => i.IPA_ColonneProjection).Where(w => w.PoliceId == requete.PoliceId);
                foreach (var projection in ipaProjectionsPerso)
                {
                    reponse.ColonnesProjection.Add(_assembleurProjectionPersonnalisee.AssemblerProjectionPersonnalisee(projection));
                }

                // With nothing saved, the response falls back to the platform's "Duree" column
                // alone, or stays empty if the catalog lacks it.
                if (!reponse.ColonnesProjection.Any())
                {
                    await AjouterColonneDuree(requete, contexteBD, reponse);
                }

                return new ReponseService<ObtenirColonnesProjectionReponse>
                {
                    EstSucces = true,
                    Donnees = reponse
                };
            }
        }

        /// <summary>
        /// Assurer l'enregitrement des colonnes de projection
        /// </summary>
        /// <param name="requete">EnregistrerColonnesProjectionRequete</param>
        /// <returns>Colonnes de projections enregistrées</returns>
        public async Task<ReponseService<EnregistrerColonnesProjectionReponse>> EnregistrerColonnesProjection(EnregistrerColonnesProjectionRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                // The platform code drives both the column limit and the lookup of the "Duree"
                // column id.
                int plateforme = await _serviceIllustration.ObtenirPlateforme(requete.PoliceId, contexteBD);

                //Valider la limite de colonnes par plateforme
                int nbColonneMax = ValiderNombreColonnes(requete, plateforme);

                //Valider Duree en premier
                await ValiderDureeEstEnPremier(requete, contexteBD, plateforme, nbColonneMax);

                //Supprimer projections plateforme
                await SupprimerProjectionsPerso(requete, contexteBD);

                //Ajouter nouvelles projections
                foreach (ColonneSauvegardee colonne in requete.ColonnesSauvegardees)
                {
                    // Ids and Ordre values are stored exactly as the client sent them; only the
                    // count and the first column were checked.
                    contexteBD.IPAProjectionPerso.Add(new IPAProjectionPerso
                    {
                        IdColonneProjection = colonne.Id,
                        PoliceId = requete.PoliceId,
                        Ordre = colonne.Ordre
                    });
                }

                // All inserts go to the database in this single save.
                await contexteBD.SaveChangesAsync();
            }

            // Only success is reported; the response carries no data.
            return new ReponseService<EnregistrerColonnesProjectionReponse>
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// Supprimer les colonnes des projections sauvegardées obsolètes
        /// </summary>
        /// <param name="requete">SupprimerColonnesProjectionsObsoletesRequete</param>
        /// <returns>Aucun retour</returns>
        public async Task<ReponseService<SupprimerColonnesProjectionsObsoletesReponse>> 
            SupprimerColonnesProjectionsObsoletes(SupprimerColonnesProjectionsObsoletesRequete requete)
        {
            // This context serves the platform lookup and the deletes; the two chained read
            // methods open contexts of their own.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(default(SchemaName)))
            {
                // Récupérer les colonnes sélectionnées
                var colonnesProjectionsSelectionnees = await ObtenirColonnesProjection(new ObtenirColonnesProjectionRequete
                {
                    PoliceId = requete.PoliceId
                });

                // ObtenirColonnesProjection returns the Duree fallback when nothing is saved, so
                // this branch also runs for policies without saved rows whenever Duree exists; its
                // deletes then match nothing. Scenario 1 is requested for code 1037400003, which
                // ValiderValeurScenario requires, and no scenario for other codes. Display rules
                // are applied, so hidden columns count as unavailable and get deleted.
                if (colonnesProjectionsSelectionnees.EstSucces
                    && colonnesProjectionsSelectionnees.Donnees.ColonnesProjection.Any())
                {
                    // Récupérer la plateforme
                    int plateforme = await _serviceIllustration.ObtenirPlateforme(requete.PoliceId, contexteBD);

                    // Récuperer les projections disponibles
                    var colonnesProjectionsDisponibles = await ObtenirColonnesDonneesProjection(
                        new ObtenirColonnesDonneesProjectionRequete
                        {
                            PoliceId = requete.PoliceId,
                            Plateforme = plateforme,
                            Scenario = plateforme.ToString() == "1037400003" ? 1 : (int?)null,
                            DoitAppliquerReglesAffichages = true
                        });

                    // Supprimer colonnes non issues du calcul courant
                    await SupprimerColonnesNonValide(contexteBD, requete.PoliceId, colonnesProjectionsSelectionnees, colonnesProjectionsDisponibles);

                    // The bulk deletes have already executed; this save commits only what the
                    // context itself tracks.
                    await contexteBD.SaveChangesAsync();
                }
            }

            return new ReponseService<SupprimerColonnesProjectionsObsoletesReponse>
            {
                EstSucces = true,
            };
        }

        /// <summary>
        /// Retourne la limite des colonnes pour une plateforme
        /// </summary>
        /// <param name="plateforme"></param>
        /// <returns>Le nombre maximum de colonnes permises</returns>
        public int ObtenirLimiteColonnesPourPlateforme(int plateforme)
        {
            // The limit is chosen by the decimal text of the code: 9 for 1037400001 and
            // 1037400002, 8 for 1037400003, and 0 for anything else.
            switch (plateforme.ToString())
            {
                case "1037400001":
                case "1037400002":
                    return 9;
                case "1037400003":
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps a column's Format code to a .NET numeric format string; unknown codes give an empty
        /// string.
        /// </summary>
        public string ObtenirFormat(int colonneFormat)
        {
            switch (colonneFormat)
            {
                // "N0" is a number with group separators and no decimals, "C" is currency with the
                // culture's default decimals, and "C0" is currency without decimals.
                case 1:
                    return "N0";
                case 2:
                    return "C";
                case 3:
                    return "C0";
                case 4:
                    // The escaped percent is a literal, so the value is not multiplied: 5 shows as
                    // "5%" in English and "5 %" in other languages.
                    return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? "0\\%" : "0 \\%";
                case 5:
                    // Here % multiplies by 100 and the second section puts negatives in
                    // parentheses: 0.05 gives "5.00%" and -0.05 gives "(5.00%)" in English.
                    return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? "0.00%;(0.00%)" : "0.00 %;(0.00 %)";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Columns without AvecScenario are copied once. Columns with it are copied with
        /// "iScenario" in Nom replaced by a scenario number: the requested one when a single
        /// scenario is needed, otherwise one copy for each of 1 to n. With n = 4, one such column
        /// yields four copies numbered 1 to 4.
        /// </summary>
        private static async System.Threading.Tasks.Task ObtenirColonnesPourViePAR(ObtenirColonnesDonneesProjectionRequete requete, IIPAFendeVanDbContext contexteBD, List<IPAColonneProjection> colonnesPourPlateforme, List<IPAColonneProjection> colonnesRetourPourPlateforme)
        {
            var nombreScenario = await ObtenirNombreScenarioRequis(requete, contexteBD);

            if (nombreScenario == 1)
            {
                foreach (var colonne in colonnesPourPlateforme)
                {
                    if (colonne.AvecScenario)
                    {
                        // ValiderValeurScenario already required a value between 0 and 4 for this
                        // platform, so Value is present here.
                        AjouterColonneRetour(requete.Scenario.Value, colonnesRetourPourPlateforme, colonne);
                    }
                    else
                    {
                        colonnesRetourPourPlateforme.Add(colonne);
                    }
                }
            }
            else
            {
                foreach (var colonne in colonnesPourPlateforme)
                {
                    if (colonne.AvecScenario)
                    {
                        // Copies are added in scenario order right after one another, before the
                        // next catalog column.
                        for (int numeroScenario = 1; numeroScenario <= nombreScenario; numeroScenario++)
                        {
                            AjouterColonneRetour(numeroScenario, colonnesRetourPourPlateforme, colonne);
                        }
                    }
                    else
                    {
                        colonnesRetourPourPlateforme.Add(colonne);
                    }
                }
            }
        }

        /// <summary>
        /// When display rules apply, a column with a null rule is dropped. With
        /// DoitRetournerDonnees the assembler gets 0 as the values, otherwise null.
        /// </summary>
        private void GererColonnesAbsentesDuCalcul(ObtenirColonnesDonneesProjectionRequete requete, ObtenirColonnesDonneesProjectionReponse reponse, IPAColonneProjection colonne)
        {
            if (!requete.DoitAppliquerReglesAffichages || (colonne.RegleAffichage.HasValue && colonne.RegleAffichage.Value == 0))
            {
                if (requete.DoitRetournerDonnees)
                {
                    reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(0, colonne, requete.DoitRetournerDonnees));
                }
                else
                {
                    reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(null, colonne, requete.DoitRetournerDonnees));
                }
            }
        }

        /// <summary>
        /// With rules on and a null rule nothing is added; rule 0 adds the column directly. Each
        /// flag that is set is tested in turn: a failed test returns at once, skipping later flags,
        /// and each passed test adds an item built from the matched calculated values.
        /// </summary>
        private void GererColonnesRetourneesDuCalcul(ObtenirColonnesDonneesProjectionRequete requete, ObtenirColonnesDonneesProjectionReponse reponse, ReponseService<ObtenirColonnesCalculReponse> colonnesCalcul, IPAColonneProjection colonne, IPAParticipation participation)
        {
            if (requete.DoitAppliquerReglesAffichages)
            {

            if (colonne.RegleAffichage.HasValue)
            {
                // RegleAffichage is read as RegleColonne bit flags, so one rule can combine
                // several conditions.
                var regleColonne = (RegleColonne)colonne.RegleAffichage.Value;
                if (colonne.RegleAffichage == 0)
                {
                    reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                }

                if (regleColonne.HasFlag(RegleColonne.VisibleSiPresenteDansCalcul))
                {
                    // The name already matched, so this only tests that the calculated values are
                    // not null.
                    if (ValiderColonnePresenteDansCalcul(colonnesCalcul, colonne))
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else
                    {
                        return;
                    }
                }
                if (regleColonne.HasFlag(RegleColonne.VisibleSiPresenteDansCalculEtValeurDifferenteZero))
                {
                    // Needs the values to be a List<decimal>: [0, 0, 12.5] passes and [0, 0]
                    // fails.
                    if (ValiderSiValeurPresenteDansCalculDifferenteZero(colonnesCalcul, colonne))
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else
                    {
                        return;
                    }
                }

                if (regleColonne.HasFlag(RegleColonne.VisibleSiRemiseEnArgentOUReductionPrime)) 
                {
                    // Passes for the annual premium reduction and cash refund options.
                    if (ValideSiRemiseEnArgentOUReductionPrime(participation))
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else
                    {

                        return;
                    }
                }
                if (regleColonne.HasFlag(RegleColonne.VisibleSiReductionPrimeOUPaimentAbrege))
                {
                    // Passes for the annual premium reduction option or any abbreviated payment
                    // code other than none.
                    if (ValideSiReductionPrimeOUPaimentAbrege(participation))
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else
                    {

                        return;
                    }
                }

                if (regleColonne.HasFlag(RegleColonne.VisibleSiSupplementAssurance))
                {
                    // Reads the participation loaded in ObtenirColonnesDonneesProjection; this
                    // flag passes only for the insurance supplement option.
                    if(participation.CodeOptionParticipation == CodeOptionParticipation.SupplementAssurance) 
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else 
                    {
                        return;
                    }
                }

                if (regleColonne.HasFlag(RegleColonne.VisibleSiDepot))
                {
                   // Passes only when the participation option is the deposit one.
                   if (participation.CodeOptionParticipation == CodeOptionParticipation.ParticipationDepot)
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    } 
                    else 
                    {
                        return;
                    }
                }

                if (regleColonne.HasFlag(RegleColonne.VisibleSiSupplementAssuranceOUBonificationAssuranceLiberee))
                {
                    // Passes for the insurance supplement and paid-up insurance bonus options.
                    if (ValideSiSupplementAssuranceOUBonificationAssuranceLiberee(participation))
                    {
                        reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));
                    }
                    else
                    {
                        return;
                    }
                }

            }
            }
            else
            {
                // With display rules off, every column that has calculated values is added with
                // them.
                reponse.ColonnesProjectionPersonnalisees.Add(_assembleurProjectionPersonnalisee.AssemblerColonneProjectionPersonnalisee(colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs, colonne, requete.DoitRetournerDonnees));

            }

            
        }

        /// <summary>
        /// Option check used by the supplement-or-paid-up-bonus flag.
        /// </summary>
        private bool ValideSiSupplementAssuranceOUBonificationAssuranceLiberee(IPAParticipation participation)
        {
           return participation.CodeOptionParticipation == CodeOptionParticipation.SupplementAssurance
                 || participation.CodeOptionParticipation == CodeOptionParticipation.BonificationAssuranceLiberee;
        }

        /// <summary>
        /// Passes for an annual premium reduction or any abbreviated payment code other than
        /// AucunPaiement.
        /// </summary>
        private bool ValideSiReductionPrimeOUPaimentAbrege(IPAParticipation participation)
        {
            return participation.CodeOptionParticipation == CodeOptionParticipation.ReductionAnnuellePrime
                     || participation.CodePaiementAbrege != CodePaiementAbrege.AucunPaiement;
        }

        /// <summary>
        /// Option check used by the cash-refund-or-premium-reduction flag.
        /// </summary>
        private bool ValideSiRemiseEnArgentOUReductionPrime(IPAParticipation participation)
        {
            return participation.CodeOptionParticipation == CodeOptionParticipation.ReductionAnnuellePrime
                     || participation.CodeOptionParticipation == CodeOptionParticipation.RemiseEnArgent;
        }

        /// <summary>
        /// First would throw if the name were absent, but callers reach this only after a name
        /// match.
        /// </summary>
        private static bool ValiderColonnePresenteDansCalcul(ReponseService<ObtenirColonnesCalculReponse> colonnesCalcul, IPAColonneProjection colonne)
        {
            return colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs != null;
        }

        private static bool ValiderSiValeurPresenteDansCalculDifferenteZero(ReponseService<ObtenirColonnesCalculReponse> colonnesCalcul, IPAColonneProjection colonne)
        {
            // The cast throws InvalidCastException if the provider gave values of another type.
            return ((List<decimal>)colonnesCalcul.Donnees.ColonnesValeurs.First(a => a.NomColonne == colonne.Nom).Valeurs).Any(a => a != 0);
        }

        /// <summary>
        /// Scenario 0 asks for every scenario: 2 when there is no abbreviated payment, 4 when its
        /// code is above zero. Any other requested scenario gives 1. Example: Scenario 0 with
        /// AucunPaiement gives 2.
        /// </summary>
        private static async System.Threading.Tasks.Task<int> ObtenirNombreScenarioRequis(ObtenirColonnesDonneesProjectionRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // First throws when the policy is missing; only the participation's abbreviated
            // payment code is read.
            var codePaiementAbrege = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.IPAParticipation).Where(w => w.PolicyId == requete.PoliceId).Select(s => s.IPAParticipation.CodePaiementAbrege).First();

            var nombreScenario = 1;
            if (requete.Scenario == 0 && codePaiementAbrege == CodePaiementAbrege.AucunPaiement)
            {
                nombreScenario = 2;
            }
            else if (requete.Scenario == 0 && (int)codePaiementAbrege > 0)
            {
                nombreScenario = 4;
            }

            return nombreScenario;
        }

        /// <summary>
        /// Working on a copy keeps the catalog object's "iScenario" token, so the same column can
        /// be renamed again for each later scenario.
        /// </summary>
        private static void AjouterColonneRetour(int scenario, List<IPAColonneProjection> colonnesRetourPourPlateforme, IPAColonneProjection colonne)
        {
            var colonneRetour = new IPAColonneProjection
            {
                AvecScenario = colonne.AvecScenario,
                CodePlateforme = colonne.CodePlateforme,
                Format = colonne.Format,
                IdColonneProjection = colonne.IdColonneProjection,
                Nom = colonne.Nom,
                Ordre = colonne.Ordre,
                RegleAffichage = colonne.RegleAffichage,
                RegleNote = colonne.RegleNote
            };

            // The replacement is case-sensitive; a name without the token stays unchanged.
            colonneRetour.Nom = colonneRetour.Nom.Replace("iScenario", scenario.ToString());

            colonnesRetourPourPlateforme.Add(colonneRetour);
        }

        /// <summary>
        /// Each selected column whose id is missing from the available columns is deleted for this
        /// policy, with one bulk delete per missing id.
        /// </summary>
        private static async System.Threading.Tasks.Task SupprimerColonnesNonValide(IIPAFendeVanDbContext contexteBD, int policeId, ReponseService<ObtenirColonnesProjectionReponse> colonnesProjectionsSelectionnees, ReponseService<ObtenirColonnesDonneesProjectionReponse> colonnesProjectionsDisponibles)
        {
            foreach (var colonneSelectionnee in colonnesProjectionsSelectionnees.Donnees.ColonnesProjection)
            {
                // All is true on an empty list, so every selected column is deleted when no column
                // is available.
                if (colonnesProjectionsDisponibles.Donnees.ColonnesProjectionPersonnalisees.All(a => a.Id != colonneSelectionnee.Id))
                {
                    // The bulk delete filters by column id and policy, and runs immediately
                    // rather than at SaveChangesAsync.
                    await contexteBD.IPAProjectionPerso
                                         .Where(ct => ct.IdColonneProjection == colonneSelectionnee.Id && ct.PoliceId == policeId)
                                         .DeleteAsync();
                }
            }
        }

        /// <summary>
        /// Clears every saved row of the policy. The Any check is a separate query that runs before
        /// the delete.
        /// </summary>
        private static async System.Threading.Tasks.Task SupprimerProjectionsPerso(EnregistrerColonnesProjectionRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            var projectionsPersoASupprimer = contexteBD.IPAProjectionPerso.Where(ct => ct.PoliceId == requete.PoliceId);
            if (projectionsPersoASupprimer.Any())
            {
                await projectionsPersoASupprimer.DeleteAsync();
            }
        }

        /// <summary>
        /// FirstAsync throws when the platform has no "Duree" column. ElementAt(0) throws
        /// ArgumentOutOfRangeException on an empty selection, which the count check lets through.
        /// </summary>
        private static async System.Threading.Tasks.Task ValiderDureeEstEnPremier(EnregistrerColonnesProjectionRequete requete, IIPAFendeVanDbContext contexteBD, int plateforme, int nbColonneMax)
        {
            var idDuree = await contexteBD.IPAColonneProjection.AsNoTracking().Where(w => w.Nom == "Duree" && w.CodePlateforme == plateforme).Select(s => s.IdColonneProjection).FirstAsync();
            if (requete.ColonnesSauvegardees.ElementAt(0).Id != idDuree)
            {
                // The message is filled with the column limit, not with the Duree id.
                throw new ServiceException(string.Format(Resources.journal_0108, nbColonneMax));
            }
        }

        /// <summary>
        /// Returns the limit so the Duree check can put it in its message.
        /// </summary>
        private int ValiderNombreColonnes(EnregistrerColonnesProjectionRequete requete, int plateforme)
        {                       
            var nbColonneMax = ObtenirLimiteColonnesPourPlateforme(plateforme);
            if (requete.ColonnesSauvegardees.Count > nbColonneMax)
            {
                throw new ServiceException(string.Format(Resources.journal_0107, nbColonneMax));
            }

            return nbColonneMax;
        }

        /// <summary>
        /// Codes 1037400001 and 1037400002 need no scenario, and code 1037400003 needs one from 0
        /// to 4. Other codes accept any value, so 1037400003 with scenario 5 throws but code 7 with
        /// scenario 5 passes.
        /// </summary>
        private void ValiderValeurScenario(int? scenario, int plateforme)
        {
            bool scenarioValide = true;
            switch (plateforme.ToString())
            {
                case "1037400001":
                case "1037400002":
                    scenarioValide = !scenario.HasValue;
                    break;
                case "1037400003":
                    scenarioValide = scenario.HasValue && scenario >= 0
                        && scenario <= 4;
                    break;
            }

            if (!scenarioValide)
            {
                // The message's argument is always the literal text "plateforme".
                throw new ServiceException(string.Format(Resources.journal_IPA0014, "plateforme"));
            }
        }

        /// <summary>
        /// Uses FirstOrDefault, so a platform without "Duree" leaves the response empty instead of
        /// throwing as ValiderDureeEstEnPremier does.
        /// </summary>
        private async Task AjouterColonneDuree(ObtenirColonnesProjectionRequete requete, IIPAFendeVanDbContext contexteBD, ObtenirColonnesProjectionReponse reponse)
        {
            int plateforme = await _serviceIllustration.ObtenirPlateforme(requete.PoliceId, contexteBD);
            var colonneDuree = contexteBD.IPAColonneProjection.FirstOrDefault(w => w.Nom == "Duree" && w.CodePlateforme == plateforme);
            if (colonneDuree != null)
            {
                reponse.ColonnesProjection.Add(_assembleurProjectionPersonnalisee.AssemblerProjectionPersonnalisee(colonneDuree));
            }
        }
    }
}
