/*
 * List of application access rights that adds one lookup by system id and type code.
 */
using System.Collections.Generic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    internal class DroitAccesApplicationEntityCollection : List<DroitAccesApplicationEntity>
    {

        public DroitAccesApplicationEntityCollection()
        {

        }

        /// <summary>
        /// Returns the first match in list order, or null when there is none. CodeTypePE is
        /// compared with ordinal, case-sensitive string equality.
        /// </summary>
        public DroitAccesApplicationEntity GetByIdSystemeAndCodeTypePTE(int idSysteme, string codeTypePTE)
        {

            DroitAccesApplicationEntity droitAccesApplicationEntity = null;
            droitAccesApplicationEntity = Find((DroitAccesApplicationEntity droitRecherche) => (droitRecherche.IdSysteme == idSysteme) && (droitRecherche.CodeTypePE == codeTypePTE));

            return droitAccesApplicationEntity;

        }

    }
}
