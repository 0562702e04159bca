/*
 * Carries a participant's name parts, gender, birth date, age and prefix and suffix as both ids
 * and text, on top of what the ExtendedProperties base adds; every id, date and age field is
 * nullable.
 */
using System;

namespace FendeVan.Core.Workflows.V2.Participants.Common 
{
	public class ParticipantInformation : Workflows.V2.Common.ExtendedProperties
	{
		public int? ParticipantId { get; set; }

		public int? PortfolioId { get; set; }

		public int? PrefixId { get; set; }

		public int? SuffixId { get; set; }

		public string FirstName { get; set; }

		public string MiddleName { get; set; }

		public string LastName { get; set; }

		public string Gender { get; set; }

		public DateTime? DateOfBirth { get; set; }

    public int? Age {get; set;}

    public string Prefix { get; set; }

    public string Suffix { get; set; }
  }
}
