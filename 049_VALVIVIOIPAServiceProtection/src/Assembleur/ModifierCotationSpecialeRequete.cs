/*
 * Applies special-quotation edits from an observable business entity onto a platform coverage,
 * copying only the properties that the entity reports as changed. Turning the special-quotation
 * flag off restores the adjustment values from the supplied platform configuration and clears the
 * equivalent-rating fields and ShortName. Because that reset runs first, any adjustment values
 * changed in the same edit overwrite the restored defaults.
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using DI = VALVIVIO.IPA.Service.Protection.Interface;
using EntiteExt = FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;
using System.Linq;
using BE = VALVIVIO.IPA.Service.Protection.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class ModifierCotationSpecialeRequete : DI.Assembleur.IModifierCotationSpecialeRequete
    {
        /// <summary>
        /// Names in Changements are matched as literal strings, and several map to differently
        /// named targets, such as TauxEquivalent to StatutEquivalent and DateTarification to
        /// IPA_DateTarification. A source that is not IObservable changes nothing and yields an
        /// empty sequence.
        /// </summary>
        public IEnumerable<string> AjusterCotationSpeciale(DI.BusinessEntity.ICotationSpeciale source,
            EntiteExt.IPACoverageEx destination,
            ReponseService<IPAPolicyProductConfiguration> reponseObtnConfigPlateforme)
        {
            if (source is IObservable reponse)
            {
                if (reponse.Changements.Contains("EstCotationSpeciale"))
                {
                    destination.EstCotationSpeciale = source.EstCotationSpeciale.Value;
                    // Only a false flag triggers the reset, and this is the only place the
                    // configuration response is read. Example: with Changements
                    // {EstCotationSpeciale, PourcentageAjustementPrime} and the flag false, the
                    // percentage is first set from configuration and then replaced by the source
                    // value.
                    if (source.EstCotationSpeciale != null && (bool)!source.EstCotationSpeciale)
                    {
                        destination.PourcentageAjustementPrime = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime;
                        destination.DureeAjustementPrime = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime;
                        destination.PoucentageAjustementCommission = reponseObtnConfigPlateforme.Donnees.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission;
                        destination.IPA_DateTarification = default;
                        destination.AgeEquivalent = default;
                        destination.SexeEquivalent = default;
                        destination.StatutEquivalent = default;
                        destination.ShortName = null;
                    }
                }

                if (reponse.Changements.Contains("PourcentageAjustementPrime"))
                {
                    destination.PourcentageAjustementPrime = source.PourcentageAjustementPrime;
                }

                if (reponse.Changements.Contains("DureeAjustementPrime"))
                {
                    destination.DureeAjustementPrime = source.DureeAjustementPrime;
                }

                if (reponse.Changements.Contains("PourcentageAjustementCommission"))
                {
                    destination.PoucentageAjustementCommission = source.PourcentageAjustementCommission;
                }

                if (reponse.Changements.Contains("DateTarification"))
                {
                    destination.IPA_DateTarification = source.DateTarification;
                }

                if (reponse.Changements.Contains("SexeEquivalent"))
                {
                    destination.SexeEquivalent = Transcodeur.ConvertirGenre(source.SexeEquivalent);
                }

                if (reponse.Changements.Contains("AgeEquivalent"))
                {
                    destination.AgeEquivalent = source.AgeEquivalent;
                }

                if (reponse.Changements.Contains("TauxEquivalent"))
                {
                    destination.StatutEquivalent = source.TauxEquivalent;
                }

                // Checks the destination flag, which already holds any change made above. A plan
                // code is therefore stored as ShortName only while special quotation is on, and
                // turning it off in the same edit keeps ShortName null.
                if (reponse.Changements.Contains("CodeDePlan") && destination.EstCotationSpeciale)
                {
                    destination.ShortName = source.CodeDePlan;
                }

                // Returns all reported change names, whether or not they were mapped.
                return reponse.Changements;
            }
            return Enumerable.Empty<string>();
        }
    }
}
