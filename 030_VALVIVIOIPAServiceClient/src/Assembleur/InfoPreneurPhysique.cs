/*
 * Turns client business records into individual policyholder records that hold only the
 * participant identifier, first name and last name. The list method calls the single-item method
 * for each client and returns a new list in the same order. An empty input gives an empty list,
 * and callers filter on EstPreneur beforehand.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public class InfoPreneurPhysique : Interface.Assembleur.IInfoPreneurPhysique
    {
        public IEnumerable<IInfoPreneurPhysique> AssemblerPreneursPhysique(IEnumerable<IInfoClient> infosClient)
        {        
            var infosPreneurPhysique = new List<IInfoPreneurPhysique>();
            foreach (var infoPreneur in infosClient)
            {
                infosPreneurPhysique.Add(AssemblerPreneurPhysique(infoPreneur));
            }

            return infosPreneurPhysique;
        }

        public IInfoPreneurPhysique AssemblerPreneurPhysique(IInfoClient infoClient)
        {
            return new BusinessEntity.InfoPreneurPhysique
            {
                participantId = infoClient.ParticipantId,
                PrenomPreneur = infoClient.Prenom,
                NomPreneur = infoClient.Nom                
            };
        }
    }
}
