/*
 * Refreshes a policy's premiums through mediator requests sent in a fixed order. The order is
 * pre-calculation validation, then a policy query that tells whether the results are current, then
 * adjustment and the illustration run, and last post-calculation validation. A failed validation
 * or calculation stops early with return code 1 and carries its messages, and success leaves code
 * 0. Setting PostCalculSeulement skips everything before the post-calculation validation. The
 * calculation run uses RequestAsync and checks HasError instead of relying on RequestThrowAsync.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    /// <summary>
    /// Actualise les primes d'une police : valide la police, ajuste et lance le calcul quand les
    /// résultats ne sont pas à jour (ou si demandé), puis fait la validation post-calcul.
    /// </summary>
    [Bind]
    public class IPAActualiserPrimesCommandHandler : IAsyncRequestHandler<IPAActualiserPrimesCommand, IPAActualiserPrimesCommandResponse>
    {
        /// <summary>
        /// These codes go into CodeRetour: 0 means success, and 1 means either pre-calculation
        /// validation or the calculation failed.
        /// </summary>
        private const int CodeRetourSucces = 0;
        private const int CodeRetourIllustrationInvalide = 1;

        private readonly IMediator _mediator;

        public IPAActualiserPrimesCommandHandler(IMediator mediator)
        {
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<IPAActualiserPrimesCommandResponse> HandleAsync(IPAActualiserPrimesCommand command)
        {
            var reponse = new IPAActualiserPrimesCommandResponse { CodeRetour = CodeRetourSucces };

            // Le serveur de calcul lit l'indicateur de projection dans le contexte de la requête.
            if (HttpContext.Current != null)
            {
                // Stored per request, and skipped when there is no HTTP context, so the flag is
                // then not set.
                HttpContext.Current.Items["CalculProjection"] = command.CalculProjection;
            }

            if (!command.PostCalculSeulement)
            {
                // Validation pré-calcul : une police invalide ne peut pas être calculée.
                var reponseValidation = await _mediator.RequestThrowAsync(new IPAValidatePolicyCommand { PolicyId = command.PolicyId });
                // Messages are copied before the validity check, so an invalid policy still
                // returns its reasons.
                reponse.ValidationMessages.AddRange(reponseValidation.ValidationMessages);
                if (!reponseValidation.IsValid)
                {
                    reponse.CodeRetour = CodeRetourIllustrationInvalide;
                    return reponse;
                }

                var reponsePolice = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = command.PolicyId });
                // ForceRecalc recalculates even when the results are up to date. Otherwise only
                // stale results trigger the adjust and run steps, and current results go straight
                // to post-calculation validation.
                if (command.ForceRecalc || !reponsePolice.CalcResultsAreUpToDate)
                {
                    // Runs first, so the calculation below works on the adjusted policy entities.
                    await _mediator.RequestThrowAsync(new AdjustEntityPreCalcCommand
                    {
                        PolicyId = command.PolicyId,
                        ConnectionId = command.ConnectionId
                    });

                    // Sent with RequestAsync, so a calculation failure comes back as a response
                    // checked by HasError, and its messages can be returned instead of thrown.
                    var reponseCalcul = await _mediator.RequestAsync(new RunIllustrationCommand
                    {
                        PolicyId = command.PolicyId,
                        ConnectionId = command.ConnectionId
                    });

                    if (reponseCalcul.HasError())
                    {
                        // Data may be null on an error, and then only return code 1 is reported,
                        // with no messages.
                        if (reponseCalcul.Data != null)
                        {
                            reponse.Messages.AddRange(reponseCalcul.Data.Messages);
                        }
                        reponse.CodeRetour = CodeRetourIllustrationInvalide;
                        return reponse;
                    }
                }
            }

            // Reached when PostCalculSeulement is set, when the results were current, or when the
            // calculation succeeded. Its messages are appended to any messages from
            // pre-calculation validation.
            var reponsePostCalcul = await _mediator.RequestThrowAsync(new ValidatePolicyPostCalcCommand { PolicyId = command.PolicyId });
            reponse.ValidationMessages.AddRange(reponsePostCalcul.ValidationMessages);
            reponse.Messages.AddRange(reponsePostCalcul.Messages);

            return reponse;
        }
    }
}
