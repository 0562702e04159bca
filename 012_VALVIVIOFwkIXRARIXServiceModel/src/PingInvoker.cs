/*
 * Runs the Ping operation synchronously: Invoke ignores the instance and inputs, returns the local
 * current time from Ping and gives back no outputs, while the asynchronous pair throws
 * NotSupportedException.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel
{

    internal class PingInvoker : IOperationInvoker
    {
        #region Constructors

        public PingInvoker()
        {
        }

        #endregion

        public object[] AllocateInputs()
        {
            // Two empty slots are allocated for the inputs, though Invoke reads none of them.
            return new object[2] ;
        }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            outputs = (object[])Array.CreateInstance(typeof(object), 0);
            return Ping();
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public bool IsSynchronous
        {
            // Being true, the dispatcher calls Invoke and never the Begin/End pair.
            get { return true; }
        }

        public static DateTime Ping()
        {
            return DateTime.Now;
        }
    }
}
