using System;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants;

namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions
{
    /// <summary>
    /// Marks a class to be bound in the kernel by the "SharedBindingGenerator" (see
    /// AttributeBindingModule). The target is a binding name (string or enum value) or the service
    /// type to bind; without a service type the class is bound to each interface it implements,
    /// or to itself when it implements none or when BindToSelf is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class BindAttribute : Attribute
    {
        public BindAttribute(object target = null)
        {
            if (target is System.Type serviceType)
            {
                ServiceType = serviceType;
            }
            else if (target != null)
            {
                BindingName = target.ToString();
            }
        }

        public BindAttribute(string name)
        {
            BindingName = name;
        }

        /// <summary>
        /// Name of the binding; null or empty gives an unnamed binding.
        /// </summary>
        public virtual string BindingName { get; set; }

        /// <summary>
        /// Service the class is bound to; null binds every interface of the class.
        /// </summary>
        public System.Type ServiceType { get; set; }

        /// <summary>
        /// Binds the class to itself as well as to its interfaces.
        /// </summary>
        public bool BindToSelf { get; set; }

        public BindingScope BindingScope { get; set; }

        public BindingPriority Priority { get; set; }
    }
}
