/*
 * Builds the Graphs XML for a policy's illustration. The first graph attached to the policy's
 * annuity contributes one element per graph option and two rendered SVG charts, one per scenario.
 * GenerateXml chains mediator queries from policy to annuity to graphs. It then calls GetSvg
 * twice; each call runs a graph report query and turns the resulting chart JSON and options into
 * SVG through the Highcharts generator.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using FendeVan.Core.Engines.Charts;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Queries;
using FendeVan.Core.Workflows.Graphs.Queries;
using ShortBus;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.TalbeRio
{
    public class GraphInformationXmlGenerator : IGraphInformationXmlGenerator
    {
        private readonly IMediator _mediator;
        private readonly IHighchartsGenerator _highchartsSvgGenerator;

        public GraphInformationXmlGenerator(IMediator mediator, IHighchartsGenerator highchartsSvgGenerator)
        {
            _mediator = mediator;
            _highchartsSvgGenerator = highchartsSvgGenerator;
        }

        public async System.Threading.Tasks.Task<XElement> GenerateXml(int policyId, Language? language, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            var annuityResult = await _mediator.RequestAsync(new AnnuityQuery { PolicyId = policyId });

            var graphsQueryResponse = await _mediator.RequestAsync(new GraphsForAnnuityQuery { AnnuityId = annuityResult.Data.Annuity.AnnuityId });

            // First() throws when the annuity has no graphs; when it has several, only the first
            // is rendered.
            var graph = graphsQueryResponse.Data.Graphs.First();

            var graphOptions = graph.GraphGraphOptions;

            var barChartXML = new XElement("Graphs");

            foreach (var option in graphOptions)
            {
                // Option keys become element names, so each key must be a valid XML name or the
                // XElement constructor throws.
                barChartXML.Add(new XElement(option.GraphOption.GraphOptionKey, option.GraphOption.DefaultValue));
            }

            // Without a GraphType option the chart type defaults to Total. When the option is
            // present, its Value must name a GraphType member, matched case-sensitively, or
            // Enum.Parse throws.
            var graphTypeOption = graphOptions.FirstOrDefault(x=>x.GraphOption.GraphOptionKey == "GraphType");
            GraphType graphType = GraphType.Total;
            if (graphTypeOption != null)
            {
                graphType = (GraphType)Enum.Parse(typeof(GraphType), graphTypeOption.Value);
            }

            // A null language is treated as English.
            var culture = language == null || (language.Value == Language.English)
                                                        ? new CultureInfo("en-CA")
                                                        : new CultureInfo("fr-CA");

            var svg = GetSvg(graph.GraphId, graphType, "SCENARIO1", culture);

            // The attribute carries "SCENARIO1_", with a trailing underscore, while the report
            // query is given "SCENARIO1".
            var scenario1XML = new XElement("Graph", new XAttribute("scenario", "SCENARIO1_"),
                                              XElement.Parse(svg));
            barChartXML.Add(scenario1XML);

            svg = GetSvg(graph.GraphId, graphType, "SCENARIO2", culture);

            var scenario2XML = new XElement("Graph", new XAttribute("scenario", "SCENARIO2_"),
                                              XElement.Parse(svg));
            barChartXML.Add(scenario2XML);

            return barChartXML;
        }

        private string GetSvg(int graphId, GraphType graphType, string scenario, CultureInfo culture)
        {
            // Result blocks until the asynchronous report query completes.
            var reportQueryResponse =
                _mediator.RequestAsync(
                    new GraphReportQuery { GraphId = graphId, GraphType = graphType, Scenario = scenario, Culture = culture }).Result;

            var svg = _highchartsSvgGenerator.Generate(reportQueryResponse.Data.GraphJSON, reportQueryResponse.Data.Options);

            // XML predefines only five entities, so an undeclared &nbsp; would make XElement.Parse
            // in GenerateXml throw. It is therefore replaced by a plain space before the SVG is
            // returned.
            svg = svg.Replace("&nbsp;", " ");

            return svg;
        }


    }
}
