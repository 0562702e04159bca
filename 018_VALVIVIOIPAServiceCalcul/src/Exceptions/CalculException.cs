/*
 * An exception that carries either one calculation message, whose number becomes the exception
 * message, or a list of them. The list form leaves MessageCalcul null and keeps the default
 * message.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Exceptions
{
    public class CalculException : Exception
    {
        public IMessageCalcul MessageCalcul { get; set; }

        public List<IMessageCalcul> MessageCalculs { get; set; }

        public CalculException(IMessageCalcul messageCalcul) : base(messageCalcul.NoMessage)
        {
            MessageCalcul = messageCalcul;
        }

        public CalculException(List<IMessageCalcul> messageCalculs)
        {
            MessageCalculs = messageCalculs;
        }
    }
}
