/*
 * Exposes illustration request templates through a getter only; the List it returns is itself
 * still mutable.
 */
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using System.Collections.Generic;

namespace FendeVan.Core.Repositories
{
    public interface IIllustrationRequestTemplatesRepository
    {
        List<IllustrationRequestTemplate> IllustrationRequestTemplates { get; }
    }
}
