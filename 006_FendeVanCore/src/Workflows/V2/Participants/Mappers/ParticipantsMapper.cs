/*
 * Converts between the Participant entity and ParticipantInformation in both directions with
 * AutoMapper, building the mapping engine once per instance in the constructor.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.Participants.Common;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Participants.Mappers
{
  [Bind]
	public class ParticipantsMapper : BaseMapper, IParticipantsMapper
	{
    public ParticipantsMapper()
    {
      // The maps have to be in Store before the configuration is built from it.
      Configure();
      MappingEngine = new AutoMapper.Mapper(new AutoMapper.MapperConfiguration(Store));
    }

    public void Configure()
    {
			// Properties is left unset on the way in; the reverse map has no such exclusion and
			// matches members by name.
			Store.CreateMap<Participant, ParticipantInformation>()
			  .ForMember(dest => dest.Properties, opts => opts.Ignore());

			Store.CreateMap<ParticipantInformation, Participant>();
		}

		public ParticipantInformation MapToParticipantInformation(Participant participantEntity)
		{
			return MappingEngine.Map<ParticipantInformation>(participantEntity);
		}

		public Participant MapToParticipant(ParticipantInformation participantInformation)
		{
			return MappingEngine.Map<Participant>(participantInformation);
		}
	}
}
