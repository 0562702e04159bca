/*
 * Wraps System.Reflection so callers can load an assembly by name, from a file path or for
 * reflection only, read the executing assembly's location, and create an object from a type name.
 */
using System;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Reflection;
using System.Runtime.InteropServices;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class AssemblyWrapper : IAssemblyWrapper
    {
        public _Assembly Load(string path) => Assembly.Load(path);

        public _Assembly ChargerDepuisFichier(string cheminCompletFichierAssembly) => Assembly.LoadFrom(cheminCompletFichierAssembly);
         
        public Assembly ChargerParReflection(string cheminAssembly) => Assembly.ReflectionOnlyLoad(cheminAssembly);

        public string ObtenirCheminAssemblyEnExecution() =>
                           Assembly.GetExecutingAssembly().Location;

        public object CreerInstance(string assemblyFullyQualifiedName)
        {
            Type classType = Type.GetType(assemblyFullyQualifiedName);
            // Type.GetType returns null for an unknown name, so this raises TypeLoadException
            // carrying that name instead of passing null to Activator.
            if (classType == null) throw new TypeLoadException(assemblyFullyQualifiedName);

             return Activator.CreateInstance(classType);
        }
    }
}
