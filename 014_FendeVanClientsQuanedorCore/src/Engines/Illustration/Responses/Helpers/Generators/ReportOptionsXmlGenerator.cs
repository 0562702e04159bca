/*
 * Builds the ReportOptions XML for a report, always with a Culture element. Only when the report's
 * option list is not null does it add a fixed sequence of true/false section flags, the custom
 * projection columns and two note elements. Each flag is found by searching the option list by
 * key, so a missing option reads as false. The database is read only when the custom projection
 * option is on, through the caller's context if one is given, otherwise through one from the
 * injected factory.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers.Generators
{
    public class ReportOptionsXmlGenerator : IReportOptionsXmlGenerator
    {
        /// <summary>
        /// This is used only when GenerateXml gets no context and the custom projection is on.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public ReportOptionsXmlGenerator(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        #region IReportOptionsXmlGenerator

        /// <summary>
        /// Writes the culture and, when report options exist, one true/false flag per section plus
        /// the notes; with the custom projection on, the policy's chosen projection columns.
        /// </summary>
        public XElement GenerateXml(ReportInformation reportInfo, int policyId, FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            var result = new XElement("ReportOptions");

            // Any language other than English, not only French, yields fr-CA.
            result.Add(new XElement("Culture", reportInfo.Language == Language.English ? "en-CA" : "fr-CA")); // Pour tjs avoir la bonne culture dans les bonnes langues 
            
            var infoEx = reportInfo as IPAReportInformation;
            // A null option list leaves only Culture in the output; an empty list writes every
            // flag as false and adds an empty NoteRequisSiegeSocial.
            if (infoEx.ReportOptions != null)
            {
                // Each flag is true only if some option has this key and a Value of true. Because
                // of the &&, the bool cast runs only for matching keys, so string-valued notes
                // elsewhere in the list do not reach it. With duplicate keys, one true entry is
                // enough.
                result.Add(new XElement("showCoverPage", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "CoverPage" && (bool)o.Value)));
                result.Add(new XElement("showCoverageSummary", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "CoverageSummary" && (bool)o.Value)));
                result.Add(new XElement("showCoverageDetails", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "CoverageDetails" && (bool)o.Value)));
                result.Add(new XElement("DefMaladiesGraves", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "DefMaladiesGraves" && (bool)o.Value)));
                result.Add(new XElement("showProjectionsFinancieres", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ProjectionsFinancieres" && (bool)o.Value)));
                result.Add(new XElement("DureeToutes", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "DureeToutes" && (bool)o.Value)));
                result.Add(new XElement("Duree10et5", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "Duree10et5" && (bool)o.Value)));
                result.Add(new XElement("Duree5et5", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "Duree5et5" && (bool)o.Value)));
                result.Add(new XElement("Duree5et10", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "Duree5et10" && (bool)o.Value)));
                result.Add(new XElement("Duree10et10", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "Duree10et10" && (bool)o.Value)));
                result.Add(new XElement("showProjectionsGlobales", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ProjectionsGlobales" && (bool)o.Value)));
                result.Add(new XElement("showDonneesFiscales", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "DonneesFiscales" && (bool)o.Value)));
                // Element names do not always mirror keys: the key ScenarioEvolution writes
                // showScenariosEvolution.
                result.Add(new XElement("showScenariosEvolution", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ScenarioEvolution" && (bool)o.Value)));
                result.Add(new XElement("showProjectionProtection", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ProjectionProtection" && (bool)o.Value)));
                result.Add(new XElement("showProjectionPersonnalisee", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ProjectionPersonnalisee" && (bool)o.Value)));
                // The columns the policy's custom projection shows, in their order, under the names
                // of the calculation's projection columns; the caller's context, else a new one.
                if (infoEx.ReportOptions.Any(o => o.ReportOptionKey == "ProjectionPersonnalisee" && (bool)o.Value))
                {
                    // The chosen context must implement IIPAFendeVanDbContext for the projection
                    // table to be read.
                    var ipaDbContext = (IIPAFendeVanDbContext)(dbContext ?? dbContextFactory.Get());
                    // ToList runs the ordered query first, so the Colonne elements are built in
                    // memory. With no rows for the policy, an empty
                    // ColonnesProjectionPersonnalisee element is written. For Ordre values 2 and 1
                    // with names B and A, the output is Colonne A, then Colonne B.
                    result.Add(new XElement("ColonnesProjectionPersonnalisee", ipaDbContext.IPAProjectionPerso
                        .Where(p => p.PoliceId == policyId)
                        .OrderBy(p => p.Ordre)
                        .Select(p => p.IPA_ColonneProjection.Nom)
                        .ToList()
                        .Select(nom => new XElement("Colonne", nom))));
                }
                // These flags come after the columns, so the columns element sits between
                // showProjectionPersonnalisee and showAvisDivulgation.
                result.Add(new XElement("showAvisDivulgation", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "AvisDivulgation" && (bool)o.Value)));
                result.Add(new XElement("showRequisSiegeSocial", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "RequisSiegeSocial" && (bool)o.Value)));
                result.Add(new XElement("showDeclarationSignature", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "DeclarationSignature" && (bool)o.Value)));
                result.Add(new XElement("showGlossaire", infoEx.ReportOptions.Any(o => o.ReportOptionKey == "Glossaire" && (bool)o.Value)));

                // NoteSommaireProtection is written only when its key exists. The first entry's
                // Value is used, and a non-string Value gives an empty element because as yields
                // null.
                if (infoEx.ReportOptions.Exists(o => o.ReportOptionKey == "NoteSommaireProtection"))
                {
                    result.Add(new XElement("NoteSommaireProtection", infoEx.ReportOptions.Where(o => o.ReportOptionKey == "NoteSommaireProtection").FirstOrDefault().Value as string));
                }
                // Unlike the summary note, this element is always present once options exist,
                // holding either the first matching entry's text or nothing.
                if (infoEx.ReportOptions.Exists(o => o.ReportOptionKey == "NoteRequisSiegeSocial"))
                {
                    result.Add(new XElement("NoteRequisSiegeSocial", infoEx.ReportOptions.Where(o => o.ReportOptionKey == "NoteRequisSiegeSocial").FirstOrDefault().Value as string));
                }
                else
                {
                    // Afin d'avoir la balise pour les rapports coordonnés ConseilPerso on ajoute celui-ci,
                    // On laisse la valeur vide car celui du coordonné est défini.
                    result.Add(new XElement("NoteRequisSiegeSocial"));
                }
            }

            return result;
        }

        #endregion
    }
}
