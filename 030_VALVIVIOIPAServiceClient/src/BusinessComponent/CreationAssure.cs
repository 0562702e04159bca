using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    /// <summary>
    /// Crée l'assuré qu'ajoute l'onglet Clients (la commande CreateInsuredCommand du noyau) comme la
    /// création d'une illustration crée le sien : le client par défaut de la plateforme
    /// (ObtenirInfoClientValeurParDefaut), numéroté d'après le compteur d'assurés de la police, non
    /// preneur et sans surprime.
    /// </summary>
    public class CreationAssure : ICreateInsuredHelper
    {
        private readonly Interface.BusinessComponent.IClient _client;
        private readonly Interface.Assembleur.IInfoClient _assembleurClient;

        public CreationAssure(Interface.BusinessComponent.IClient client, Interface.Assembleur.IInfoClient assembleurClient)
        {
            _client = client;
            _assembleurClient = assembleurClient;
        }

        /// <summary>
        /// L'onglet n'envoie aucune valeur (insuredInformation) : l'assuré prend celles de la plateforme.
        /// </summary>
        public async Task<Insured> Create(Policy policy, IFendeVanDbContext dbContext, InsuredInformation insuredInformation)
        {
            // Comme la création du noyau, une police absente est rapportée en message.
            if (policy == null)
            {
                throw new HelperException(new Message("ErrorSavingInsuredEntity", MessageSeverity.Error, "NullPolicyProduct"));
            }

            var assure = _assembleurClient.ExtraireInsured(_client.ObtenirInfoClientValeurParDefaut(policy.PolicyProductCode, policy.PolicyId, policy.InsuredsCounter + 1, null));
            assure.PolicyId = policy.PolicyId;
            assure.Participant.PortfolioId = policy.PortfolioId;
            ((IPAParticipantEx)assure.Participant).IPA_EstPreneur = false;
            assure.InsuredType = InsuredType.Amprunteur;
            assure.InsuredHasRating = false;
            assure.PermTableRating = 0;
            assure.TempFlatExtra = 0;
            assure.TempFlatExtraDuration = 0;
            dbContext.Insureds.Add(assure);
            policy.InsuredsCounter++;
            policy.CalcResultsAreUpToDate = false;
            await dbContext.SaveChangesAsync();

            return assure;
        }
    }
}
