/*
 * Serializable calculation message carrying a number, a severity, a protection id and untyped
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Core.Models.Models.Calcul
{
    [Serializable]
    public class Message
    {
        /// <summary>
        /// Starts Parametres as an empty list so callers can add to it directly.
        /// </summary>
        public Message()
        {
            Parametres = new List<object>();
        }
        public string NoMessage { get; set; }
        public string Severite { get; set; }
        public List<object> Parametres { get; set; }
        public string IdProtection { get; set; }
    }
}
