/*
 * Wraps the grouped policyholder data returned by a policyholder lookup, as a single settable
 * property.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
namespace VALVIVIO.IPA.Service.Client.BusinessEntity.Reponse
{
    public class ObtenirPreneursReponse : IObtenirPreneursReponse
    {
        public IInfoPreneurs InfoPreneur { get; set; }
    }
}
