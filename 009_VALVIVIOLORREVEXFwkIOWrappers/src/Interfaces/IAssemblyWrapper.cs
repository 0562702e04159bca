/*
 * Contract for loading assemblies, finding the executing assembly's path and creating instances by
 * type name; the first two loaders return the _Assembly interface rather than Assembly.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IAssemblyWrapper
    {
        _Assembly Load(string path);
        _Assembly ChargerDepuisFichier(string cheminCompletFichierAssembly);

        Assembly ChargerParReflection(string cheminAssembly);
        string ObtenirCheminAssemblyEnExecution();
        object CreerInstance(string assemblyFullyQualifiedName);
    }
}
