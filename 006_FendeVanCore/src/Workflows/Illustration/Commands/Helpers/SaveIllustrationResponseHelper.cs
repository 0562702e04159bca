/*
 * Turns the raw illustration server response into a CalcResponse and stores it for a policy.
 * Parsing goes through an IResponse resolved from the kernel, optionally after an XSLT clean-up.
 * The raw XML is optionally saved as well, the serialized CalcResponse is always saved as a binary
 * document, and one SaveChangesAsync on the caller's context follows. Two app settings, read once
 * in the constructor, switch the clean-up and the raw XML copy. Every failure surfaces as a
 * HelperException, so a normal return is always true.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Documents.Common;
using FendeVan.Core.Workflows.Documents.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Transformation;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
  [BindAttribute]
  public class SaveIllustrationResponseHelper : ISaveIllustrationResponseHelper
  {
    readonly ISaveDocumentHelper _saveDocumentHelper;
    readonly ITransformationTool _transformationTool;
    readonly IResponseTools _responseTools;
    readonly IFendeVanKernel _fendeVanKernel;
    readonly bool _persistXmlResponse;
    readonly bool _cleanUpXmlResponse;

    readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public SaveIllustrationResponseHelper(ITransformationTool transformationTool, IResponseTools responseTools, 
      ISaveDocumentHelper saveDocumentHelper, IFendeVanKernel fendeVanKernel)
    {
      _saveDocumentHelper = saveDocumentHelper;
      _fendeVanKernel = fendeVanKernel;
      _transformationTool = transformationTool;
      _responseTools = responseTools;

      // bool.TryParse leaves each flag false when the setting is missing or not a boolean, so both
      // features stay off unless set to "true" in any letter case.
      bool.TryParse(ConfigurationManager.AppSettings["illustrationServer:PersistXmlResponse"],
        out _persistXmlResponse);

      bool.TryParse(ConfigurationManager.AppSettings["illustrationServer:CleanUpXmlResponse"],
        out _cleanUpXmlResponse);
    }

    public async Task<bool> Save(SaveIllustrationResponseInformation saveIllustrationResponseInformation, IFendeVanDbContext dbContext)
    {
      // A null resolution is reported as ErrorNoIllustrationResponseFound instead of being parsed.
      var response = _fendeVanKernel.Get<IResponse>();

      if (response != null)
      {

        try
        {
          CalcResponse calcResponse;
          // With clean-up on, the transformed XDocument is parsed; otherwise the raw string goes
          // straight to BuildResponse.
          if (_cleanUpXmlResponse)
          {
            _log.Debug("Building clean calc response.");
            calcResponse = response.BuildResponse(CleanResponse(saveIllustrationResponseInformation.Response));
            _log.Debug("Clean calc response was built.");
          }
          else
          {
            _log.Debug("Building calc response.");
            calcResponse = response.BuildResponse(saveIllustrationResponseInformation.Response);
            _log.Debug("Calc response was built.");
          }

          // The raw XML copy keeps the original string even when clean-up is on.
          if (_persistXmlResponse)
          {
            var xmlDocInformation = MapToXmlDocumentInfo(saveIllustrationResponseInformation);
            await _saveDocumentHelper.SaveXmlDocument(xmlDocInformation, dbContext);
          }

          var binaryDocInformation = MapToBinaryDocumentInfo(saveIllustrationResponseInformation, calcResponse);
          await _saveDocumentHelper.SaveBinaryDocument(binaryDocInformation, dbContext);

          // Runs after both document helpers, so a single commit covers whatever they left pending
          // on the context.
          await dbContext.SaveChangesAsync(true);
        }
        catch (Exception exception)
        {
          _log.Error("Error generating calc request", exception);
          throw new HelperException(new Message(
            "SaveIllustrationCommand", MessageSeverity.Error,
            "ErrorGeneratingCalcResponse"));
        }
      }
      else
      {
        _log.Error("No illustration response found");
        throw new HelperException(new Message(
          "SaveIllustrationCommand", MessageSeverity.Error,
          "ErrorNoIllustrationResponseFound"));
      }
      return true;
    }

    /// <summary>
    /// Unlike the request document, SaveToDatabase is left unset here.
    /// </summary>
    private XmlDocumentInformation MapToXmlDocumentInfo(SaveIllustrationResponseInformation information)
    {
      return new XmlDocumentInformation
      {
        PolicyId = information.PolicyId,
        DocumentKey = information.IllustrationResponseKey,
        IllustrationLevel = information.IllustrationLevel,
        Content = information.Response
      };
    }

    /// <summary>
    /// A null result key falls back to "IllustrationResult"; the document name is fixed, and the
    /// content is the CalcResponse converted to bytes.
    /// </summary>
    public BinaryDocumentInformation MapToBinaryDocumentInfo(SaveIllustrationResponseInformation information, CalcResponse calcResponse)
    {
      return new BinaryDocumentInformation
      {
        PolicyId = information.PolicyId,
        DocumentKey = information.IllustrationResponseKey ?? "IllustrationResult",
        DocumentType = information.BinaryDocumentType,
        DocumentName = "CalcResponseEntity",
        IllustrationLevel = information.IllustrationLevel,
        Content = _responseTools.ConvertCalcResponseToByteArray(calcResponse)
      };
    }

    /// <summary>
    /// Loads the FendeVan.Shared assembly by name and applies its embedded clean-up stylesheet to
    /// the response text; a load or transform failure lands in Save's catch and becomes a
    /// HelperException.
    /// </summary>
    private XDocument CleanResponse(string response)
    {
      //get our custom IE shared.
      var shared = Assembly.Load("FendeVan.Shared");

      //get the clean response transform template.
      const string cleanResponseXslt = "FendeVan.Shared.Engines.Illustration.Responses.Transformations.Templates.Clean_Response.xslt";

      return _transformationTool.ApplyTransform(shared, cleanResponseXslt, response);
    }
  }
}
