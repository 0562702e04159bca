/*
 * Turns the first invalid model-state entry into a 406 HttpResponseException, which the error
 * middleware renders as JSON.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using VALVIVIO.APA.Generic.Exceptions;
using VALVIVIO.APA.Generic.Filters;


namespace VALVIVIO.APA.Generic
{
    public static class Utility
    {
        #region Methods
        /// <summary>
        /// Does nothing when the state is valid; otherwise only the first key marked Invalid is
        /// reported. For example, key id with raw value abc gives "'abc' is not a valid value for
        /// the parameter 'id'".
        /// </summary>
        public static void ValidModelState(ModelStateDictionary ModelState)
       {
           if (!ModelState.IsValid)
           {
               var keys = ModelState.Keys;

               foreach (var key in keys)
               {
                   if (ModelState[key].ValidationState == ModelValidationState.Invalid)
                   {
                       throw new HttpResponseException(HttpStatusCode.NotAcceptable, string.Format("Not acceptable, '{0}' is not a valid value for the parameter '{1}'.", ModelState[key].RawValue, key));
                   }
               }
           }
       }
       #endregion /Methods
    }
}
