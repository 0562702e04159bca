using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Behaviors
{
    /// <summary>
    /// Only the string-name overload is overridden here, so the XmlDictionaryString overload keeps
    /// the base serializer without reference preservation.
    /// </summary>
    public class ReferencePreservingDataContractSerializerOperationBehavior : DataContractSerializerOperationBehavior
    {
        public ReferencePreservingDataContractSerializerOperationBehavior(OperationDescription operationDescription)
            : base(operationDescription) 
        {

        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return CreateDataContractSerializer(type, name, ns, knownTypes);
        }

        private static XmlObjectSerializer CreateDataContractSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            // Arguments are max items, ignore extension data, preserve object references, and
            // surrogate, in that order.
            return new DataContractSerializer(type, name, ns, knownTypes, Int32.MaxValue, false, true, null);
        }
    }
}
