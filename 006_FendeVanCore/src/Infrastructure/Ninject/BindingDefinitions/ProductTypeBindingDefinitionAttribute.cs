using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants;

namespace FendeVan.Core.Infrastructure.Ninject.BindingDefinitions
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ProductTypeBindingDefinitionAttribute : BindAttribute
    {
        public ProductTypeBindingDefinitionAttribute() : base(null)
        {
            // The binding priority is set to ProductType for every instance of this attribute.
            Priority = BindingPriority.ProductType;
        }

        private string _bindingName;
        public override string BindingName
        {
            get
            {
                // The binding name is composed from the product type. For example, product type X
                // gives "X", and with BindingName "Y" gives "X_Y", which matches the "prefix_name"
                // lookup in FendeVanKernel.
                if (string.IsNullOrEmpty(_bindingName))
                {
                    return PolicyProductTypeBinding.ToString();
                }
                return $"{PolicyProductTypeBinding}_{_bindingName}";
            }
            set
            {
                _bindingName = value;
            }
        }
        public PolicyProductType PolicyProductTypeBinding { get; set; }
    }
}
