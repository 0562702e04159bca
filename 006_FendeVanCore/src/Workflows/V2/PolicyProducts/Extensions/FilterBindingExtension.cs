/*
 * Reflection helpers for any object that read the BindAttribute instances declared directly on its
 * runtime type, ignoring inherited ones, to report whether any exist or to list their binding
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Extensions
{

    public static class FilterBindingExtension
    {

        /// <summary>
        /// Gets the binding attribute names filtering attributes that are not binding attributes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IList<string> GetBindingAttributeNames(this object obj)
        {
            if (!obj.ContainsBindAttribute())
            {
                // Returns null rather than an empty list when no BindAttribute is present, so
                // callers must check for null.
                return null;
            }
            return Attribute.GetCustomAttributes(obj.GetType(), false)
                .OfType<BindAttribute>()
                .Select(bindAttribute => bindAttribute.BindingName)
                .ToList();
        }

        public static bool ContainsBindAttribute(this object obj)
        {
            // A null receiver throws NullReferenceException at GetType.
            return  Attribute.GetCustomAttributes(obj.GetType(), false)
                    .OfType<BindAttribute>().Any();
        }

    }


}
