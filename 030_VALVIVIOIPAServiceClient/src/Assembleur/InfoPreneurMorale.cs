/*
 * Turns legal-entity business records into policyholder records that keep only the identifier and
 * the company name. The list method builds a new list in input order by calling the single-item
 * method on each record, so an empty input gives an empty list. Filtering on EstPreneur is left to
 * the caller.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public class InfoPreneurMorale : Interface.Assembleur.IInfoPreneurMorale
    {
        public IEnumerable<IInfoPreneurMorale> AssemblerPreneursMoral(IEnumerable<IInfoPersonneMorale> infoPersonnesMorale)
        {
            var infosPreneurMorale = new List<IInfoPreneurMorale>();
            foreach (var item in infoPersonnesMorale)
            {
                infosPreneurMorale.Add(AssemblerPreneurMoral(item));
            }

            return infosPreneurMorale;
        }

        public IInfoPreneurMorale AssemblerPreneurMoral(IInfoPersonneMorale ipaPersonneMorale)
        {
            return new BusinessEntity.InfoPreneurMorale
            {
                PersonneMoraleId = ipaPersonneMorale.PersonneMoraleId,
                RaisonSociale = ipaPersonneMorale.RaisonSocialeNom

            };
        }
    }
}
