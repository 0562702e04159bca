/*
 * Handles SaveIllustrationResponseCommand by turning the raw illustration response string into a
 * CalcResponse, using an IResponse resolved from the Ninject kernel. When the CleanUpXmlResponse
 * app setting is true, the string first goes through an XSLT clean-up transform. The CalcResponse
 * is then stored as bytes in a BinaryDocumentDef row for the policy, and the context is saved. An
 * existing row with the same policy, key and document type is updated; otherwise a new row is
 * added. Any failure is logged and returned as an error message instead of being thrown.
 */
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Core.Tools.Transformation;
using FendeVan.Core.Workflows.Illustration.Commands;
using Common.Logging;
using Ninject;
using ShortBus;
using System.Configuration;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    public class SaveIllustrationResponseCommandHandler : IAsyncRequestHandler<SaveIllustrationResponseCommand, SaveIllustrationResponseCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ITransformationTool _transformationTool;
        private readonly IResponseTools _responseTools;
        private readonly IKernel _kernel;
        private readonly ILog _log = LogManager.GetLogger<SaveIllustrationResponseCommandHandler>();
        /// <summary>
        /// Read once in the constructor and fixed for the handler's lifetime.
        /// </summary>
        private readonly bool _cleanUpXmlResponse;

        public SaveIllustrationResponseCommandHandler(IFendeVanDbContextFactory dbContextFactory, ITransformationTool transformationTool,
            IResponseTools responseTools, IKernel kernel)
        {
            _transformationTool = transformationTool;
            _dbContextFactory = dbContextFactory;
            _responseTools = responseTools;
            _kernel = kernel;
            // If the setting is missing or can't be parsed, TryParse leaves the flag false, so the
            // raw response is used as is.
            Boolean.TryParse(ConfigurationManager.AppSettings["illustrationServer:CleanUpXmlResponse"], out _cleanUpXmlResponse);

        }

        [Logging]
        public async Task<SaveIllustrationResponseCommandResponse> HandleAsync(SaveIllustrationResponseCommand command)
        {
            // Starts as failed and is set to true only once the response is saved.
            var commandResponse = new SaveIllustrationResponseCommandResponse { IsSaveIllustrationSuccessful = false };

            // A new IResponse is resolved from the kernel on each call; a null result takes the
            // else branch and reports ErrorNoIllustrationResponseFound.
            IResponse illustrationBaseResponse = _kernel.Get<IResponse>();

            if (illustrationBaseResponse != null)
            {
                try
                {
                    var dbContext = _dbContextFactory.Get(SchemaName.Core);
                    // If no policy has this id, policy is null and policy.PolicyId below throws.
                    // The catch block then reports it as ErrorGeneratingCalcResponse.
                    var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);

                    CalcResponse calcResponse;
                    // The two branches differ only in their input: an XDocument from the transform
                    // or the raw string.
                    if (_cleanUpXmlResponse)
                    {
                        _log.Debug("Building clean calc response.");
                        calcResponse = illustrationBaseResponse.BuildResponse(CleanResponse(command.Response));
                        _log.Debug("Clean calc response was built.");
                    }
                    else
                    {
                        _log.Debug("Building calc response.");
                        calcResponse = illustrationBaseResponse.BuildResponse(command.Response);
                        _log.Debug("Calc response was built.");
                    }

                    // Quick compare responses go under a separate document type, so they never
                    // overwrite the regular calc response for the same policy; the regular one is
                    // stored under the type the response helpers read (IllustrationResponse).
                    BinaryDocumentType binaryDocumentType = command.IsQuickCompareReportResponse ? BinaryDocumentType.QuickCompareCalcResponse : BinaryDocumentType.IllustrationResponse;
                    // This call only adds or modifies tracked entities. Nothing reaches the
                    // database until SaveChangesAsync on the next line, so the success flag is set
                    // only after both have finished.
                    await SaveIllustrationCalcResponse(dbContext, policy.PolicyId, calcResponse, binaryDocumentType);
                    await dbContext.SaveChangesAsync();
                    commandResponse.IsSaveIllustrationSuccessful = true;
                }
                catch (Exception e)
                {
                    // Catches every failure in the block, whether from the transform, building the
                    // response or the database, and reports them all under the same message code.
                    _log.Error(@"Error generating calc response", e);
                    commandResponse.Messages.Add(new Message("SaveIllustrationCommand",
                        MessageSeverity.Error, "ErrorGeneratingCalcResponse"));
                }
            }
            else
            {
                _log.Error(@"Error No Illustration Response Found");
                commandResponse.Messages.Add(new Message("SaveIllustrationCommand",
                    MessageSeverity.Error, "ErrorNoIllustrationResponseFound"));
            }
            return commandResponse;
        }

        private async Task SaveIllustrationCalcResponse(IFendeVanDbContext dbContext, int policyId,
            CalcResponse calcResponse, BinaryDocumentType documentType)
        {
            // A row is identified by three things: the policy, the fixed key "IllustrationResult"
            // and the document type, compared as ints. So each policy keeps at most one row per
            // type that this handler creates.
            var binaryDocumentDefEntity = await dbContext.BinaryDocumentDefs
                .FirstOrDefaultAsync(
                    bdd =>
                        bdd.PolicyId == policyId && bdd.DocumentKey == "IllustrationResult" &&
                        (int)bdd.DocumentType == (int)documentType);

            if (binaryDocumentDefEntity != null)
            {
                // The update path changes only ModifiedDate and the data bytes. CreatedDate and
                // DocumentName keep their original values.
                binaryDocumentDefEntity.ModifiedDate = DateTimeIPA.UtcNow;
                binaryDocumentDefEntity.BinaryDocumentData.DocumentData = _responseTools.ConvertCalcResponseToByteArray(calcResponse);
            }
            else
            {
                // The insert path sets CreatedDate but not ModifiedDate. It uses the same key as
                // the lookup above, so the next save for this policy and type updates this row.
                var newBinaryDocumentDefEntity = new BinaryDocumentDef
                {
                    PolicyId = policyId,
                    CreatedDate = DateTimeIPA.UtcNow,
                    DocumentKey = "IllustrationResult",
                    DocumentType = documentType,
                    DocumentName = "CalcResponseEntity",
                    BinaryDocumentData = new BinaryDocumentData {DocumentData = _responseTools.ConvertCalcResponseToByteArray(calcResponse)}
                };
                dbContext.BinaryDocumentDefs.Add(newBinaryDocumentDefEntity);
            }
        }

        /// <summary>
        /// Applies the clean-up XSLT, named by its embedded resource path, to the raw response
        /// string and returns the result as an XDocument.
        /// </summary>
        private XDocument CleanResponse(string response)
        {
            return _transformationTool.ApplyTransform(
                "FendeVan.Core.Engines.Illustration.Responses.Transformations.Templates.Clean_Response.xslt",
                response);
        }
    }
}
