/*
 * Routes an annuity update request to IUpdateAnnuityCommandHelper, which does all the work. The
 * handler adds only the Logging attribute around the call and passes the helper's response back
 * unchanged.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Commands.Helpers;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
	public class UpdateAnnuityCommand : IllustrationBaseUpdateCommand, IAsyncRequest<CommandResponse>
	{
		/// <summary>
		/// This is nullable, so a command may arrive without an annuity id, and the helper decides
		/// how to treat that case.
		/// </summary>
		public int? AnnuityId { get; set; }

		public AnnuityInformation AnnuityInformation { get; set; }
	}

	[Bind]
	public class UpdateAnnuityCommandHandler : IAsyncRequestHandler<UpdateAnnuityCommand, CommandResponse>
	{
		private readonly IUpdateAnnuityCommandHelper _updateAnnuityCommandHelper;

		public UpdateAnnuityCommandHandler(IUpdateAnnuityCommandHelper updateAnnuityCommandHelper)
		{
			_updateAnnuityCommandHelper = updateAnnuityCommandHelper;
		}

		[Logging]
		public virtual async Task<CommandResponse> HandleAsync(UpdateAnnuityCommand command)
		{
			return await _updateAnnuityCommandHelper.UpdateAnnuity(command);
		}
	}
}
