/*
 * Builds illustration, head-office and declaration-and-signature PDFs for a proposal. Each public
 * Generer method first maps the platform code to a report root folder and an XSL path, both kept
 * in instance fields. It then asks the XML generator for the report document using that folder and
 * switches sections of the document's ReportOptions element on or off for the document kind and
 * platform. Finally it renders the document with the XSL through the rendering engine. Unknown
 * platform codes make the Generer methods throw before any XML is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Models.Constants;
using FendeVan.Engine.Library;
using System.Xml;
using Common.Logging;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using System.Web;
using System.IO;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Core.Workflows.Reports.Common;

namespace VALVIVIO.IPA.Service.Propo.BusinessComponent
{
    public class PDFBuilder : IPDFBuilder
    {
        /// <summary>
        /// Receives the finished report XML and an XSL path and returns the PDF as bytes.
        /// </summary>
        private readonly IEnginRendu _enginRendu;
        /// <summary>
        /// Produces the report XML from the proposal, the serialized calculation results, the
        /// policy id and the report root folder.
        /// </summary>
        private readonly IGenerateurXMLIllustration _generateurXMLIllustration;

        #region Variable de rapports

        /// <summary>
        /// Folder name set by initializeRootDirectories and handed to the XML generator; it stays
        /// empty until the first Generer call.
        /// </summary>
        private string _rootDirectory = string.Empty;

        /// <summary>
        /// Folder names given to the XML generator; the matching XSL files sit under Reports in a
        /// subfolder with the same name.
        /// </summary>
        private const string ROOT_DIR_TRAD_RAPPORT = "Trad";

        private const string ROOT_DIR_VU_RAPPORT = "Uni";

        private const string RELATIVE_PATH_RAPPORT = "Reports\\Trad\\Main.xsl";

        private const string RELATIVE_PATH_VU_RAPPORT = "Reports\\Uni\\Main.xsl";

        /// <summary>
        /// Both XSL paths are built once per instance from the application base directory; the Trad
        /// path, for example, is that directory followed by Reports\Trad\Main.xsl.
        /// </summary>
        private readonly string PATH_XSL_TRAD = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RELATIVE_PATH_RAPPORT);

        private readonly string PATH_XSL_VU = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RELATIVE_PATH_VU_RAPPORT);

        /// <summary>
        /// XSL path chosen by initializeRootDirectories and read at render time; together with
        /// _rootDirectory it is overwritten by each Generer call, so both reflect the latest
        /// platform passed to this instance.
        /// </summary>
        private string _pathXSL = string.Empty;

        #endregion

        /// <summary>
        /// Every Generer method uses both dependencies; the constructor only stores them.
        /// </summary>
        public PDFBuilder(IEnginRendu enginRendu, IGenerateurXMLIllustration generateurXMLIllustration)
        {
            this._enginRendu = enginRendu;
            this._generateurXMLIllustration = generateurXMLIllustration;
        }

        #region Initialisation des dossiers (Racine et XSL)

        /// <summary>
        /// Initialise les variables de directorys, ceci permet de générer les PDFs illustration et déclaration d'assurabilité avec la bonne version de rapports.
        /// </summary>
        /// <param name="plateforme">Plateforme</param>
        private void initializeRootDirectories(string plateforme)
        {
            // Codes 1037400001, 1037400003, 1037400004 and 1037400005 share the Trad folder and
            // XSL, and only 1037400002 uses Uni. Any other code, including null, reaches the
            // default branch and throws, which stops a Generer call before the XML generator runs.
            switch (plateforme)
            {
                case "1037400001"://Trad
                case "1037400003"://1-7
                case "1037400004"://EVE
                case "1037400005"://Selection
                    this._rootDirectory = ROOT_DIR_TRAD_RAPPORT;
                this._pathXSL = PATH_XSL_TRAD;
                break;
                case "1037400002"://Uni
                this._rootDirectory = ROOT_DIR_VU_RAPPORT;
                this._pathXSL = PATH_XSL_VU;
                break;
                default:
                throw new Exception("VALVIVIO.IPA.Service.Propo - GenererPDFIllustration : Plateforme inconnu");
            }
        }
        #endregion

        #region Options pour générer les PDFs

        /// <summary>
        /// Génère le pdf de l'illustration
        /// </summary>
        /// <param name="XML111">XML de la proposition</param>
        /// <param name="resultatsCalcul">XML des résultats d'illustration</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="policyID">ID de la police</param>
        /// <param name="plateforme">Code de la plateforme</param>
        /// <returns>Tableau de byte contenant le PDF</returns>
        public async Task<byte[]> GenererPDFIllustration(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme)
        {
            // Must run before the XML generator and the renderer are called, since both read the
            // fields it sets.
            this.initializeRootDirectories(plateforme);
            //Génération du XML pour le rapport.
            XDocument pdfIllustration = await _generateurXMLIllustration.Generer(XML111, resultatsCalcul.ToString(), reportInformation, policyID, _rootDirectory);

            // Definir la culture et options de rapport.
            ModifierOptionsRapportIllustration(pdfIllustration.Root, langue, plateforme);

            // The options were changed in place on the root of pdfIllustration, so the rendered
            // document already carries the culture and section flags.
            return await _enginRendu.GenererPDF(pdfIllustration, this._pathXSL);
        }

        /// <summary>
        /// Génère le PDF du siège social
        /// </summary>
        /// <param name="XML111">XML de la proposition</param>
        /// <param name="resultatsCalcul">XML des résultats d'illustration</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="policyID">ID de la police</param>
        /// <param name="plateforme">Code de la plateforme</param>
        /// <returns>Tableau de byte contenant le PDF</returns>
        public async Task<byte[]> GenererPDFSiegeSocial(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme)
        {
            this.initializeRootDirectories(plateforme);
            //Génération du XML pour le rapport.
            XDocument pdfSiegeSocial = await _generateurXMLIllustration.Generer(XML111, resultatsCalcul.ToString(), reportInformation, policyID, _rootDirectory);

            // The extension node is looked up here and passed in, whereas the illustration path
            // passes the root and lets ModifierOptionsRapportIllustration find the node.
            XElement OLifEExtension = pdfSiegeSocial.XPathSelectElement("/TXLife/OLifEExtension");
            // Leaves the head-office and selection requirements table as the only section switched
            // on among the flags it sets.
            ModifierOptionsRapportSelection(OLifEExtension, langue, plateforme);
            // Rendering uses the same XSL as the illustration for this platform; only the option
            // flags differ.
            return await _enginRendu.GenererPDF(pdfSiegeSocial, this._pathXSL);
        }

        /// <summary>
        /// Génère le PDF de la déclaration d'assurabilité
        /// </summary>
        /// <param name="XML111">XML de la proposition</param>
        /// <param name="resultatsCalcul">XML des résultats d'illustration</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="policyID">ID de la police</param>
        /// <param name="plateforme">Code de la plateforme</param>
        /// <returns>Tableau de byte contenant le PDF</returns>
        public async Task<byte[]> GenererPDFDeclarationEtSignature(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme)
        {
            this.initializeRootDirectories(plateforme);
            //Génération du XML pour le rapport.
            XDocument pdfDeclarationEtSignature = await _generateurXMLIllustration.Generer(XML111, resultatsCalcul.ToString(), reportInformation, policyID, _rootDirectory);

            XElement OLifEExtension = pdfDeclarationEtSignature.XPathSelectElement("/TXLife/OLifEExtension");
            ModifierOptionsRapportDeclarationEtSignature(OLifEExtension, langue, plateforme);
            // Il faut indiquer au callback que la partie bas (avec signature) peut être remplie
            HttpContext.Current.Items["LaisserPDFModifiable"] = true;
            // The flag is true only around this render and is set back to false after GenererPDF
            // returns, so later renders in the same request see it off.
            byte[] pdfDeclarationEtSignatureRemplieEAP = await _enginRendu.GenererPDF(pdfDeclarationEtSignature, this._pathXSL);
            HttpContext.Current.Items["LaisserPDFModifiable"] = false;
            return pdfDeclarationEtSignatureRemplieEAP;
        }

        #endregion

        #region Déterminer quelle section du PDF est visible

        /// <summary>
        /// Modifie les options du PDF de l'illustration
        /// </summary>
        /// <param name="pdfIllustration">PDF de l'illustration</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="plateforme">Code de la plateforme</param>
        public void ModifierOptionsRapportIllustration(XElement pdfIllustration, string langue, string plateforme)
        {
            // The XPath is absolute, so it resolves from the document root whichever element of
            // the document is passed in.
            XElement OLifEExtension = pdfIllustration.XPathSelectElement("/TXLife/OLifEExtension");
            // ReportOptions and every child written below must already exist in the generated XML;
            // the option methods only change values and never create these elements.
            XElement options = OLifEExtension.Element("ReportOptions");
            options.Element("Culture").Value = langue;

            // Codes not listed here fall through with only the culture set; they cannot arrive
            // through the Generer methods, because initializeRootDirectories has already thrown.
            switch (plateforme)
            {
                case "1037400001"://Trad
                this.OptionPageTitre(options, "true");
                this.OptionSommaireDesProtections(options, "true");
                this.OptionDescriptionDesProtections(options, "true");
                this.OptionProjectionsFinancieres(options, "true", plateforme, pdfIllustration);
                // The glossary stays hidden for this code, while it is shown for 1037400002.
                this.OptionGlossaire(options, "false");
                this.OptionAvisDivulgationParRepresentant(options, "true");
                // Among the illustration cases, only this one checks for critical illness content
                // and may add the definition node under OLifEExtension.
                this.OptionDescriptionMaladiesgraves(options, "true", pdfIllustration, OLifEExtension, langue);
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "false");
                break;
                case "1037400002"://Uni
                this.OptionPageTitre(options, "true");
                this.OptionSommaireDesProtections(options, "true");
                this.OptionDescriptionDesProtections(options, "true");
                // Passing the platform here lets OptionProjectionsFinancieres also set
                // showScenariosEvolution for this code.
                this.OptionProjectionsFinancieres(options, "true", plateforme, pdfIllustration);
                this.OptionGlossaire(options, "true");
                this.OptionAvisDivulgationParRepresentant(options, "true");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "false");
                this.OptionDeclarationEtSignatureIllustration(options, "false");
                break;
                case "1037400003"://1-7
                this.OptionPageTitre(options, "true");
                this.OptionSommaireDesProtections(options, "true");
                this.OptionDescriptionDesProtections(options, "true");
                this.OptionProjectionsFinancieres(options, "true", plateforme, pdfIllustration);
                this.OptionGlossaire(options, "false");
                this.OptionAvisDivulgationParRepresentant(options, "true");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "false");
                this.OptionDeclarationEtSignatureIllustration(options, "false");
                break;
                case "1037400004"://EVE
                // These codes leave the financial projections, glossary, critical illness and
                // declaration flags as the generator wrote them.
                case "1037400005"://Selection
                this.OptionPageTitre(options, "true");
                this.OptionSommaireDesProtections(options, "true");
                this.OptionDescriptionDesProtections(options, "true");
                this.OptionAvisDivulgationParRepresentant(options, "true");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "false");
                break;
            }
        }

        /// <summary>
        /// Ajouter à l'arbre du XML pour les maladies graves le nœud pour le nom du fichier pdf support
        /// </summary>
        /// <param name="oLifEExtension">Noeud OLifEExtension</param>
        /// <param name="langue">Langue de l'iPDF</param>
        private void AjouterNoeudsPourMaladiesGraves(XElement oLifEExtension, string langue)
        {
            //Ajoute le nœud DefinitionMaladiesGraves
            oLifEExtension.Add(new XElement("DefinitionMaladiesGraves"));

            // Element returns the first child with this name, which is the node just added only if
            // none existed beforehand.
            XElement DefinitionMaladiesGraves = oLifEExtension.Element("DefinitionMaladiesGraves");

            //Ajoute le nœud NomFichierDefinitionMaladiesGraves
            DefinitionMaladiesGraves.Add(new XElement("NomFichierDefinitionMaladiesGraves", new XAttribute("culture", langue.Substring(0, 2))));
        }

        /// <summary>
        /// Modifie les options du PDF de l'exigence de sélection
        /// </summary>
        /// <param name="oLifEExtension">Noeud OLifEExtension</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="plateforme">Code de la plateforme</param>
        public void ModifierOptionsRapportSelection(XElement oLifEExtension, string langue, string plateforme)
        {
            // Unlike the illustration method, this one receives the OLifEExtension node directly
            // and reads ReportOptions from it.
            XElement options = oLifEExtension.Element("ReportOptions");
            options.Element("Culture").Value = langue;

            switch (plateforme)
            {
                case "1037400001"://Trad
                this.OptionPageTitre(options, "false");
                this.OptionSommaireDesProtections(options, "false");
                this.OptionDescriptionDesProtections(options, "false");
                // A null platform and document are passed because, with a false state, neither
                // platform test matches, so every projection flag is set to false and the document
                // is never read.
                this.OptionProjectionsFinancieres(options, "false", null, null);
                this.OptionAvisDivulgationParRepresentant(options, "false");
                // With a false state the null arguments are not read, and DefMaladiesGraves is
                // simply set to false.
                this.OptionDescriptionMaladiesgraves(options, "false", null, null, null);
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "true");
                break;
                case "1037400002"://Uni
                case "1037400003"://1-7
                this.OptionPageTitre(options, "false");
                this.OptionSommaireDesProtections(options, "false");
                this.OptionDescriptionDesProtections(options, "false");
                this.OptionProjectionsFinancieres(options, "false", null, null);
                this.OptionGlossaire(options, "false");
                this.OptionAvisDivulgationParRepresentant(options, "false");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "true");
                this.OptionDeclarationEtSignatureIllustration(options, "false");
                break;
                case "1037400004"://EVE
                case "1037400005"://Selection
                this.OptionPageTitre(options, "false");
                this.OptionSommaireDesProtections(options, "false");
                this.OptionDescriptionDesProtections(options, "false");
                this.OptionProjectionsFinancieres(options, "false", null, null);
                this.OptionAvisDivulgationParRepresentant(options, "false");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "true");
                this.OptionDeclarationEtSignatureIllustration(options, "false");
                break;
            }
        }

        /// <summary>
        /// Modifie les options du PDF de la déclaration
        /// </summary>
        /// <param name="oLifEExtension">Noeud OLifEExtension</param>
        /// <param name="langue">Langue des propos</param>
        /// <param name="plateforme">Code de la plateforme</param>
        public void ModifierOptionsRapportDeclarationEtSignature(XElement oLifEExtension, string langue, string plateforme)
        {
            XElement options = oLifEExtension.Element("ReportOptions");
            options.Element("Culture").Value = langue;

            switch (plateforme)
            {
                case "1037400001"://Trad
                case "1037400004"://EVE
                case "1037400005"://Selection
                // Returning here skips every section flag, so the declaration render for these
                // codes relies on the flags already in the generated XML.
                return;
                case "1037400002"://Uni
                case "1037400003"://1-7
                this.OptionPageTitre(options, "false");
                this.OptionSommaireDesProtections(options, "false");
                this.OptionDescriptionDesProtections(options, "false");
                this.OptionProjectionsFinancieres(options, "false", null, null);
                this.OptionGlossaire(options, "false");
                this.OptionAvisDivulgationParRepresentant(options, "false");
                this.OptionTableauSiegeSocialEtExigencesDeSelection(options, "false");
                // For these two codes, the declaration and signature section is the only one
                // switched on among the flags listed.
                this.OptionDeclarationEtSignatureIllustration(options, "true");
                break;
            }
        }
        #endregion

        #region Options
        /// <summary>
        /// Each Option method writes etat, expected to be true or false, as text into one or more
        /// named children of ReportOptions.
        /// </summary>
        protected virtual void OptionPageTitre(XElement options, string etat)
        {
            options.Element("showCoverPage").Value = etat;
        }

        protected virtual void OptionSommaireDesProtections(XElement options, string etat)
        {
            options.Element("showCoverageSummary").Value = etat;
        }

        protected virtual void OptionDescriptionDesProtections(XElement options, string etat)
        {
            options.Element("showCoverageDetails").Value = etat;
        }

        protected virtual void OptionProjectionsFinancieres(XElement options, string etat, string plateforme, XElement pdfIllustration)
        {
            // One state drives the projections section, all five duration choices and the tax data
            // flag together.
            options.Element("showProjectionsFinancieres").Value = etat;
            options.Element("DureeToutes").Value = etat;
            options.Element("Duree10et5").Value = etat;
            options.Element("Duree5et5").Value = etat;
            options.Element("Duree5et10").Value = etat;
            options.Element("Duree10et10").Value = etat;
            options.Element("showDonneesFiscales").Value = etat;

            // showScenariosEvolution is written only for code 1037400002, so other platforms keep
            // the generated value.
            if (plateforme == "1037400002")
            {
                options.Element("showScenariosEvolution").Value = etat;
            }

            options.Element("showProjectionProtection").Value = etat;

            // For 1037400001, the incoming state is replaced by whether any Colonne exists under
            // ProjectionsGlobales, and XmlConvert.ToString turns that result into true or false.
            // Example: with no Colonne, showProjectionsGlobales becomes false even when etat was
            // true.
            if (plateforme == "1037400001")
            {
                // XPathEvaluate returns object; for a node-set path it is an enumerable, filtered
                // here down to its elements.
                etat = XmlConvert.ToString(((IEnumerable<object>)pdfIllustration.XPathEvaluate("/TXLife/OLifEExtension/ProjectionsGlobales/Colonne")).OfType<XElement>().Any<XElement>());
            }

            options.Element("showProjectionsGlobales").Value = etat;
        }

        protected virtual void OptionGlossaire(XElement options, string etat)
        {
            options.Element("showGlossaire").Value = etat;
        }

        protected virtual void OptionAvisDivulgationParRepresentant(XElement options, string etat)
        {
            options.Element("showAvisDivulgation").Value = etat;
        }

        protected virtual void OptionDescriptionMaladiesgraves(XElement options, string etat, XElement pdfIllustration, XElement oLifEExtension, string langue)
        {
            // Only a true state triggers the content checks; false is written without reading
            // pdfIllustration, oLifEExtension or langue.
            if (etat == "true")
            {
                // Searches descendants of OLifEExtension at any depth for an OptionSante element.
                bool existeOptionSante = oLifEExtension.XPathSelectElements(".//OptionSante").Any();
                // Looks anywhere below the given element for a Coverage with product category CI
                // whose CoverageType tc attribute is 1.
                bool existeProtectionMg = ((IEnumerable<object>)pdfIllustration.XPathEvaluate(".//Coverage[OLifEExtension/CategorieProduit = 'CI' and OLifEExtension/CoverageType/@tc = '1']")).OfType<XElement>().Any();
                if (existeOptionSante || existeProtectionMg)
                {
                    AjouterNoeudsPourMaladiesGraves(oLifEExtension, langue);
                }
                else
                {
                    // With neither a health option nor a matching coverage, the section is turned
                    // off and no definition node is added.
                    etat = "false";
                }
            }

            // The final state, possibly downgraded above, decides whether the critical illness
            // definitions are shown.
            options.Element("DefMaladiesGraves").Value = etat;
        }

        protected virtual void OptionTableauSiegeSocialEtExigencesDeSelection(XElement options, string etat)
        {
            options.Element("showRequisSiegeSocial").Value = etat;
        }

        protected virtual void OptionDeclarationEtSignatureIllustration(XElement options, string etat)
        {
            // Only the declaration path sets this to true, and only for codes 1037400002 and
            // 1037400003.
            options.Element("showDeclarationSignature").Value = etat;
        }
        #endregion
    }
}
