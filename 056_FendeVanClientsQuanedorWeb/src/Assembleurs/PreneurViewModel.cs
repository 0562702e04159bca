/*
 * Converts client information records from the client service into preneur view models, one per
 * record; the list method calls the single-record method for each item in input order.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class PreneurViewModel
    {
        public List<Models.PreneurViewModel> AssemblerListeInfoClient(IList<IInfoClient> infoClients)
        {
            List<Models.PreneurViewModel> listePreneurViewModel = new List<Models.PreneurViewModel>();

            foreach (IInfoClient infoClient in infoClients)
            {
                // Output keeps the input order and length; a null list throws at the foreach, and
                // a null item throws inside AssemblerInfoClient.
                listePreneurViewModel.Add(AssemblerInfoClient(infoClient));
            }

            return listePreneurViewModel;
        }

        public Models.PreneurViewModel AssemblerInfoClient(IInfoClient infoClient)
        {
            Models.PreneurViewModel preneurViewModel = new Models.PreneurViewModel();
            preneurViewModel.Age = infoClient.Age;
            preneurViewModel.DateNaissance = infoClient.DateNaissance;
            preneurViewModel.EstPreneur = infoClient.EstPreneur;
            preneurViewModel.Nom = infoClient.Nom;
            preneurViewModel.Initiale = infoClient.Initiale;
            // The view model's PreneurId comes from ParticipantId, not from a field with the same
            // name.
            preneurViewModel.PreneurId = infoClient.ParticipantId;
            preneurViewModel.InsuredId = infoClient.InsuredId;
            preneurViewModel.Prenom = infoClient.Prenom;

            return preneurViewModel;
        }
    }
}
