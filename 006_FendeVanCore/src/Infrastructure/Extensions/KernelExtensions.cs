/*
 * Removes from a Ninject kernel every binding for type T whose metadata name equals the given
 * name.
 */
using System.Linq;
using Ninject;

namespace FendeVan.Core.Infrastructure.Extensions
{
  public static class KernelExtensions
  {
    public static void Unbind<T>( this IKernel kernel, string named )
    {
      // The match is exact and case-sensitive, and a null name matches bindings whose Name is
      // null.
      var bindings = from b in kernel.GetBindings(typeof (T))
                     where string.Equals( b.Metadata.Name, named )
                     select b;

      foreach (var binding in bindings)
      {
        kernel.RemoveBinding(binding);
      }
    }

  }
}
