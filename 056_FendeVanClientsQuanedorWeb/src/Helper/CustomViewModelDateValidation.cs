/*
 * Binds a request value to T by converting its raw text with the type's TypeDescriptor converter,
 * and hands a missing or empty value to the default MVC binding. A failed conversion adds a
 * localized error message formatted with the field's display name, and yields default(T).
 */
namespace FendeVan.Clients.Quanedor.Web.Helper
{
    using System.ComponentModel;
    using System.Resources;
    using System.Web.Mvc;
    using FendeVan.Clients.Quanedor.Web.Properties;

   


    public class CustomViewModelDateValidation<T>:DefaultModelBinder {
        public override object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var provider = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            if (!string.IsNullOrEmpty(provider?.AttemptedValue))
            {
                T model = default(T);
                try
                {
                    model = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(provider.AttemptedValue); 
                }
                catch
                {
                    bindingContext.ModelState.AddModelError(bindingContext.ModelName,
                        string.Format(Labels.message_IPA0175, bindingContext.ModelMetadata.DisplayName));
                    // Storing the raw attempted value lets the form show again what the user
                    // typed, not the empty default.
                    bindingContext.ModelState.SetModelValue(bindingContext.ModelName, provider);
                }

                return model;
            }

            return base.BindModel(controllerContext, bindingContext);
        }

      }
}
