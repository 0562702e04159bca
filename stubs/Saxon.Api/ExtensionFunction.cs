// Stand-in for Saxon-HE's integrated extension functions (ExtensionFunctionDefinition,
// ExtensionFunctionCall, DynamicContext), not served by any registry here. Each registered
// function becomes a method, named after its local name, of an extension object that
// XslCompiledTransform calls for the function's namespace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.XPath;

namespace Saxon.Api
{
    /// <summary>Describes an extension function: its name, arity and types, and makes its calls.</summary>
    public abstract class ExtensionFunctionDefinition
    {
        public abstract QName FunctionName { get; }

        public abstract int MinimumNumberOfArguments { get; }

        public abstract int MaximumNumberOfArguments { get; }

        public abstract XdmSequenceType[] ArgumentTypes { get; }

        public abstract XdmSequenceType ResultType(XdmSequenceType[] ArgumentTypes);

        public abstract ExtensionFunctionCall MakeFunctionCall();
    }

    /// <summary>One call of an extension function.</summary>
    public abstract class ExtensionFunctionCall
    {
        public abstract IXdmEnumerator Call(IXdmEnumerator[] arguments, DynamicContext context);
    }

    /// <summary>The context of a call.</summary>
    public class DynamicContext
    {
        /// <summary>
        /// Unlike Saxon, where the dynamic context exposes the caller's context item, this stub's
        /// context carries nothing, so a function cannot see the focus.
        /// </summary>
        internal DynamicContext()
        {
        }
    }

    /// <summary>
    /// Builds, per namespace, an object whose public methods XslCompiledTransform calls by name
    /// and argument count; each method hands its arguments to the function's call.
    /// </summary>
    internal static class ExtensionObjects
    {
        private static readonly ModuleBuilder Module = AssemblyBuilder
            .DefineDynamicAssembly(new AssemblyName("Saxon.Api.ExtensionObjects"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("Saxon.Api.ExtensionObjects");

        private static int typeCount;

        internal static IDictionary<string, object> Build(IList<ExtensionFunctionDefinition> functions)
        {
            var result = new Dictionary<string, object>();
            foreach (var group in functions.GroupBy(f => f.FunctionName.Uri))
            {
                result[group.Key] = BuildObject(group.ToList());
            }
            return result;
        }

        private static object BuildObject(List<ExtensionFunctionDefinition> functions)
        {
            TypeBuilder type;
            lock (Module)
            {
                type = Module.DefineType("ExtensionObject" + (++typeCount), TypeAttributes.Public | TypeAttributes.Class);
            }
            var invoker = type.DefineField("Invoker", typeof(Func<int, object[], object>), FieldAttributes.Public);
            var invoke = typeof(Func<int, object[], object>).GetMethod("Invoke");
            var defined = new HashSet<string>();

            for (int index = 0; index < functions.Count; index++)
            {
                var function = functions[index];
                int min = function.MinimumNumberOfArguments;
                int max = Math.Max(min, function.MaximumNumberOfArguments);
                for (int arity = min; arity <= max; arity++)
                {
                    // A later function with the same name and arity is not reachable, as in Saxon.
                    if (!defined.Add(function.FunctionName.LocalName + "/" + arity))
                    {
                        continue;
                    }

                    var method = type.DefineMethod(function.FunctionName.LocalName, MethodAttributes.Public, typeof(object),
                        Enumerable.Repeat(typeof(object), arity).ToArray());
                    var il = method.GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldfld, invoker);
                    il.Emit(OpCodes.Ldc_I4, index);
                    il.Emit(OpCodes.Ldc_I4, arity);
                    il.Emit(OpCodes.Newarr, typeof(object));
                    for (int i = 0; i < arity; i++)
                    {
                        il.Emit(OpCodes.Dup);
                        il.Emit(OpCodes.Ldc_I4, i);
                        il.Emit(OpCodes.Ldarg, i + 1);
                        il.Emit(OpCodes.Stelem_Ref);
                    }
                    il.Emit(OpCodes.Callvirt, invoke);
                    il.Emit(OpCodes.Ret);
                }
            }

            var instance = Activator.CreateInstance(type.CreateType());
            Func<int, object[], object> call = (index, args) => Call(functions[index], args);
            instance.GetType().GetField("Invoker").SetValue(instance, call);
            return instance;
        }

        private static object Call(ExtensionFunctionDefinition function, object[] args)
        {
            IXdmEnumerator[] arguments = args.Select(a => (IXdmEnumerator)FromXslt(a).GetEnumerator()).ToArray();
            // This stub asks the definition for a new call object on every invocation and passes
            // it a new, empty context. Saxon instead makes one call object per call site when the
            // stylesheet is compiled.
            IXdmEnumerator result = function.MakeFunctionCall().Call(arguments, new DynamicContext());

            var items = new List<XdmItem>();
            while (result.MoveNext())
            {
                items.Add((XdmItem)result.Current);
            }
            return ToXslt(new XdmValue(items));
        }

        /// <summary>An XSLT value (string, number, boolean, node or node-set) as a sequence.</summary>
        private static XdmValue FromXslt(object value)
        {
            if (value is string)
            {
                return new XdmAtomicValue((string)value);
            }
            if (value is double)
            {
                return new XdmAtomicValue((double)value);
            }
            if (value is bool)
            {
                return new XdmAtomicValue((bool)value);
            }
            if (value is XPathNavigator)
            {
                return new XdmNode(((XPathNavigator)value).Clone());
            }
            var nodes = new List<XdmItem>();
            foreach (XPathNavigator node in (XPathNodeIterator)value)
            {
                nodes.Add(new XdmNode(node.Clone()));
            }
            return new XdmValue(nodes);
        }

        /// <summary>
        /// A sequence as an XSLT value: one atomic value as itself, atomic values joined with
        /// spaces, nodes as a node-set; the empty sequence as an empty string.
        /// </summary>
        internal static object ToXslt(XdmValue value)
        {
            var items = value.Items;
            // Unlike Saxon, which hands the caller the sequence itself, this stub flattens the
            // result. The empty sequence becomes an empty string. A sequence of several atomic
            // values becomes one space-joined string, so a two-item result of "a" and 1.0 reads "a
            // 1". A mix of nodes and atomic values uses each node's string value.
            if (items.Count == 0)
            {
                return string.Empty;
            }
            if (items.All(i => i is XdmNode))
            {
                return new NodeIterator(items.Cast<XdmNode>().Select(n => n.Navigator).ToList());
            }
            if (items.Count == 1)
            {
                return ((XdmAtomicValue)items[0]).Value;
            }
            return string.Join(" ", items.Select(i => i is XdmNode ? ((XdmNode)i).Navigator.Value : i.ToString()));
        }

        private class NodeIterator : XPathNodeIterator
        {
            private readonly List<XPathNavigator> nodes;
            private int position;

            internal NodeIterator(List<XPathNavigator> nodes)
            {
                this.nodes = nodes;
            }

            public override XPathNodeIterator Clone()
            {
                return new NodeIterator(nodes) { position = position };
            }

            public override XPathNavigator Current
            {
                get { return position == 0 ? null : nodes[position - 1]; }
            }

            public override int CurrentPosition
            {
                get { return position; }
            }

            public override bool MoveNext()
            {
                if (position >= nodes.Count)
                {
                    return false;
                }
                position++;
                return true;
            }
        }
    }
}
