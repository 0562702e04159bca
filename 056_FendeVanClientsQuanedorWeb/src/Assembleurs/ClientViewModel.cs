/*
 * Maps client records from the client service into client view models, either one at a time or as
 * a list. Each model gets fixed defaults for the selected class and the new flag, plus the smoker
 * status choices that fit the client's age.
 */
namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    using System.Collections.Generic;
    using Models;
    using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
    using Web.BusinessComponents.Interface;
    using Web.Infrastructure.AutoMapper;

    public class ClientViewModel
    {
        private readonly IListeStatutFumeur _listeStatutFumeur;

        public ClientViewModel(IListeStatutFumeur listeStatutFumeur)
        {
            _listeStatutFumeur = listeStatutFumeur;
        }

        /// <summary>
        /// Keeps the input order, and an empty list gives an empty result.
        /// </summary>
        public List<Models.ClientViewModel> AssemblerListeInfoClient(IList<IInfoClient> infoClients)
        {
            var liste = new List<Models.ClientViewModel>();

            foreach (var infoClient in infoClients)
            {
                liste.Add(AssemblerInfoClient(infoClient));
            }
            return liste;
        }

        public Models.ClientViewModel AssemblerInfoClient(IInfoClient infoClient)
        {
            // Every mapped client starts as not new with an empty selected class. Sex and tobacco
            // use are converted through GlobalMapping.
            var client = new Models.ClientViewModel 
            {
                Age = infoClient.Age,
                AgePlusProche = infoClient.AgePlusProche,
                ClasseSelectionnee = "",
                ClientId = infoClient.InsuredId,
                DateNaissance = infoClient.DateNaissance,
                EstNouveau = false,
                EstPreneur = infoClient.EstPreneur,
                Nom = infoClient.Nom,
                Prenom = infoClient.Prenom,
                Initiale = infoClient.Initiale,
                Sexe = GlobalMapping.ConvertirGenre(infoClient.Sexe),
                Statut = GlobalMapping.ConvertirTobaccoUse(infoClient.EstFumeur)
            };
            // This must run after the initializer, because the smoker status list is built from
            // the age just copied into client.
            client.StatutsFumeur = _listeStatutFumeur.FaireLaListe(client.Age);
            return client;
        }
    }
}
