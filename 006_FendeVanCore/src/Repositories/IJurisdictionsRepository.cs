/*
 * Exposes the known jurisdictions as a list through a getter only.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Core.Repositories
{
    public interface IJurisdictionsRepository
    {
        List<Jurisdiction> Jurisdictions { get; }
    }
}
