/*
 * Applies a special-quotation update to a stored policy, copying only the properties the source
 * records as changed.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using System.Collections.Generic;
using System.Linq;
using IObservable = FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur.IObservable;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    public class ModifierCotationSpecialePoliceRequete : IModifierCotationSpecialePoliceRequete
    {
        public IEnumerable<string> AjusterCotationSpecialePolice(Interface.BusinessEntity.ICotationSpecialePolice source, FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx destination)
        {
            // Only a source that implements IObservable is applied; any other source changes
            // nothing and yields an empty list.
            IObservable observable = source as IObservable;
            if (observable != null)
            {
                // Changes are matched by property name via nameof, so a changed flag is copied
                // even when its new value is false, and unchanged flags keep the policy's stored
                // value.
                if (observable.Changements.Contains(nameof(source.EstCotationSpeciale)))
                {
                    destination.EstCotationSpeciale = source.EstCotationSpeciale;
                }

                if (observable.Changements.Contains(nameof(source.AppliquerFraisPoliceSecondaire)))
                {
                    destination.AppliquerFraisPoliceSecondaire = source.AppliquerFraisPoliceSecondaire;
                }

                if (observable.Changements.Contains(nameof(source.DesactiverCalculRabais)))
                {
                    destination.DesactiverCalculRabais = source.DesactiverCalculRabais;
                }

                return observable.Changements;
            }

            return Enumerable.Empty<string>();
        }
    }
}
