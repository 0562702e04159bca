/*
 * Supplies the serializer that ReferencePreservingDataContractFormatAttribute installs on an
 * operation. Every DataContractSerializer it creates preserves object references, so an object
 * reached twice in a graph is written once and then referenced, and cyclic graphs can be
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Behaviors
{
    /// <summary>
    /// Both the string-name and XmlDictionaryString overloads are overridden here, so each creates
    /// a serializer with reference preservation.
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

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            // The arguments in order are: at most Int32.MaxValue items in the object graph,
            // extension data not ignored, object references preserved, and no surrogate.
            return new DataContractSerializer(type, name, ns, knownTypes, Int32.MaxValue, false, true, null);
        }

        /// <summary>
        /// Uses the same settings as the XmlDictionaryString overload, so a change to one should be
        /// copied to the other.
        /// </summary>
        private static XmlObjectSerializer CreateDataContractSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, name, ns, knownTypes, Int32.MaxValue, false, true, null);
        }
    }
}
