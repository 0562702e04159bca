/*
 * Carries one calculation message: its number, severity, related protection id and a list of
 * parameter values.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.BusinessEntities
{
    public class MessageCalcul : IMessageCalcul
    {
        public string NoMessage { get; set; }
        public string Severite { get; set; }
        public string IdProtection { get; set; }
        public List<object> Parametres { get; set; }
    }
}
