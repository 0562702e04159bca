/*
 * Serves maximum rent requests. It rejects a negative income with error journal.116, and otherwise
 * passes the request to the workflow and wraps the two amounts in a response.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Support.Assemblers;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services;

namespace VALVIVIO.IPA.Service.Calcul.Support.Services
{
    public class MontantRenteMaximum : VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services.IMontantRenteMaximum
    {
        private readonly VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.IMontantRenteMaximum _montantRenteMaximumBW;
        private readonly VALVIVIO.IPA.Service.Calcul.Support.Assemblers.IMontantRenteMaximum _montantRenteMaximumAsembleur;
        public MontantRenteMaximum(VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.IMontantRenteMaximum montantRenteMaximumBW,VALVIVIO.IPA.Service.Calcul.Support.Assemblers.IMontantRenteMaximum montantRenteMaximumAsembleur)
        {
            _montantRenteMaximumBW = montantRenteMaximumBW;
            _montantRenteMaximumAsembleur = montantRenteMaximumAsembleur;
        }
        public MontantRenteMaximumReponse ObtenirMontantRenteMaximum(MontantRenteMaximumRequete requete)
        {
            // Zero income is accepted. Only negative income is turned into an error response, and
            // the workflow is not called.
            if (requete.MontantRevenu < 0 )
            {
                return _montantRenteMaximumAsembleur.AssemblerErreur(new MessageCalcul {NoMessage = "journal.116"});
            }

             // Exceptions from the workflow, such as an unknown family code, are not caught here
             // and propagate to the caller.
             var(montantRente, montantRenteAssuranceEmploi) = _montantRenteMaximumBW.Obtenir(requete);
             return _montantRenteMaximumAsembleur.AssemblerReponse(montantRente, montantRenteAssuranceEmploi);
        }
    }
}
