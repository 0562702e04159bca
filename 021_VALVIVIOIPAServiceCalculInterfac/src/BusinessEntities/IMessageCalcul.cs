/*
 * A calculation message with a number, severity, protection id and untyped parameters, collected
 * in Tableau.MessagesCalcul and passed to IReply.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public interface IMessageCalcul
    {                       
        string NoMessage { set; get; }

        string Severite { set; get; }

        string IdProtection { set;get;}

        List<object> Parametres { set; get; }
    }
}
