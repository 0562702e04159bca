/*
 * Contract that builds a dictionary of StatutFumeur entries, keyed and valued by string, for a
 * given age.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    public interface IListeStatutFumeur
    {
        Dictionary<string, string> FaireLaListe(int age);
    }
}
