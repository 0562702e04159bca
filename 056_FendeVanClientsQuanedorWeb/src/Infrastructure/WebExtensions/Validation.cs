using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.WebExtensions
{
    /// <summary>
    /// Validation Helpers
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Validations the error message.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static MvcHtmlString ValidationErrorFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string error)
        {
            // The metadata is resolved here but only the expression text is used to look up model
            // state.
            var model = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // The expression text is relative to the current template, so HasError prefixes it
            // before the lookup.
            var modelName = ExpressionHelper.GetExpressionText(expression);

            // Returns the caller's error text as-is, wrapped so Razor does not encode it; when
            // there is no error the result is null and nothing is rendered.
            if (htmlHelper.HasError(model, modelName))
                return new MvcHtmlString(error);
            return null;
        }

        /// <summary>
        /// Determines whether [has error] [the specified HTML helper].
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="modelMetadata">The model metadata.</param>
        /// <param name="expression">The expression.</param>
        /// <returns>
        ///   <c>true</c> if [has error] [the specified HTML helper]; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasError(this HtmlHelper htmlHelper, ModelMetadata modelMetadata, string expression)
        {
            // Inside an editor template, "Name" becomes for example "Client.Name", which is the
            // key ModelState uses.
            string fieldName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(expression);
            FormContext formContext = htmlHelper.ViewContext.FormContext;

            // Outside a form there is no form context, so no error is reported even if ModelState
            // holds one.
            if (formContext == null)
                return false;

            if (!htmlHelper.ViewData.ModelState.ContainsKey(fieldName))
                return false;

            ModelState state = htmlHelper.ViewData.ModelState[fieldName];
            // A key can exist with no errors, for example after a value was bound successfully, so
            // only a non-empty error list counts.
            return (state != null && state.Errors != null && state.Errors.Count > 0);
        }
    }
}
