/*
 * Packages a computed age, a return code and messages into a service response. Success depends
 * only on the return code, so a code of 3 gives EstSucces false while Donnees still carries the
 * age.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public interface IAge
    {
        ReponseService<CalculerAgeReponse> AssemblerCalculAgeReponse(int age, int codeRetour, List<Message> messages);
    }
    public class Age : IAge
    {
        public ReponseService<CalculerAgeReponse> AssemblerCalculAgeReponse(int age, int codeRetour, List<Message> messages)
        {

            var donnees = new CalculerAgeReponse
            {
                Age = age
            };

            var reponse = new ReponseService<CalculerAgeReponse>
            {
                Donnees = donnees,
                EstSucces = codeRetour == 0,
                Messages = messages
            };

            return reponse;
        }
    }
}
