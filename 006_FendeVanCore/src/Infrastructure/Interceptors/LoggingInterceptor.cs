/*
 * Writes debug log lines around each handler call. Before the call it logs the handler name, the
 * request type and the request's parameters as serialized by the injected tool; after the call it
 * logs an END line with the same names, and the response data is not written. The sync and async
 * pairs log the same text, and the async ones contain no awaits, so they complete synchronously.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class LoggingInterceptor : RequestInterceptor
    {
        private readonly ISerializationTool serializationTool;
        private static readonly ILog log = LogManager.GetCurrentClassLogger();

        public LoggingInterceptor(ISerializationTool serializationTool)
        {
            this.serializationTool = serializationTool;
        }

        public override void AfterInvoke(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            log.Debug("Core method call [" + requestHandler.Name + " - " + requestType.FullName + "] END");
        }

        public override async Task AfterInvokeAsync(MethodInfo requestHandler, object request, Type requestType, object responseData)
        {
            log.Debug("Core method call [" + requestHandler.Name + " - " + requestType.FullName + "] END");
        }

        public override void BeforeInvoke(MethodInfo requestHandler, object request, Type requestType)
        {
            // GetParams decides which parts of the request reach the log; the serialized message
            // is built before log.Debug is called, so that work is done whatever level is enabled.
            var toSerialize = RequestHelper.GetParams(request);
            log.Debug("Core method call [" + requestHandler.Name + " - " + requestType.FullName + "] - Parameters [" + serializationTool.Serialize(toSerialize) + "]");
        }

        public override async Task BeforeInvokeAsync(MethodInfo requestHandler, object request, Type requestType)
        {
            var toSerialize = RequestHelper.GetParams(request);
            log.Debug("Core method call [" + requestHandler.Name + " - " + requestType.FullName + "] - Parameters [" + serializationTool.Serialize(toSerialize) + "]");
        }
    }
}
