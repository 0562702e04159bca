/*
 * Builds the request and response objects for fetching a policy's policyholders. The request
 * carries only the policy identifier. The response holds a reference to the InfoPreneurs it is
 * given, without checking it.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Client.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.Assembleur;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public class Preneurs : IPreneurs
    {
        public Interface.BusinessEntity.Reponse.IObtenirPreneursReponse AssemblerObtenirPreneursReponse(IInfoPreneurs infoPreneur)
        {
            return new ObtenirPreneursReponse
            {
                InfoPreneur = infoPreneur
            };
        }

        public IObtenirPreneursRequete AssemblerObtenirPreneurRequete(int policeId)
        {
            return new ObtenirPreneursRequete { PoliceId = policeId };
        }
    }
}
