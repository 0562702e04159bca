/*
 * Builds report XML for concept/tract and comparison reports by editing the request document in
 * place and returning it. The Modifier methods prepare the request: every report replaces each
 * coverage's plan name with its fr-CA name plus an en-CA translation, and comparisons also add a
 * base-fee indicator and zero the multi-coverage discount indicators. Both Generer methods go
 * through GenererXmlBaseConcept. When a calculation response is given, it is parsed, each
 * column-shaped projection is pivoted into rows, and the result is inserted as a TXLifeResponse
 * right after TXLifeRequest. The current agent's business card is then appended under an
 * OLifEExtension on TXLife.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;


namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public class GenerateurXMLConcept : IGenerateurXMLConcept
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IResourceTool _resourceTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IBusinessCardXmlGenerator _businessCardXmlGenerator;

        private const string XPathSelectNoeudProjectionParCouvertures = "Illustration/ProjectionParCouvertures";
        private const string XPathSelectListeNoeudProjectionParCouverture = "Illustration/ProjectionParCouvertures/ProjectionParCouverture";
        private const string XPathSelectNoeudProjectionGlobale = "Illustration/ProjectionGlobale";
        /// <summary>
        /// Relative path, evaluated from a column element.
        /// </summary>
        private const string XPathSelectListeNoeudValeur = "Valeurs/Valeur";
        /// <summary>
        /// Relative path, evaluated from a projection element.
        /// </summary>
        private const string XPathSelectListeNoeudColonne = "Colonnes/Colonne";

        public GenerateurXMLConcept(
            ICurrentInformationService currentInformationService,
            IResourceTool resourceTool,
            IFendeVanDbContextFactory dbContextFactory,
            IBusinessCardXmlGenerator businessCardXmlGenerator)
        {
            _currentInformationService = currentInformationService;
            _resourceTool = resourceTool;
            _dbContextFactory = dbContextFactory;
            _businessCardXmlGenerator = businessCardXmlGenerator;
        }

        /// <summary>
        /// Same result as GenererXmlComparaison; the two differ only in how the request was
        /// prepared beforehand.
        /// </summary>
        public XDocument GenererXmlConceptEtTract(XDocument xmlRequete, string reponseCalculs)
        {
            return GenererXmlBaseConcept(xmlRequete, reponseCalculs);
        }

        public XDocument GenererXmlComparaison(XDocument xmlRequete, string reponseCalculs)
        {
            return GenererXmlBaseConcept(xmlRequete, reponseCalculs);
        }

        public XDocument ModifierXmlRequeteComparaison(XDocument xmlRequete)
        {
            ModifierNomProduit(xmlRequete);
            AjouterNoeudInclureFraisBaseSurCouverture(xmlRequete);
            ModifierRabaisMulticouverture(xmlRequete);
            return xmlRequete;
        }

        public XDocument ModifierXmlRequeteConceptEtTract(XDocument xmlRequete)
        {
            ModifierNomProduit(xmlRequete);
            return xmlRequete;
        }

        /// <summary>
        /// When the response has no ProjectionParCouverture nodes, the parsed root is returned
        /// unchanged.
        /// </summary>
        public XElement ConvertirResultatCalculColonneVersLigne(string reponseCalculs)
        {
            var xDoc = XDocument.Parse(reponseCalculs);
            var listeProjectionParCouvertures = xDoc.XPathSelectElements(XPathSelectListeNoeudProjectionParCouverture).ToList();

            if (listeProjectionParCouvertures.Any())
            {
                // The coverage projections were collected into a list before RemoveAll, so their
                // Colonnes can still be read once detached. RemoveAll also drops any attributes on
                // ProjectionParCouvertures.
                var noeudProjectionParCouvertures = xDoc.XPathSelectElement(XPathSelectNoeudProjectionParCouvertures);
                // On efface tous les noeuds sous ProjectionParCouvertures pour pouvoir les remplacer par les nouvelles valeurs
                noeudProjectionParCouvertures.RemoveAll();

                foreach (var projectionParCouverture in listeProjectionParCouvertures)
                {
                    // Every ProjectionParCouverture must carry a CouvertureID attribute, or Value
                    // is read on null and throws.
                    var nouveauNoeudProjectionParCouverture = new XElement("ProjectionParCouverture", new XAttribute("CouvertureID", projectionParCouverture.Attribute("CouvertureID").Value));
                    nouveauNoeudProjectionParCouverture.Add(ConvertirColonnesEnLigne(projectionParCouverture.XPathSelectElements(XPathSelectListeNoeudColonne).ToList()));
                    noeudProjectionParCouvertures.Add(nouveauNoeudProjectionParCouverture);
                }
                var noeudProjectionGlobale = xDoc.XPathSelectElement(XPathSelectNoeudProjectionGlobale);
                // The Lignes element is built before ReplaceAll runs, so the columns are read
                // before they are removed; ReplaceAll also strips ProjectionGlobale's attributes.
                noeudProjectionGlobale.ReplaceAll(ConvertirColonnesEnLigne(noeudProjectionGlobale.XPathSelectElements(XPathSelectListeNoeudColonne).ToList()));
            }

            // Returns the document's root element, which the caller wraps in TXLifeResponse.
            return xDoc.Elements().ToList()[0];
        }

        /// <summary>
        /// Turns columns into rows: the row count is the longest column, and row i holds the i-th
        /// value of each column that has one. Example: column A with values 1, 2, 3 and column B
        /// with value x give three Ligne elements: (A=1, B=x), (A=2), (A=3). Shorter columns are
        /// skipped, not padded. An empty list gives an empty Lignes.
        /// </summary>
        private XElement ConvertirColonnesEnLigne(List<XElement> listeColonnes)
        {
            var listeLignes = new List<XElement>();
            int nombreLigne = 0;
            // On trouve le nombre de ligne qu'on a dans la projection
            foreach (var colonne in listeColonnes)
            {
                var nombreValeurProjection = colonne.XPathSelectElements(XPathSelectListeNoeudValeur).Count();
                if (nombreValeurProjection > nombreLigne)
                {
                    nombreLigne = nombreValeurProjection;
                }
            }

            // On fabrique les lignes
            for (int i = 0; i < nombreLigne; i++)
            {
                var ligne = new XElement("Ligne");
                foreach (var colonne in listeColonnes)
                {
                    if (colonne.XPathSelectElements(XPathSelectListeNoeudValeur).Count() > i)
                    {
                        // NomColonne becomes an element name, so it must be present and be a valid
                        // XML name, or this line throws.
                        ligne.Add(new XElement(colonne.Attribute("NomColonne").Value, colonne.XPathSelectElements(XPathSelectListeNoeudValeur).ElementAt(i).Value));
                    }
                }

                listeLignes.Add(ligne);
            }

            return new XElement("Lignes", listeLignes);
        }

        private XDocument GenererXmlBaseConcept(XDocument xmlRequete, string reponseCalculs)
        {
            // A non-empty response needs /TXLife/TXLifeRequest in the request, since the response
            // is added after it.
            var xTxLifeRequest = xmlRequete.XPathSelectElement("/TXLife/TXLifeRequest");

            // With a null or empty response no TXLifeResponse is added, but the business card is
            // still appended.
            if (!string.IsNullOrEmpty(reponseCalculs))
            {
                var xTxLifeResponse = new XElement("TXLifeResponse");
                xTxLifeResponse.Add(ConvertirResultatCalculColonneVersLigne(reponseCalculs));
                xTxLifeRequest.AddAfterSelf(xTxLifeResponse);
            }

            AjouterBusinessCard(xmlRequete);
            return xmlRequete;
        }

        private void AjouterBusinessCard(XDocument document)
        {
            var idAgent = _currentInformationService.GetCurrentAgentSync().AgentId;

            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPAFendeVan))
            {
                // This is null when the agent has no business card row, and it is passed to the
                // generator as is.
                var businessCard = dbContext.BusinessCards.FirstOrDefault(b => b.AgentId == idAgent);

                // Each call appends a new OLifEExtension to TXLife. The next line fills the first
                // OLifEExtension child, which is an earlier one if TXLife already had one.
                document.XPathSelectElement("/TXLife").Add(new XElement("OLifEExtension"));
                document.XPathSelectElement("/TXLife/OLifEExtension").Add(_businessCardXmlGenerator.GenerateXml(businessCard));
            }
        }

        private void AjouterNoeudInclureFraisBaseSurCouverture(XDocument document)
        {
            var xOLifEExtension = document.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension");
            // Goes under the policy's OLifEExtension, which must already exist in the request.
            xOLifEExtension.Add(new XElement("IndicateurFraisBaseSurCouverture", new XAttribute("tc", 1)));
        }

        private void ModifierRabaisMulticouverture(XDocument xmlRequete)
        {
            // Descendants matches Coverage elements at any depth, not only under Policy/Life as in
            // ModifierNomProduit.
            var listeCoverage = xmlRequete.Root.Descendants("Coverage");

            foreach (var coverage in listeCoverage)
            {
                // Each Coverage needs an OLifEExtension child or this throws. A missing
                // IndicateurRMCPotentiel is just skipped.
                var indicateurRMCPotentiel = coverage.Element("OLifEExtension")
                                                     .Element("IndicateurRMCPotentiel");

                if (indicateurRMCPotentiel != null)
                {
                    // The indicator, when present, must carry a tc attribute.
                    indicateurRMCPotentiel.Attribute("tc").Value = "0";
                }
            }
        }

        private void ModifierNomProduit(XDocument document)
        {
            var listeCoverage = document.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage");

            foreach (var coverage in listeCoverage)
            {
                // Keeps the text before the first underscore, e.g. "ABC_12" gives "ABC". Split
                // always returns at least one item, so the result is empty only when ShortName is
                // empty or starts with '_'.
                var shortName = coverage.Element("ShortName").Value.Split('_').FirstOrDefault();

                if (!string.IsNullOrEmpty(shortName))
                {
                    var nomProduitF = ObtenirPlanName(shortName, CultureInfo.GetCultureInfo("fr-CA"));
                    var nomProduitA = ObtenirPlanName(shortName, CultureInfo.GetCultureInfo("en-CA"));

                    // The coverage is changed only when both languages resolve, so PlanName and
                    // its translation stay consistent.
                    if (!string.IsNullOrEmpty(nomProduitF) && !string.IsNullOrEmpty(nomProduitA))
                    {
                        coverage.Element("PlanName").Value = nomProduitF;
                        // The en-CA name goes into a CoverageXLat whose Language has tc 9, while
                        // PlanName keeps the fr-CA name.
                        coverage.Add(
                            new XElement("CoverageXLat",
                                new XElement("Language", new XAttribute("tc", 9)),
                                new XElement("PlanName", nomProduitA)));
                    }
                }
            }
        }

        /// <summary>
        /// Two-step resource lookup: the product-code key gives a designation, and that designation
        /// keys the plan name in the same culture.
        /// </summary>
        private string ObtenirPlanName(string shortName, CultureInfo culture)
        {
            var dsignp = _resourceTool.GetStringByCulture($"policy.coverage.productcode.{shortName}.dsignp", culture);
            return _resourceTool.GetStringByCulture($"nom.produit.{dsignp}", culture);
        }
    }
}
