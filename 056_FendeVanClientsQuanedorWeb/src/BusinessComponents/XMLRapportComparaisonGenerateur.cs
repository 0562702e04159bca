/*
 * Builds the XML data for a side-by-side comparison report of several insurance illustrations,
 * with one summary node per illustration under a shared root held in an XMLComparerIllustration.
 * Generer writes the shared header texts once, then hands each illustration to
 * AjouterNoeudVueSommaire, which adds messages and, for illustrations that refreshed without the
 * invalid return code, premium, CPP split, detail and maximum-annuity blocks. Every builder
 * follows the same pattern: append a child element, fetch it back as the last or only element of
 * that name, then fill it. Labels come from the injected resource tool or the Labels resources,
 * amounts are formatted with a culture read once at construction, and the portfolio name is read
 * from the database.
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PeriodicitePrime = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PeriodicitePrime;
using MessageSeverity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageSeverity;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class XMLRapportComparaisonGenerateur
    {
        private const string RESSOURCE_GENDER = "sexe.{0}.abrg";
        private const string RESSOURCE_TYPE_COUV = "type.protection.{0}";
        // Le code produit de la couverture GAE
        private const string CODE_PRODUIT_GAE = "1037419008";
        private static readonly string[] CODES_PRODUIT_SOLO_PROPRIO = new string[]
        {
            "1037443010",
            "1037443065"
        };

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IResourceTool _resourceTool;
        /// <summary>
        /// Culture captured once when the generator is built; every currency string below uses it
        /// except the rebate amount in AjouterNoeudsMessage, which is formatted with the thread's
        /// current culture.
        /// </summary>
        private readonly IFormatProvider _formatProvider = LocalizationHelper.GetCurrentCulture();

        /// <summary>
        /// Holds the XML tree being built; all blocks are added to its VuesSommaire element, and
        /// callers read the finished tree through the property below after Generer returns.
        /// </summary>
        private XMLComparerIllustration _xmlComparerIllustration;

        public XMLComparerIllustration xmlComparerIllustration
        {
            get { return _xmlComparerIllustration; }
        }


        /// <summary>
        /// Creates a fresh, empty comparison document per instance, so one generator builds one
        /// report.
        /// </summary>
        public XMLRapportComparaisonGenerateur(IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool)
        {
            _xmlComparerIllustration = new XMLComparerIllustration();
            _dbContextFactory = dbContextFactory;
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// Run Generer once per instance: a second call would add a second culture attribute to the
        /// same element, which LINQ to XML rejects with an exception. Illustrations are emitted in
        /// the order the sequence yields them.
        /// </summary>
        public void Generer(System.Collections.Generic.IEnumerable<IllustrationComparaison> listeIllustrations, string langue)
        {
            var xmlVueSommaire = _xmlComparerIllustration.VuesSommaire;
            xmlVueSommaire.Add(new XAttribute("culture", langue));

            // The header and footer texts are written once, before any VueSommaire node, so they
            // sit at the top of the shared root.
            AjouterEnteteNoteBasPage(xmlVueSommaire);

            foreach (var xIllustration in listeIllustrations)
            {
                AjouterNoeudVueSommaire(xmlVueSommaire, xIllustration);
            }
        }

        /// <summary>
        /// Adds six fixed text elements from resource keys; none depends on an illustration.
        /// </summary>
        public void AjouterEnteteNoteBasPage(XElement vuesSommaire)
        {
            vuesSommaire.Add(new XElement("TitreEntete", _resourceTool.GetString("rapport.comparaison.titreentete")));
            vuesSommaire.Add(new XElement("SuiteTitre", _resourceTool.GetString("rapport.comparaison.suite")));
            vuesSommaire.Add(new XElement("Note", _resourceTool.GetString("rapport.comparaison.note")));
            vuesSommaire.Add(new XElement("TextePage", _resourceTool.GetString("rapport.comparaison.page")));
            vuesSommaire.Add(new XElement("TexteDeTotalPages", _resourceTool.GetString("rapport.comparaison.de")));
            vuesSommaire.Add(new XElement("VersionApplication", _resourceTool.GetString("application.version")));
        }

        public void AjouterNoeudVueSommaire(XElement vuesSommaire, IllustrationComparaison illustration)
        {
            // The node is added first and then looked up by IdIllustration, so the PolicyID values
            // in the list must be distinct: with a duplicate, the lookup returns the earlier node
            // and the second illustration's content is written into it.
            vuesSommaire.Add(new XElement("VueSommaire", new XAttribute("IdIllustration", illustration.PolicyID), new XAttribute("plateforme", illustration.Sommaire.PolicyProductCode)));

            var vueSommaire = vuesSommaire.Elements("VueSommaire").FirstOrDefault(x => int.Parse(x.Attribute("IdIllustration").Value) == illustration.PolicyID);

            // Nom de portefeuille de l'illustration
            vueSommaire.Add(new XElement("NomIllustration", ObtenirNomIllustration(illustration.PolicyID)));

            // En-tête
            vueSommaire.Add(new XElement("Titre", _resourceTool.GetString("sommaire.titre")));
            // The reference label and number are written only when the network check passes; a
            // null reference number becomes empty element text.
            if (Autorisation.AppartientAuReseaux(new[] { "9" }))
            {
                vueSommaire.Add(new XElement("LibelleNoReference", _resourceTool.GetString("sommaire.no_reference")));
                vueSommaire.Add(new XElement("NoReference", illustration.Sommaire.NoReferenceAppariement ?? string.Empty));
            }

            #region Ajouter messages
            AjouterBlocMessages(vueSommaire, illustration);
            #endregion Ajouter messages

            // An illustration with return code 1 gets only its name, title and invalid message;
            // all premium and detail blocks are skipped, matching the branch in
            // AjouterBlocMessages.
            if (illustration.CodeRetourActualiser != 1)
            {
                // One platform code gets the universal-life premium block; every other code gets
                // the traditional block.
                switch (illustration.Sommaire.PolicyProductCode)
                {
                    case "1037400002":
                        AjouterBlocInfoPrimeVU(vueSommaire, illustration);
                        break;
                    default:
                        AjouterBlocInfoPrimeTrad(vueSommaire, illustration);
                        break;
                }

                AjouterBlocRepartitionCPP(vueSommaire, illustration);

                AjouterBlocDetail(vueSommaire, illustration);

                AjouterBlocRenteMaximum(illustration, vueSommaire);
            }
        }

        /// <summary>
        /// Writes the label and amount only when the summary asks for it; the label key is built
        /// from FamilleInvalidite, for example family 3 gives "sommaire.rentemax.3", and the amount
        /// is rounded to whole currency units by "C0".
        /// </summary>
        private void AjouterBlocRenteMaximum(IllustrationComparaison illustration, XElement vueSommaire)
        {
            if (illustration.Sommaire.AfficherRenteMaximum)
            {
                vueSommaire.Add(new XElement("MontantRenteMax",
                    new XElement("Libelle", Labels.ResourceManager.GetString(string.Format("sommaire.rentemax.{0}", illustration.Sommaire.FamilleInvalidite))),
                    new XElement("Montant", illustration.Sommaire.MontantRenteMaximum.ToString("C0", _formatProvider))
                    ));
            }
        }

        /// <summary>
        /// BlocMessages is always created, even when no message follows, so the report can rely on
        /// its presence.
        /// </summary>
        public void AjouterBlocMessages(XElement vueSommaire, IllustrationComparaison illustration)
        {
            vueSommaire.Add(new XElement("BlocMessages"));
            var xBlocMessages = vueSommaire.Element("BlocMessages");

            if (illustration.CodeRetourActualiser == 1)
            {
                // On affiche un msg d'erreur lorsque l'illustration est invalide
                xBlocMessages.Add(new XElement("Message", new XAttribute("type", "invalide")));
                // The block was just created, so Element("Message") finds the single message added
                // above.
                xBlocMessages.Element("Message").Add(new XElement("Contenu", _resourceTool.GetString("message.IPA0107")));
            }
            else
            {
                if (illustration.Sommaire.MessagesSpeciaux != null && illustration.Sommaire.MessagesSpeciaux.Any())
                {
                    foreach (var messageFormate in illustration.Sommaire.MessagesSpeciaux)
                    {
                        // Each special message uses its Key as the resource key and its first
                        // limit as the {0} argument; Limits must hold at least one value or the
                        // indexer throws.
                        AjouterNoeudMessage(xBlocMessages, "paiement_abrege", string.Format(_resourceTool.GetString(messageFormate.Key), messageFormate.Limits[0]));
                    }
                }

                // Skipped entirely when there are no validation messages and no modal rebate, so
                // no empty call is made.
                if (illustration.Sommaire.ValidationMessages.Any() || illustration.Sommaire.IndicateurRMC)
                {
                    AjouterNoeudsMessage(
                        xBlocMessages,
                        illustration.Sommaire.ValidationMessages,
                        illustration.Sommaire.IndicateurRMC,
                        illustration.Sommaire.RabaisModalTotal,
                        illustration.Sommaire.PeriodicitePrime,
                        illustration.Sommaire.PolicyProductCode
                        );
                }
            }
        }

        /// <summary>
        /// Adds at most two messages: an optional rebate message, then at most one validation
        /// message whose type is "erreur" if any error exists, otherwise "info" if any warning
        /// exists.
        /// </summary>
        public void AjouterNoeudsMessage(XElement blocMessages, System.Collections.Generic.List<CaseSummaryMessageViewModel> validationMessages, bool indicateurRMC, decimal valeurRabais, PeriodicitePrime periodicite, string plateforme)
        {
            if (indicateurRMC)
            {
                var message = string.Empty;
                // Four resource keys are chosen from two tests: monthly versus any other
                // periodicity, and one platform code versus all others.
                if (periodicite == PeriodicitePrime.Mensuelle)
                {
                    message = (plateforme == "1037400005") ? "message.IPA0263" : "message.IPA0084";
                }
                else
                {
                    message = (plateforme == "1037400005") ? "message.IPA0264" : "message.IPA0201";
                }
                // Bold tags are removed from the resource text before the rebate, formatted as
                // currency, fills {0}; for example a rebate of 12.5 fills the placeholder with the
                // current culture's currency string for 12.50.
                string messageRabaisModaux = String.Format(_resourceTool.GetString(message).Replace("<b>", "").Replace("</b>", ""), string.Format("{0:C}", valeurRabais));
                AjouterNoeudMessage(blocMessages, "rabais", messageRabaisModaux);
            }


            // Errors take precedence over warnings; both cases show the same resource text and
            // differ only by the type attribute.
            if (validationMessages.Any(x => x.Severity == MessageSeverity.Error))
            {
                AjouterNoeudMessage(blocMessages, "erreur", _resourceTool.GetString("message.IPA0108"));
            }
            else if (validationMessages.Any(x => x.Severity == MessageSeverity.Warning))
            {
                AjouterNoeudMessage(blocMessages, "info", _resourceTool.GetString("message.IPA0108"));
            }
        }

        /// <summary>
        /// Appends a Message with the given type and then fetches the last Message, which is the
        /// one just added because Add appends at the end.
        /// </summary>
        public void AjouterNoeudMessage(XElement blocMessages, string type, String message)
        {
            blocMessages.Add(new XElement("Message", new XAttribute("type", type)));
            var xMessage = blocMessages.Elements("Message").LastOrDefault();
            xMessage.Add(new XElement("Contenu", message));
        }

        /// <summary>
        /// Writes the traditional premium labels and both annual and modal totals; ModePaiement
        /// stores the periodicity as its integer value in the tc attribute.
        /// </summary>
        public void AjouterBlocInfoPrimeTrad(XElement vueSommaire, IllustrationComparaison illustration)
        {
            var modeDePaiement = illustration.Sommaire.PeriodicitePrime;

            vueSommaire.Add(new XElement("BlocInfoPrime"));
            var xBlocInfoPrime = vueSommaire.Element("BlocInfoPrime");

            xBlocInfoPrime.Add(new XElement("LibellePrime", _resourceTool.GetString("sommaire.prime")));
            xBlocInfoPrime.Add(new XElement("LibelleUniteFrequence", _resourceTool.GetString(modeDePaiement == PeriodicitePrime.Annuelle ? "sommaire.unite_an" : "sommaire.unite_mois")));
            xBlocInfoPrime.Add(new XElement("LibelleFrequence", _resourceTool.GetString(modeDePaiement == PeriodicitePrime.Annuelle ? "sommaire.periodicite_prime_mois" : "sommaire.periodicite_prime_an")));
            xBlocInfoPrime.Add(new XElement("ModePaiement", new XAttribute("tc", (int)modeDePaiement)));
            xBlocInfoPrime.Add(new XElement("PrimeAnnuelleTotaleVS", illustration.Sommaire.VueTrad.PrimeAnnuelle.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("PrimeModaleTotaleVS", illustration.Sommaire.VueTrad.PrimeModale.ToString("C", _formatProvider)));

        }

        /// <summary>
        /// Writes the universal-life premium breakdown as label and amount pairs, all formatted
        /// with two-decimal currency.
        /// </summary>
        public void AjouterBlocInfoPrimeVU(XElement vueSommaire, IllustrationComparaison illustration)
        {
            // Obtenir le mode de paiement
            var modeDePaiement = illustration.Sommaire.PeriodicitePrime;

            vueSommaire.Add(new XElement("BlocInfoPrime"));
            var xBlocInfoPrime = vueSommaire.Element("BlocInfoPrime");
            xBlocInfoPrime.Add(new XElement("LibelleVersementDeBase", _resourceTool.GetString("sommaire.versement_base")));
            xBlocInfoPrime.Add(new XElement("MontantVersementDeBase", illustration.Sommaire.VueVieUniverselle.VersementBase.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("Periodicite", _resourceTool.GetString(modeDePaiement == PeriodicitePrime.Annuelle ? "sommaire.unite_an" : "sommaire.unite_mois")));
            // The lump-sum payment rows appear only for a non-zero amount, so the report has no
            // zero line for it.
            if (illustration.Sommaire.VueVieUniverselle.VersementForfaitaire != 0)
            {
                xBlocInfoPrime.Add(new XElement("LibelleVersementForfaitaire", _resourceTool.GetString("sommaire.versement_forfaitaire")));
                xBlocInfoPrime.Add(new XElement("MontantVersementForfaitaire", illustration.Sommaire.VueVieUniverselle.VersementForfaitaire.ToString("C", _formatProvider)));
            }
            xBlocInfoPrime.Add(new XElement("LibelleCoutAssuranceTotal", _resourceTool.GetString("sommaire.cout_assurance")));
            xBlocInfoPrime.Add(new XElement("MontantCoutAssuranceTotal", illustration.Sommaire.VueVieUniverselle.CoutAssuranceTotale.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("LibelleTaxe", _resourceTool.GetString("sommaire.taxe")));
            xBlocInfoPrime.Add(new XElement("MontantTaxe", illustration.Sommaire.VueVieUniverselle.Taxe.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("LibelleEpargne", _resourceTool.GetString("sommaire.epargne")));
            xBlocInfoPrime.Add(new XElement("MontantEpargne", illustration.Sommaire.VueVieUniverselle.Epargne.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("LibelleMinimum1ereAnnee", _resourceTool.GetString("sommaire.min_1ere_annee")));
            xBlocInfoPrime.Add(new XElement("MontantMinimum1ereAnnee", illustration.Sommaire.VueVieUniverselle.MinimumPremiereAnnee.ToString("C", _formatProvider)));
            xBlocInfoPrime.Add(new XElement("LibelleMaximum1ereAnnee", _resourceTool.GetString("sommaire.max_1ere_annee")));
            xBlocInfoPrime.Add(new XElement("MontantMaximum1ereAnnee", illustration.Sommaire.VueVieUniverselle.MaximumPremiereAnnee.ToString("C", _formatProvider)));
        }

        /// <summary>
        /// Ajoute le bloc correspondant au détail de la vue sommaire
        /// </summary>
        /// <param name="vueSommaire">Node à ajouter le bloc détail</param>
        /// <param name="illustration">Illustrationu dont on doit obtenir les informations</param>
        public void AjouterBlocDetail(XElement vueSommaire, IllustrationComparaison illustration)
        {
            // The periodicity read here selects the premium column title and is passed down to
            // each bloc for its total.
            var modeDePaiement = illustration.Sommaire.PeriodicitePrime;
            // Ajouter la balise détail
            vueSommaire.Add(new XElement("BlocDetail"));

            var xBlocDetail = vueSommaire.Element("BlocDetail");

            // Two platform codes use the details column title; all others use the amount title.
            if (illustration.Sommaire.PolicyProductCode == "1037400004"
                || illustration.Sommaire.PolicyProductCode == "1037400005")
            {
                xBlocDetail.Add(new XElement("LibelleMontant", _resourceTool.GetString("sommaire.tableau_titre_details")));
            }
            else
            {
                xBlocDetail.Add(new XElement("LibelleMontant", _resourceTool.GetString("sommaire.tableau_titre_montant")));
            }

            // One platform code titles the column as a cost rather than a premium, per year or per
            // month.
            if (illustration.Sommaire.PolicyProductCode != "1037400002")
            {
                xBlocDetail.Add(new XElement("LibellePrimeAnMois", _resourceTool.GetString(modeDePaiement == PeriodicitePrime.Annuelle ? "sommaire.tableau_titre_prime_an" : "sommaire.tableau_titre_prime_mois")));
            }
            else
            {
                xBlocDetail.Add(new XElement("LibellePrimeAnMois", _resourceTool.GetString(modeDePaiement == PeriodicitePrime.Annuelle ? "sommaire.tableau_titre_cout_an" : "sommaire.tableau_titre_cout_mois")));
            }

            // Bloc ids are 1-based: the first summary bloc gets id 1, the third gets id 3.
            for (int compteur = 0; compteur < illustration.Sommaire.Blocs.Count; compteur++)
            {
                AjouterBloc(illustration.Sommaire.Blocs[compteur], xBlocDetail, compteur + 1, modeDePaiement, illustration.Sommaire);
            }
        }
        /// <summary>
        /// Builds one Bloc: insureds, then coverages, then participations, in that order within the
        /// element.
        /// </summary>
        public void AjouterBloc(SommaireBlocViewModel sommaireBlocViewModel, XElement blocDetail, int id, PeriodicitePrime modeDePaiement, SommaireViewModel sommaire)
        {
            blocDetail.Add(new XElement("Bloc", new XAttribute("id", id)));

            var xBloc = blocDetail.Elements("Bloc").LastOrDefault();

            switch (sommaire.PolicyProductCode)
            {
                case "1037400005":
                    // On this platform the family situation must have a value, because .Value on
                    // an empty nullable throws.
                    AjouterBlocAssuresSoinsSante(sommaireBlocViewModel, xBloc, modeDePaiement, sommaire.SituationFamiliale.Value);
                    break;
                default:
                    AjouterBlocAssures(sommaireBlocViewModel, xBloc, modeDePaiement);
                    break;

            }
            AjouterBlocCouvertures(sommaireBlocViewModel, xBloc, sommaire.PolicyProductCode);

            // Participations are written only when the list is non-null and non-empty, so no empty
            // Participations element appears.
            if (sommaireBlocViewModel.Participation != null && sommaireBlocViewModel.Participation.Count > 0)
            {
                AjouterBlocParticipations(sommaireBlocViewModel, xBloc);
            }
        }

        /// <summary>
        /// Reads insureds from the first protection only; the bloc must hold at least one
        /// protection with at least one insured, or the FirstOrDefault results are null and
        /// dereferencing them throws.
        /// </summary>
        public void AjouterBlocAssures(SommaireBlocViewModel sommaireBlocViewModel, XElement xBloc, PeriodicitePrime modeDePaiement)
        {
            // Ajouter la balise Assures
            xBloc.Add(new XElement("Assures"));
            var xAssures = xBloc.Element("Assures");

            var assure = sommaireBlocViewModel.Protections.FirstOrDefault().Assures.FirstOrDefault();

            // A single-life bloc lists only the first insured; a joint bloc lists every insured of
            // the first protection.
            if (!sommaireBlocViewModel.EstConjointe)
            {
                AjouterBlocAssure(xAssures, assure);
            }
            else
            {
                for (int compteur = 0; compteur < sommaireBlocViewModel.Protections.FirstOrDefault().Assures.Count(); compteur++)
                {
                    AjouterBlocAssure(xAssures, sommaireBlocViewModel.Protections.FirstOrDefault().Assures[compteur]);
                }
            }

            if (!sommaireBlocViewModel.EstConjointe)
            {
                // The sex resource key is built from the enum's integer value, for example value 1
                // gives "sexe.1.abrg"; age and status come straight from the insured.
                xBloc.Add(new XElement("Sexe", _resourceTool.GetString(string.Format(RESSOURCE_GENDER, (int)assure.Sexe))));
                xBloc.Add(new XElement("AgeEmission", assure.Age));
                xBloc.Add(new XElement("Taux", assure.Statut));
            }
            else
            {
                // For a joint bloc the sex, age and rate rows appear only when an equivalent age
                // was supplied; otherwise the bloc has none of the three.
                if (!string.IsNullOrEmpty(sommaireBlocViewModel.AgeEquivalent))
                {
                    xBloc.Add(new XElement("Sexe", sommaireBlocViewModel.SexeEquivalent));
                    xBloc.Add(new XElement("AgeEmission", sommaireBlocViewModel.AgeEquivalent));
                    xBloc.Add(new XElement("Taux", sommaireBlocViewModel.StatutFumeurEquivalent));
                }
            }
            // Shows the annual bloc premium for annual payment and the modal premium for any other
            // periodicity.
            xBloc.Add(new XElement("PrimeTotaleBloc", (modeDePaiement == PeriodicitePrime.Annuelle) ? sommaireBlocViewModel.PrimeAnnuelle.ToString("C", _formatProvider) : sommaireBlocViewModel.PrimeModale.ToString("C", _formatProvider)));
        }
        /// <summary>
        /// Lists every insured of the first protection, then the family-situation label read from
        /// the resource key "situation.familiale.{n}", for example 2 gives "situation.familiale.2".
        /// </summary>
        public void AjouterBlocAssuresSoinsSante(SommaireBlocViewModel sommaireBlocViewModel, XElement xBloc, PeriodicitePrime modeDePaiement, int situationFamiliale)
        {
            // Ajouter la balise Assures
            xBloc.Add(new XElement("Assures"));
            var xAssures = xBloc.Element("Assures");

            for (int compteur = 0; compteur < sommaireBlocViewModel.Protections.FirstOrDefault().Assures.Count(); compteur++)
            {
                AjouterBlocAssure(xAssures, sommaireBlocViewModel.Protections.FirstOrDefault().Assures[compteur]);
            }

            xBloc.Add(new XElement("SituationFamiliale", Labels.ResourceManager.GetString(string.Format("situation.familiale.{0}", situationFamiliale))));
            xBloc.Add(new XElement("PrimeTotaleBloc", (modeDePaiement == PeriodicitePrime.Annuelle) ? sommaireBlocViewModel.PrimeAnnuelle.ToString("C", _formatProvider) : sommaireBlocViewModel.PrimeModale.ToString("C", _formatProvider)));
        }

        /// <summary>
        /// Each insured becomes an Assure element keyed by client id and carrying the full name.
        /// </summary>
        public void AjouterBlocAssure(XElement blocAssures, SommaireAssureViewModel sommaireAssureViewModel)
        {
            blocAssures.Add(new XElement("Assure", new XAttribute("id", sommaireAssureViewModel.ClientId)));
            var xAssure = blocAssures.Elements("Assure").LastOrDefault();

            xAssure.Add(new XElement("NomAssure", sommaireAssureViewModel.NomComplet));
        }

        /// <summary>
        /// Ajouter le bloc des couvertures.
        /// </summary>
        /// <param name="sommaireBlocViewModel">La protection à ajouter au fichier xml</param>
        public void AjouterBlocCouvertures(SommaireBlocViewModel sommaireBlocViewModel, XElement xBloc, string plateforme)
        {
            // Ajouter la balise Couvertures
            xBloc.Add(new XElement("Couvertures"));

            // Joint-type blocs show a single coverage row built from the first protection with its
            // coverage type; single-life blocs get one row per protection plus any extra rows.
            if (sommaireBlocViewModel.TypeProtection > CoverageLivesType.Single)
            {
                AjouterBlocCouverture(xBloc.Element("Couvertures"), sommaireBlocViewModel.Protections[0], 1, sommaireBlocViewModel.TypeProtection);
            }
            else
            {
                for (var compteurCouvertures = 0; compteurCouvertures < sommaireBlocViewModel.Protections.Count(); compteurCouvertures++)
                {
                    // Coverage ids are 1-based, and the lives type 0 passed here suppresses the
                    // TypeCouverture element.
                    AjouterBlocCouverture(xBloc.Element("Couvertures"), sommaireBlocViewModel.Protections[compteurCouvertures], compteurCouvertures + 1, 0);

                    if (sommaireBlocViewModel.Protections[compteurCouvertures].ProductCode == CODE_PRODUIT_GAE)
                    {
                        // The cumulative row shows three times the coverage amount, for example
                        // 100000 gives 300000; the protection's Montant must have a value here.
                        AjouterBlocCouvertureGAE(xBloc.Element("Couvertures"), sommaireBlocViewModel.Protections[compteurCouvertures].Montant.Value * 3);
                    }

                    // The cast to SommairePrestationViewModel assumes every protection (Coverage)
                    // on platform 1037400004 is that subtype. Any other type throws
                    // InvalidCastException.
                    if (sommaireBlocViewModel.Protections[compteurCouvertures].TypeCouverture == CoverageType.Coverage && plateforme == "1037400004")
                    {
                        var prestation = (SommairePrestationViewModel)sommaireBlocViewModel.Protections[compteurCouvertures];
                        AjouterBlocCouvertureSoloProprio(xBloc.Element("Couvertures"), prestation.Attente, prestation.Indemnisation);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses what goes in MontantCouverture: product code sets decide first, then Detail is
        /// used when there is no product code; with neither, the element is omitted.
        /// </summary>
        public void AjouterBlocCouverture(XElement xCouvertures, SommaireProtectionViewModel protection, int idCouverture, CoverageLivesType typeProtection)
        {
            xCouvertures.Add(new XElement("Couverture", new XAttribute("id", idCouverture)));
            var xCouverture = xCouvertures.Elements("Couverture").LastOrDefault();
            xCouverture.Add(new XElement("NomCouverture", protection.Nom));
            if (typeProtection > CoverageLivesType.Single)
            {
                xCouverture.Add(new XElement("TypeCouverture", _resourceTool.GetString(string.Format(RESSOURCE_TYPE_COUV, (int)typeProtection)), new XAttribute("tc", (int)typeProtection)));
            }

            // Montant couverture
            if (!String.IsNullOrEmpty(protection.ProductCode))
            {
                // The product code must parse as an int, or int.Parse throws; the value is then
                // cast to the enum to test set membership.
                var coverageProductCode = (CoverageProductCode)int.Parse(protection.ProductCode);

                if (FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(coverageProductCode))
                {
                    // Products in the PPPH set show the extension period instead of an amount.
                    xCouverture.Add(new XElement("MontantCouverture", protection.PeriodeProlongation));
                } 
                else if (protection.Montant == 0 || FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsCV.Contains(coverageProductCode) || FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsIR.Contains(coverageProductCode)
                        || int.Parse(protection.ProductCode) == 1037448651)
                {
                    // A zero amount, a product in the CV or IR sets, or one specific code shows
                    // the no-amount text; a null Montant is not equal to 0 and falls through to
                    // the formatting branch.
                    xCouverture.Add(new XElement("MontantCouverture", _resourceTool.GetString("garantie_complementaire.aucun_montant")));
                }
                else
                {
                    // Products in the IP set keep decimals ("C"); all others are rounded to whole
                    // units ("C0"). A null Montant yields null content, so the element stays
                    // empty.
                    if (FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsIP.Contains((CoverageProductCode)int.Parse(protection.ProductCode)))
                    {
                        xCouverture.Add(new XElement("MontantCouverture", protection.Montant?.ToString("C", _formatProvider)));
                    }
                    else
                    {
                        xCouverture.Add(new XElement("MontantCouverture", protection.Montant?.ToString("C0", _formatProvider)));
                    }
                }
            }
            else if (!string.IsNullOrEmpty(protection.Detail))
            {
                xCouverture.Add(new XElement("MontantCouverture", protection.Detail));
            }

            // Included protections show the included label in place of a premium amount.
            xCouverture.Add(!protection.EstInclus
                    ? new XElement("PrimeCouverture", protection.Prime.ToString("C", _formatProvider))
                    : new XElement("PrimeCouverture", Labels.sommaire_montant_inclus));
        }

        /// <summary>
        /// Adds a coverage row with no id attribute, the cumulative label, the amount in whole
        /// currency units and a fixed NbPixelRetrait of 10.
        /// </summary>
        private void AjouterBlocCouvertureGAE(XElement xCouvertures, decimal montantCumulatif)
        {
            xCouvertures.Add(new XElement("Couverture"));
            var xCouverture = xCouvertures.Elements("Couverture").LastOrDefault();
            xCouverture.Add(new XElement("NomCouverture", Labels.garantie_complementaire_cumulatif));
            xCouverture.Add(new XElement("MontantCouverture", montantCumulatif.ToString("C0", _formatProvider)));
            xCouverture.Add(new XElement("NbPixelRetrait", "10"));
        }

        /// <summary>
        /// Adds two rows without id attributes, waiting period then indemnity period, each with the
        /// text as given and a fixed NbPixelRetrait of 10.
        /// </summary>
        public void AjouterBlocCouvertureSoloProprio(XElement xCouvertures, string periodeAttente, string periodeIndemnisation)
        {
            xCouvertures.Add(new XElement("Couverture"));
            var xCouverture = xCouvertures.Elements("Couverture").LastOrDefault();
            xCouverture.Add(new XElement("NomCouverture", Labels.sommaire_periode_attente));
            xCouverture.Add(new XElement("MontantCouverture", periodeAttente));
            xCouverture.Add(new XElement("NbPixelRetrait", "10"));

            xCouvertures.Add(new XElement("Couverture"));
            xCouverture = xCouvertures.Elements("Couverture").LastOrDefault();
            xCouverture.Add(new XElement("NomCouverture", Labels.sommaire_periode_indemnisation));
            xCouverture.Add(new XElement("MontantCouverture", periodeIndemnisation));
            xCouverture.Add(new XElement("NbPixelRetrait", "10"));
        }

        private void AjouterBlocParticipations(SommaireBlocViewModel sommaireBlocViewModel, XElement xBloc)
        {
            // Ajouter la balise participations
            xBloc.Add(new XElement("Participations"));

            // Each participation is appended to the single Participations element created just
            // above.
            foreach (SommaireLigneDetailViewModel participation in sommaireBlocViewModel.Participation)
            {
                AjouterBlocParticipation(xBloc.Element("Participations"), participation);
            }
        }

        /// <summary>
        /// Description and NbPixelRetrait are always written; the amount and total column appear
        /// only when present, the amount rounded to whole units.
        /// </summary>
        private void AjouterBlocParticipation(XElement xParticipations, SommaireLigneDetailViewModel participation)
        {

            xParticipations.Add(new XElement("Participation"));
            XElement xParticipation = xParticipations.Elements("Participation").LastOrDefault();

            xParticipation.Add(new XElement("Description", participation.Description));
            xParticipation.Add(new XElement("NbPixelRetrait", participation.NbPixelRetrait));

            if (participation.Montant != null)
            {
                xParticipation.Add(new XElement("Montant", participation.Montant.Value.ToString("C0", _formatProvider)));
            }

            if (participation.TexteColonneTotale != null)
            {
                xParticipation.Add(new XElement("PrimeTotale", participation.TexteColonneTotale));
            }
        }
        /// <summary>
        /// Opens a database context for this call only and disposes it on return; an unknown
        /// PolicyID gives an empty name, while a policy whose portfolio is missing makes First
        /// throw.
        /// </summary>
        public string ObtenirNomIllustration(int PolicyID)
        {
            string nomIllustration = string.Empty;

            using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                var policy = dbContext.Policies.FirstOrDefault(x => x.PolicyId == PolicyID);

                if (policy != null)
                {
                    nomIllustration = dbContext.Portfolios.First(x => x.PortfolioId == policy.PortfolioId).Name;
                }

            }

            return nomIllustration;
        }

        /// <summary>
        /// Permet d'ajouter le noeud pour la répartition CPP
        /// </summary>
        /// <param name="vueSommaire">Le noeud auquel ajouter le bloc</param>
        /// <param name="illustration">L'illustration dont on veut comparer les détails</param>
        private void AjouterBlocRepartitionCPP(XContainer vueSommaire, IllustrationComparaison illustration)
        {
            // Vérifier la présence du produit CPP pour en faire l'affichage ou non
            if (illustration.Sommaire.EstCPP)
            {
                // Raw decimal values and their two-decimal currency forms are both written, so the
                // report can use either.
                vueSommaire.Add(new XElement("BlocRepartitionCPP",
                        new XElement("LibelleRepartition", Labels.sommaire_repartition_prime),
                        new XElement("LibelleCompagnie", Labels.sommaire_repartition_prime_compagnie),
                        new XElement("LibelleActionnaire", Labels.sommaire_repartition_prime_actionnaire),
                        new XElement("DebourseCie", illustration.Sommaire.DebourseCie),
                        new XElement("DebourseActionnaire", illustration.Sommaire.DebourseActionnaire),
                        new XElement("MontantDebourseCie", illustration.Sommaire.DebourseCie.ToString("C2", _formatProvider)),
                        new XElement("MontantDebourseActionnaire", illustration.Sommaire.DebourseActionnaire.ToString("C2", _formatProvider)),
                        new XElement("PourcentageDebourseCie", (String.Format("{0:N0}{1}%", illustration.Sommaire.PourcentageDebourseCie, System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? string.Empty : " "))),
                        new XElement("PourcentageDebourseActionnaire", (String.Format("{0:N0}{1}%", illustration.Sommaire.PourcentageDebourseActionnaire, System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? string.Empty : " "))))
                    );
            }
        }
    }
}
