/*
 * Maps between the stored Insured entity with its participant and the client business entity, in
 * both directions. AssemblerInsured needs an insured whose Participant is loaded and is an
 * IPAParticipantEx, because it reads the preneur flag through a cast. ExtraireInsured builds a new
 * Insured with an IPAParticipantEx participant for the reverse path. The underwriting class is
 * translated through Transcodeur both ways.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public class InfoClient : Interface.Assembleur.IInfoClient
    {
        public IInfoClient AssemblerInsured(Insured entityInsured)
        {
            var infoClient = new BusinessEntity.InfoClient();
            infoClient.InsuredId = entityInsured.InsuredId;
            infoClient.ParticipantId = entityInsured.Participant.ParticipantId;
            infoClient.DateNaissance = entityInsured.Participant.DateOfBirth;
            infoClient.Sexe = entityInsured.Participant.Gender;
            infoClient.EstFumeur = entityInsured.TobaccoUse;
            infoClient.EstPreneur = ((IPAParticipantEx)entityInsured.Participant).IPA_EstPreneur;
            infoClient.Nom = entityInsured.Participant.LastName;
            infoClient.Prenom = entityInsured.Participant.FirstName;
            infoClient.Initiale = entityInsured.Participant.MiddleName;

            // UwClass is nullable, so when it is absent the preferred class keeps its default and
            // is not passed to the converter.
            if (entityInsured.UwClass != null)
                infoClient.classePreferentiel = Transcodeur.Convertir(entityInsured.UwClass.Value);

            return infoClient;
        }

        public Insured ExtraireInsured(IInfoClient client)
        {
            var assure = new Insured();
            // The participant is created as IPAParticipantEx so that the cast below, which sets
            // the preneur flag, succeeds.
            assure.Participant = new IPAParticipantEx();
         
            assure.InsuredId = client.InsuredId;
            assure.Participant.ParticipantId = client.ParticipantId;
            assure.Participant.HasDateOfBirth = true;
            assure.Participant.DateOfBirth = client.DateNaissance;
            assure.Participant.Gender = client.Sexe;
            // EstFumeur must hold a value here, because reading Value on an empty nullable throws
            // InvalidOperationException.
            assure.TobaccoUse = client.EstFumeur.Value;
            ((IPAParticipantEx)assure.Participant).IPA_EstPreneur = client.EstPreneur;
            assure.Participant.LastName = client.Nom;
            assure.Participant.FirstName = client.Prenom;
            
            assure.UwClass = Transcodeur.Convertir(client.classePreferentiel);
            return assure;
        }
    }
}
