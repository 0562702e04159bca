/*
 * Builds the XML calc request for one policy and stores a copy before returning it. The policy is
 * loaded with its portfolio, insureds, reports and coverages (each coverage with its transactions,
 * insured coverages and child coverages). A request builder is then resolved from the kernel by
 * the policy's product group code and product code. The builder receives the policy graph and the
 * scenario options, and the resulting XDocument is saved as an XML document under the caller's
 * calc request key through the caller's db context.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using System.Linq;
using System.Xml.Linq;
using System.Data.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Illustration.Requests;
using FendeVan.Core.Engines.Illustration.Requests.Common;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Documents.Common;
using FendeVan.Core.Workflows.Documents.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
  [BindAttribute]
  public class CreateIllustrationRequestHelper : ICreateIllustrationRequestHelper
  {
    readonly ILog _log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    readonly IFendeVanKernel _fendeVanKernel;
    readonly ISaveDocumentHelper _saveDocumentHelper;

    public CreateIllustrationRequestHelper(IFendeVanKernel fendeVanKernel, ISaveDocumentHelper saveDocumentHelper)
    {
      _fendeVanKernel = fendeVanKernel;
      _saveDocumentHelper = saveDocumentHelper;
    }

    public async Task<XDocument> Create(CreateIllustrationRequestInformation createIllustrationRequestInformation, IFendeVanDbContext dbContext)
    {
      // Eager loading pulls the whole graph in one query, so the request builder can read
      // coverages and their children without further database calls; FirstOrDefaultAsync takes the
      // policy matching the id.
      var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == createIllustrationRequestInformation.PolicyId)
        .Include(p => p.Portfolio)
        .Include(p => p.Insureds)
        .Include(p => p.Reports)
        .Include(p => p.Coverages.Select(c => c.Transactions))
        .Include(p => p.Coverages.Select(c => c.InsuredCoverages))
        .Include(p => p.Coverages.Select(c => c.ChildCoverages))
        .FirstOrDefaultAsync();

      // The builder binding is chosen per product: the group code is passed as a nullable int
      // alongside the product code, and a null result means no builder fits this product.
      var requestBuilder = _fendeVanKernel
        .TryGet<IRequest>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);

      if (requestBuilder == null)
      {
        // Thrown before the try block, so the caller receives this specific message rather than
        // the generic one below.
        throw new HelperException(new Message(
          "CreateIllustrationCommand", MessageSeverity.Error,
          "ErrorFindingRequestBuilder"));
      }

      XDocument requestDocument;

      try
      {
        //build the request.
        var requestBuilderInformation = MapToBuildRequestInformation(createIllustrationRequestInformation, policyEntity);

        requestDocument = await requestBuilder.BuildRequestAsync(requestBuilderInformation);

        if (requestDocument == null)
        {
          throw new HelperException(new Message(
            "CreateIllustrationCommandGenerationRequestFailed", MessageSeverity.Error,
            "ErrorGeneratingRequest"));
        }

        // The stored content is the request serialized with ToString and keyed by the caller's
        // CalcRequestKey.
        var xmlDocumentInformation = await MapToXmlDocumentInfo(createIllustrationRequestInformation, requestDocument.ToString());

        await _saveDocumentHelper.SaveXmlDocument(xmlDocumentInformation, dbContext);
      }
      catch (Exception exception)
      {
        // Any exception from mapping, building, the null check above or saving ends here,
        // HelperExceptions included, and is replaced by one generic ErrorGeneratingCalcRequest
        // message, so the original exception survives only in the log.
        _log.Error("Error generating calc request", exception);
        throw new HelperException(new Message(
          "CreateIllustrationCommand", MessageSeverity.Error,
          "ErrorGeneratingCalcRequest"));
      }

      return requestDocument;
    }

    private BuildRequestInformation MapToBuildRequestInformation(CreateIllustrationRequestInformation information, Policy policyEntity)
    {
      // The quick-compare flag is rebuilt from the key: RunIllustrationHelper passes
      // "QuickCompareReportRequest" for quick-compare runs, which sets it true, and
      // "IllustrationRequest" otherwise, which sets it false.
      return new BuildRequestInformation
      {
        PolicyEntity = policyEntity,
        GenerateMultipleScenarios = information.GenerateMultipleScenarios,
        IllustrationStopYears = information.IllustrationStopYears,
        IsQuickCompareReportRequest = information.CalcRequestKey == "QuickCompareReportRequest"
      };
    }

    private async Task<XmlDocumentInformation> MapToXmlDocumentInfo(CreateIllustrationRequestInformation information, string response)
    {
      var illustrationLevel = await _fendeVanKernel.TryGet<IIllustrationLevelHelper>().Convert(information.GenerateMultipleScenarios, information.IllustrationStopYears);

      return new XmlDocumentInformation
      {
        PolicyId = information.PolicyId,
        DocumentKey = information.CalcRequestKey,
        IllustrationLevel = illustrationLevel,
        Content = response,
        SaveToDatabase = true
      };
    }
  }
}
