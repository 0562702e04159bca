/*
 * Replaces the data contract serializer chosen for an operation with one that preserves object
 * references, allows up to Int32.MaxValue items in an object graph and does not ignore extension
 * data. Both CreateSerializer overloads build the same configuration, and the string-name overload
 * goes through a private helper. The settings match those of
 * ReferencePreservingDataContractSerializerOperationBehavior in the same namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.ServiceModel.Description;

namespace Behaviors
{
    public class Behaviors : DataContractSerializerOperationBehavior
    {
        public Behaviors(System.ServiceModel.Description.OperationDescription operation)
            : base(operation)
        {
        }

        /// <summary>
        /// Both overloads are overridden, so reference preservation applies whichever form of name
        /// the framework passes in, plain string or XmlDictionaryString.
        /// </summary>
        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return CreateDataContractSerializer(type, name, ns, knownTypes);
        }

        private static XmlObjectSerializer CreateDataContractSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, name, ns, knownTypes,
                                              Int32.MaxValue, // max items
                                              false,          // ignore extension data
                                              true,           // preserve object reference
                                              null);          // no data contract surrogate
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, name, ns, knownTypes,
                                              Int32.MaxValue, // max items
                                              false,          // ignore extension data
                                              true,           // preserve object reference
                                              null);          // no data contract surrogate
        }
    }
}
