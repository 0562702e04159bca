/*
 * Serializable wrapper around a list of Message objects; the constructor makes the list empty
 * rather than null.
 */
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Core.Models.Models.Calcul
{
    [Serializable]
    public class Messages
    {
        public Messages()
        {
            ListeMessage = new List<Message>();
        }
        public List<Message> ListeMessage { get; set; }
    }
}
