/*
 * Builds the fund-placement view models for a portfolio screen. Each placement becomes a
 * FondViewModel that carries its chosen fund and allocation, along with the list of funds the user
 * can pick from. ObtenirListeFondPlacement builds that list with fund names in the requested
 * language. AssemblerPortefeuille does this for a whole list of placements, while AssemblerFond
 * does it for a single placement.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class DepotEtPlacementViewModel : IDepotEtPlacementViewModel
    {
        public PortefeuilleViewModel AssemblerPortefeuille(List<IPAPlacement> listePlacement, List<IPAFonds> listeFondsDisponibles, string codeLangue)
        {
            List<FondViewModel> listeFondsPlacement = new List<FondViewModel>();
            FondViewModel fp;

            // The list is built once and assigned to every FondViewModel below, so all placements
            // share the same list instance.
            List<FondPlacementViewModel> listeFondPlacement = ObtenirListeFondPlacement(listeFondsDisponibles, codeLangue);

            // Placements are emitted in ascending Ordre, not in the order received.
            foreach (IPAPlacement plac in listePlacement.OrderBy(ob => ob.Ordre))
            {
                fp = new FondViewModel()
                {
                    IdPlacement = plac.IdPlacement,
                    IdPlacementSelectionne = plac.IdFonds,
                    ListeFondPlacement = listeFondPlacement,
                    Repartition = plac.Repartition
                };
                
                listeFondsPlacement.Add(fp);
            }

            PortefeuilleViewModel pvm = new PortefeuilleViewModel() { ListeFond = listeFondsPlacement };
            
            return pvm;
        }

        public FondViewModel AssemblerFond(IPAPlacement placement, List<IPAFonds> listeFondsDisponibles, string codeLangue)
        {
            FondViewModel fondViewModel;

            List<FondPlacementViewModel> listeFondPlacement = ObtenirListeFondPlacement(listeFondsDisponibles, codeLangue);

            fondViewModel = new FondViewModel()
            {
                IdPlacement = placement.IdPlacement,
                IdPlacementSelectionne = placement.IdFonds,
                ListeFondPlacement = listeFondPlacement,
                Repartition = placement.Repartition
            };

            return fondViewModel;
        }

        private List<FondPlacementViewModel> ObtenirListeFondPlacement(List<IPAFonds> listeFondsDisponibles, string codeLangue)
        {
            List<FondPlacementViewModel> listeFondPlacement = new List<FondPlacementViewModel>();
            FondPlacementViewModel fp;

            foreach (IPAFonds fonds in listeFondsDisponibles)
            {
                fp = new FondPlacementViewModel()
                {
                    CodeCategorie = fonds.CodeCategorie,
                    NomPlan = fonds.IPAFondsNoms.FirstOrDefault(fod => fod.CodeLangue == codeLangue).Nom,
                    IdFond = fonds.IdFonds
                };

                listeFondPlacement.Add(fp);
            }

            return listeFondPlacement;
        }
    }
}
